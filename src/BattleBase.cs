/*
 * Holds the battle state and the round steps shared by the Battle subclasses, whose Update methods
 * call these steps in order. InitGameObject must run before InitVaribles, because it finds by name
 * the manager, move data, HP bars, flowchart and menu that InitVaribles and every later step use.
 * Each frame, CheckHealth ends the fight on a win or loss, and CheckOption turns the menu state
 * into a move index and a confirm flag. On confirm, a round clears damage, computes both sides'
 * moves, applies type scaling and hit rolls, then updates bars and energy. Results reach the
 * Fungus flowchart as variables and broadcast messages.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BattleBase : MonoBehaviour
{
	public float enemyHP;
    public float playerHP;
    public float damageToEnemy;
    public float damageToPlayer;
    /// <summary>
    /// Base damage of player move 2, kept so that CheckOption can rescale that move every frame
    /// without the scaling compounding.
    /// </summary>
    public float damageAxe;

    public int enemyType;

    public int category, option;

    public string report;

    public int enemyChoose;
    /// <summary>
    /// Inventory counts from Status; slot 3 scales move 2 and is spent by it.
    /// </summary>
    public int[] invent;

    /// <summary>
    /// Index into playerMoveList set by CheckOption; -1 means nothing is selected, and 5 marks a
    /// flee request.
    /// </summary>
    public int optionToMove;         
    /// <summary>
    /// Per-battle energy, spent by moves and regained by 10 each round, held between 0 and 100.
    /// </summary>
    public int energyInBattle;          
    public int roundCount;             

    public int attackSize, magicSize, itemSize, escapeSize;
	public bool confirm;

    public GameObject gameManager;
    public GameObject player;
    public GameObject enemy;
    public GameObject enemyName;
    public GameObject select;
    public GameObject battle;
    public GameObject flow;
    public Fungus.Flowchart flowchart;

    public HPbar playerHPBar;
    public HPbar enemyHPBar;
    public Status thisStatus;
    public Move getFile;
    public BattleUI uI;

    // Use this for initialization
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {

    }

    /// <summary>
    /// Finds scene objects by name. The GameManager's FirstBattle flag is cleared here, so Intro is
    /// sent only once across battles.
    /// </summary>
    public void InitGameObject()
    {
    	gameManager = GameObject.Find("GameManager");
        thisStatus = gameManager.GetComponent<Status>();
        battle = GameObject.Find("Battle");
        getFile = battle.GetComponent<Move>();
        player = GameObject.Find("Player");
        playerHPBar = player.GetComponent<HPbar>();
        enemy = GameObject.Find("Enemy");
        enemyHPBar = enemy.GetComponent<HPbar>();
        enemyName = GameObject.Find("EnemyName");
        flow = GameObject.Find("Flowchart3");
        flowchart = flow.GetComponent<Fungus.Flowchart>();
        select = GameObject.Find("BattleUI");
        uI = select.GetComponent<BattleUI>();

        FirstBattle check = gameManager.GetComponent<FirstBattle>();
        if(check.isFirstBattle == true)
        {
        	check.isFirstBattle = false;
        	Fungus.Flowchart.BroadcastFungusMessage("Intro");
        }
    }

    /// <summary>
    /// Copies starting values from the Move data on the Battle object without reading a file, so
    /// that data must be loaded already. The enemy bar's upper bound is the starting enemy HP, so
    /// the bar starts full.
    /// </summary>
    public void InitVaribles()
    {
    	invent = thisStatus.GetInventoryPtr();
        enemyHP = getFile.enemyHP;
        enemyType = getFile.enemyType;
        playerHP = thisStatus.GetHealth();

        confirm = false;

        damageAxe = getFile.playerMoveList[2].damageEnemy;

        energyInBattle = 100;
        roundCount = 1;

		playerHPBar.upperBound = Status.MAXHEALTH;
        playerHPBar.currentValue = playerHP;
        enemyHPBar.upperBound = enemyHP;
        enemyHPBar.currentValue = enemyHP;
        enemyName.GetComponent<Text>().text = getFile.enemyName;
        flowchart.SetStringVariable("EnemyName", getFile.enemyName);
        
        uI.SetRoundCount(roundCount);
        uI.SetEnergyInBattle(energyInBattle);
    }

    public void CheckHealth()
    {

        // The enemy is checked first, so if both sides are at zero or below, the battle counts as
        // a win.
        if (enemyHP <= 0)
        {
            // Reward energy adds a tenth of the energy left, using integer division: 25 base with
            // 64 left gives 25 + 6 = 31.
            int getEnergy = getFile.energy + energyInBattle/10;
        	thisStatus.AddStamina(getEnergy);
        	// Upper bound is exclusive for integers, so itemNum ranges itemmin to itemmax minus one.
        	int itemNum = UnityEngine.Random.Range(getFile.itemmin, getFile.itemmax);
        	flowchart.SetIntegerVariable("Item", itemNum);
            flowchart.SetStringVariable("Itemname", getFile.itemname);
            flowchart.SetIntegerVariable("Energy", getEnergy);
        	thisStatus.AddInventory(getFile.enemyDrop, itemNum);
        	flowchart.SetBooleanVariable("Victory", true);
            Fungus.Flowchart.BroadcastFungusMessage("Victory");
            LeaveScene();
        }
        else if (playerHP <= 0)
        {
            flowchart.SetStringVariable("Itemname", getFile.itemname);
            flowchart.SetIntegerVariable("Item", 0);
            flowchart.SetIntegerVariable("Energy", 0);
            flowchart.SetBooleanVariable("Victory", false);
            Fungus.Flowchart.BroadcastFungusMessage("Victory");
            Fungus.Flowchart.BroadcastFungusMessage("GameOver");
            // The battle is over, so the loss is reported once.
            enabled = false;
        }
    }

    public void CheckOption()
    {
        category = uI.GetCategory();
        option = uI.GetOption();
        confirm = uI.GetConfirm();
        // Rescales move 2 from its base every frame: with a base of 20, holding 0 of item 3 gives
        // 10, 1 gives 20 and 3 gives 40.
        getFile.playerMoveList[2].damageEnemy = damageAxe*(0.5f + 0.5f*invent[3]);

        switch(category)
        {
            case 1:
                // Menu options count from 1, so option 1 picks move 0.
                optionToMove = option - 1;
                break;
            case 2:
                optionToMove = -1;
                break;
            case 3:
                optionToMove = -1;
                break;
            case 4:
                // Other options in category 4 leave optionToMove at its previous value.
                if(option == 1)
                {
                    optionToMove = 5;
                }
                break;
            default:
                optionToMove = -1;
                break;
        }
        // Without a chosen move there is no round to play.
        if(optionToMove < 0)
        {
            confirm = false;
        }
        // Reports the chosen index back to the menu, including -1 and 5.
        uI.SetOption2Move(optionToMove);
    }

    public void RoundInit()
    {
    	damageToEnemy = 0;
    	damageToPlayer = 0;
        // Flee ends the battle here through LeaveScene, before any move is computed.
        if(optionToMove == 5)
        {
            Fungus.Flowchart.BroadcastFungusMessage("Flee");
            LeaveScene();
        }
    }

    public void PlayerCompute()
    {
    	// Too little energy cancels the player's move: damage to the enemy is zeroed, no energy is
    	// spent, and PlayerMove keeps the last name set.
    	if(energyInBattle < getFile.playerMoveList[optionToMove].energy)
    	{
            flowchart.SetBooleanVariable("EnegyNotEnough", true);
            damageToEnemy = 0;
    		damageToPlayer = 0;
    	}
    	else
    	{
    		flowchart.SetBooleanVariable("EnegyNotEnough", false);
    		if(optionToMove == 2)
    		{
    			// Move 2 uses up one item of id 3, the same count that CheckOption uses to scale
    			// its damage.
    			thisStatus.AddInventory(3, -1);
    		}
	        damageToEnemy = getFile.playerMoveList[optionToMove].damageEnemy;
	        // Example: 100 energy and a 30-cost move leave 70, which RoundEnd raises to 80.
	        energyInBattle = energyInBattle - getFile.playerMoveList[optionToMove].energy;
	        flowchart.SetStringVariable("PlayerMove", getFile.playerMoveList[optionToMove].name);
        }
    }

    public void EnemyCompute()
    {
        // Each of the enemyMoveNum loaded moves is equally likely.
        enemyChoose = UnityEngine.Random.Range(0, getFile.enemyMoveNum);
        damageToPlayer = getFile.enemyMoveList[enemyChoose].damagePlayer;
        flowchart.SetStringVariable("EnemyMove", getFile.enemyMoveList[enemyChoose].name);
        flowchart.SetFloatVariable("E2P", damageToPlayer);
    }

    public void EnemyTakeDamage()
    {
    	// Types go round in threes; C# remainder keeps the sign, so 3 is added before the second one.
    	int typeNow = ((getFile.playerMoveList[optionToMove].type - enemyType) % 3 + 3) % 3;
        // Example: move type 0 against enemy type 2 gives (-2 + 3) % 3 = 1, so the damage doubles.
        flowchart.SetIntegerVariable("Type", typeNow);
        switch(typeNow)
        {
            // Type Bad
            case 0:
                damageToEnemy *= 0.8f;
                break;
            // Type Good
            case 1:
                damageToEnemy *= 2.0f;
                break;
            // Type Tough
            case 2:
                damageToEnemy *= 0.5f;
                break;
            // Type Equal
            default:
                damageToEnemy *= 1f;
                break;
        }
        // P2E is published before the hit roll, so it shows the scaled damage even when the move
        // misses.
        flowchart.SetFloatVariable("P2E", damageToEnemy);
        // A miss leaves enemyHP unchanged.
        if(IsHit(getFile.playerMoveList[optionToMove].hitRate))
        {
          	enemyHP = enemyHP - damageToEnemy;
           	flowchart.SetBooleanVariable("Hit", true);
        }
        else
        {
           	flowchart.SetBooleanVariable("Hit", false);
        }
    }

    public void PlayerTakeDamage()
    {
        // Uses the enemy move that enemyChoose holds, which EnemyCompute sets in a normal round.
        if(IsHit(getFile.enemyMoveList[enemyChoose].hitRate))
        {
        	playerHP = playerHP - damageToPlayer;
        	flowchart.SetBooleanVariable("EnemyHit", true);
        }
        else
        {
        	flowchart.SetBooleanVariable("EnemyHit", false);
        }
        // A negative damagePlayer heals, so health is capped at Status.MAXHEALTH; there is no
        // lower clamp here, because CheckHealth handles zero or below.
        if(playerHP >= Status.MAXHEALTH)
        {
        	playerHP = Status.MAXHEALTH;
        }
    }

    public void RoundEnd()
    {
        // Player HP is sent truncated to a whole number, while enemy HP is sent as is.
        flowchart.SetFloatVariable("PlayerHP", (int)playerHP);
        flowchart.SetFloatVariable("EnemyHP", enemyHP);
        playerHPBar.currentValue = playerHP;
        enemyHPBar.currentValue = enemyHP;
        // Energy is regained by 10 each round, then clamped: 95 becomes 105 and is cut to 100.
        energyInBattle = energyInBattle + 10;
        if(energyInBattle <= 0)
        {
        	energyInBattle = 0;
        }
        if(energyInBattle > 100)
        {
        	energyInBattle = 100;
        }
        roundCount++;
        confirm = false;
        uI.SetRoundCount(roundCount);
        uI.SetEnergyInBattle(energyInBattle);
    }

    public bool IsHit(int hitRate)
    {
        // The roll is 0 to 99, so a hitRate of 75 hits on 75 of 100 rolls; a hitRate of 100 or
        // more always hits, and 0 or less never does.
        int roll = UnityEngine.Random.Range(0, 100);
        return roll < hitRate;
    }

    public void LeaveScene()
    {
        // Negative HP is stored as 0.
        if (playerHP > 0)
        {
            thisStatus.SetHealth(playerHP);
        }
        else
        {
            thisStatus.SetHealth(0);
        }
        thisStatus.SetPlayerActive(true);
        thisStatus.SetCanvasActive(true);

        // Makes scene1 active again, unloads scene3 and then destroys this component's GameObject.
        SceneManager.SetActiveScene(SceneManager.GetSceneByName("scene1"));
        SceneManager.UnloadSceneAsync(SceneManager.GetSceneByName("scene3"));
		Destroy(this.gameObject);
    }

}
