/*
 * Runs a complete battle on its own, without BattleBase, on the object that also carries the Move
 * data. Start loads the enemy's file by the ID that Status holds, copies HP, type and menu sizes,
 * and sets up bars, name and counters through its public object fields. Each frame, CheckHealth
 * ends the fight, CheckOption reads the menu, and a confirmed move plays a round with the same
 * steps that BattleBase uses. Results reach the Fungus flowchart as variables and messages, and
 * LeaveScene hands health back to Status before returning to scene1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BattleCore : MonoBehaviour
{
    public GameObject gameManager;
    public GameObject player;
    public GameObject enemy;
    public GameObject enemyName;
    public GameObject select;

    /// <summary>
    /// Battle state is private to this component, whereas BattleBase keeps the same fields public.
    /// </summary>
    private float enemyHP;
    private float playerHP;
    private float damageToEnemy;   
    private float damageToPlayer;

    private int enemyType;

    private int category, option;

    private string report;

    private int enemyChoose;
    /// <summary>
    /// Inventory counts from Status; slot 3 scales the damage of move 2.
    /// </summary>
    private int[] invent;

    public int optionToMove;         
    public int energyInBattle;          
    public int roundCount;             

    public int attackSize;
    public int magicSize;
    public int itemSize;
    public int escapeSize;
    public bool confirm;

    public Fungus.Flowchart flowchart;
    public HPbar playerHPBar;
    public HPbar enemyHPBar;
    public Status thisStatus;
    public Move getFile;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.Find("GameManager");
        thisStatus = gameManager.GetComponent<Status>();
        invent = thisStatus.GetInventoryPtr();
        getFile = gameObject.GetComponent<Move>();
        // The enemy ID becomes the file name as a string, and the first argument 1 makes ReadFile
        // read the enemy header and fill enemyMoveList.
        getFile.ReadFile(1, "" + thisStatus.GetEnemyID());
        enemyHP = getFile.enemyHP;
        enemyType = getFile.enemyType;
        playerHP = thisStatus.GetHealth();

        attackSize = getFile.attackSize;
        magicSize = getFile.magicSize;
        itemSize = getFile.itemSize;
        escapeSize = getFile.escapeSize;

        confirm = false;

        playerHPBar = player.GetComponent<HPbar>();
        enemyHPBar = enemy.GetComponent<HPbar>();

        playerHPBar.upperBound = Status.MAXHEALTH;
        playerHPBar.currentValue = playerHP;
        // The enemy bar's upper bound is its starting HP, so it starts full.
        enemyHPBar.upperBound = enemyHP;
        enemyHPBar.currentValue = enemyHP;

        enemyName.GetComponent<Text>().text = getFile.enemyName;
        flowchart.SetStringVariable("EnemyName", getFile.enemyName);

        roundCount = 1;
        select.GetComponent<BattleUI>().SetRoundCount(roundCount);

        energyInBattle = 100;
        select.GetComponent<BattleUI>().SetEnergyInBattle(energyInBattle);
    }

    // Update is called once per frame
    void Update()
    {
        CheckHealth();
        CheckOption();
        if (confirm)
        {
        	RoundInit();
        	PlayerCompute();
        	EnemyCompute();
        	EnemyTakeDamage();
             PlayerTakeDamage();
        	RoundEnd();
        	Fungus.Flowchart.BroadcastFungusMessage("Battle");
        	confirm = false;
        }
    }


    /*--------------------------------------------------------------------------------------------------*/
    //check if there is a defeated one

    private void CheckHealth()
    {

        if (enemyHP <= 0)
        {
            // Raising enemyHP to 1 keeps this branch from being entered again while the scene
            // unloads.
            enemyHP = 1;
            flowchart.SetBooleanVariable("Victory", true);
            flowchart.SetStringVariable("Itemname", getFile.itemname);
            // Reports itemmax and the base energy as they are, with no random roll and nothing
            // added to the inventory here; stamina comes from the fixed 50 in LeaveScene.
            flowchart.SetIntegerVariable("Item", getFile.itemmax);
            flowchart.SetIntegerVariable("Energy", getFile.energy);
            Fungus.Flowchart.BroadcastFungusMessage("Victory");


            LeaveScene();
        }
        else if (playerHP <= 0)
        {
            flowchart.SetStringVariable("Itemname", getFile.itemname);
            // The loss message carries itemmax and energy too, with Victory set to false.
            flowchart.SetIntegerVariable("Item", getFile.itemmax);
            flowchart.SetIntegerVariable("Energy", getFile.energy);
            flowchart.SetBooleanVariable("Victory", false);
            Fungus.Flowchart.BroadcastFungusMessage("Victory");
            Fungus.Flowchart.BroadcastFungusMessage("GameOver");
            // The battle is over, so the loss is reported once.
            enabled = false;
        }
    }

    //check the option input
    private void CheckOption()
    {
        category = select.GetComponent<BattleUI>().GetCategory();
        option = select.GetComponent<BattleUI>().GetOption();
        confirm = select.GetComponent<BattleUI>().GetConfirm();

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
                // Flee leaves at once from input handling, before any round; optionToMove is not
                // changed in this case, so it keeps its last value.
                if(option == 1)
                {
                    Fungus.Flowchart.BroadcastFungusMessage("Flee");
                    LeaveScene();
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
    }

    private void RoundInit()
    {
    	// initialize values.
    	damageToEnemy = 0;
    	damageToPlayer = 0;
    }

    //if player is about to act, compute the result
    private void PlayerCompute()
    {
    	// if not enough energy
    	if(energyInBattle < getFile.playerMoveList[optionToMove].energy)
    	{
            flowchart.SetBooleanVariable("EnegyNotEnough", true);
            damageToEnemy = 0;
    		damageToPlayer = 0;
    	}
    	else
    	{
    		flowchart.SetBooleanVariable("EnegyNotEnough", false);
	        damageToEnemy = getFile.playerMoveList[optionToMove].damageEnemy;
	        // Move 2 is scaled on the local damage value, so the move list keeps its base: a base
	        // of 20 with 3 of item 3 gives 40, and with none it gives 10. No item is spent here.
	        if(optionToMove == 2)
	        {
	        	damageToEnemy = damageToEnemy * (0.5f + 0.5f*invent[3]);
	        }
	        // Energy is spent only when the move is affordable: 100 minus a 40-cost move leaves
	        // 60.
	        energyInBattle = energyInBattle - getFile.playerMoveList[optionToMove].energy;
	        flowchart.SetStringVariable("PlayerMove", getFile.playerMoveList[optionToMove].name);
	    }
        
    }

    //if enemy is about to act, compute the result
    private void EnemyCompute()
    {

        // Each loaded enemy move is equally likely, because the integer upper bound is exclusive.
        enemyChoose = UnityEngine.Random.Range(0, getFile.enemyMoveNum);

        damageToPlayer = getFile.enemyMoveList[enemyChoose].damagePlayer;
        flowchart.SetStringVariable("EnemyMove", getFile.enemyMoveList[enemyChoose].name);
        flowchart.SetFloatVariable("E2P", damageToPlayer);
    }

    //compute enemy damaged amount
    private void EnemyTakeDamage()
    {
        // Types go round in threes; C# remainder keeps the sign, so 3 is added before the second one.
        int typeNow = ((getFile.playerMoveList[optionToMove].type - enemyType) % 3 + 3) % 3;
        // Example: move type 1 against enemy type 1 gives 0, the 0.8 case, so 50 damage becomes
        // 40.
        flowchart.SetIntegerVariable("Type", typeNow);
        switch(typeNow)
        {
            // Type Bad
            case 0:
                damageToEnemy = damageToEnemy * 0.8f;
                break;
            // Type Good
            case 1:
                damageToEnemy = damageToEnemy * 2.0f;
                break;
            // Type Tough
            case 2:
                damageToEnemy = damageToEnemy * 0.5f;
                break;
            // Type Equal
            default:
                damageToEnemy = damageToEnemy * 1f;
                break;
        }
        // P2E is set before the hit roll, so the flowchart sees the damage even on a miss.
        flowchart.SetFloatVariable("P2E", damageToEnemy);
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

    // compute player damaged amount
    private void PlayerTakeDamage()
    {
        // enemyChoose comes from EnemyCompute earlier in the same round.
        if(IsHit(getFile.enemyMoveList[enemyChoose].hitRate))
        {
        	playerHP = playerHP - damageToPlayer;
        	flowchart.SetBooleanVariable("EnemyHit", true);
        }
        else
        {
        	flowchart.SetBooleanVariable("EnemyHit", false);
        }

        // Negative enemy damage heals, so health is capped at the maximum.
        if(playerHP >= Status.MAXHEALTH)
        {
        	playerHP = Status.MAXHEALTH;
        }
    	
    }

    //update HP, round count and energy in this round
    private void RoundEnd()
    {
        // Player HP is truncated to an int before it is stored in a float flowchart variable.
        flowchart.SetFloatVariable("PlayerHP", (int)playerHP);
        flowchart.SetFloatVariable("EnemyHP", enemyHP);
        playerHPBar.currentValue = playerHP;
        enemyHPBar.currentValue = enemyHP;
        // Example: 55 + 10 = 65 stays as is, while 95 + 10 = 105 is cut to 100.
        energyInBattle = energyInBattle + 10;
        // for over spending
        if(energyInBattle <= 0)
        {
        	energyInBattle = 0;
        }
        // for over filling
        if(energyInBattle > 100)
        {
        	energyInBattle = 100;
        }
        roundCount++;
        confirm = false;
        select.GetComponent<BattleUI>().SetRoundCount(roundCount);
        select.GetComponent<BattleUI>().SetEnergyInBattle(energyInBattle);
    }

    //-----------------------use random to compute hit rate
    private bool IsHit(int hitRate)
    {
        // The roll is 0 to 99: a hitRate of 60 hits on 60 of 100 rolls, 0 never hits, and 100
        // always does.
        int roll = UnityEngine.Random.Range(0, 100);
        return roll < hitRate;
    }


    //back to scene1
    public void LeaveScene()
    {
        // Health is stored as 0 rather than as a negative value.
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
        // Both shown exits through here, the win and the flee, grant 50 stamina.
        thisStatus.AddStamina(50);
        // Leaving a battle with enemy ID 5 also grants one item of id 4.
        if(thisStatus.GetEnemyID() == 5)
        {
            thisStatus.AddInventory(4, 1);
        }
        SceneManager.SetActiveScene(SceneManager.GetSceneByName("scene1"));
        // Unlike BattleBase, this unloads scene2 and disables the component rather than destroying
        // its object.
        SceneManager.UnloadSceneAsync(SceneManager.GetSceneByName("scene2"));
        // Stops Update, so the exit runs once while the scene unloads.
        enabled = false;
    }
}
