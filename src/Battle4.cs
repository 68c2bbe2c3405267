/*
 * Runs a battle variant with an opening phase: until the player has used move 1 three times, the
 * enemy answers only with its first move, and any other move is turned back on the player. After
 * that phase, rounds use the normal random enemy move. Fleeing is refused, and the win and loss
 * checks are written out here.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Battle4 : BattleBase
{
	/// <summary>
	/// Counts uses of move 1 in the opening phase; the phase ends when it reaches 3.
	/// </summary>
	public int count;
    // Use this for initialization
    void Start()
    {
    	InitGameObject();
    	InitVaribles();
    	count = 0;
    }

    // Update is called once per frame
    void Update()
    {
    	if(enemyHP <= 0)
        {
        	int getEnergy = getFile.energy + energyInBattle/10;
        	thisStatus.AddStamina(getEnergy);
        	int itemNum = UnityEngine.Random.Range(getFile.itemmin, getFile.itemmax);
        	flowchart.SetIntegerVariable("Item", itemNum);
            flowchart.SetStringVariable("Itemname", getFile.itemname);
            flowchart.SetIntegerVariable("Energy", getEnergy);
        	thisStatus.AddInventory(getFile.enemyDrop, itemNum);
        	Fungus.Flowchart.BroadcastFungusMessage("Victory2");
        	LeaveScene();
        }
        else if(playerHP <= 0)
        {
            flowchart.SetStringVariable("Itemname", getFile.itemname);
            flowchart.SetIntegerVariable("Item", 0);
            flowchart.SetIntegerVariable("Energy", 0);
            flowchart.SetBooleanVariable("Victory", false);
            Fungus.Flowchart.BroadcastFungusMessage("Victory");
            Fungus.Flowchart.BroadcastFungusMessage("GameOver");
            enabled = false;
        }
        CheckOption();
        if (confirm)
        {
        	damageToEnemy = 0;
        	damageToPlayer = 0;
        	if(optionToMove == 5)
        	{
        		Fungus.Flowchart.BroadcastFungusMessage("NoFlee");
        	}
        	else
        	{
	        	PlayerCompute();
	        	if(count < 3)
	        	{
	        		if(optionToMove == 1)
	        		{
		    			flowchart.SetBooleanVariable("Water", false);
	        			count++;
	        		}
	        		else
		        	{
		        		flowchart.SetBooleanVariable("Water", true);
	        			// The player's own move damage, taken before type scaling, comes back at
	        			// them: a 20-damage move costs 20 HP if enemy move 0 hits. With too little
	        			// energy, PlayerCompute has already zeroed it, so nothing comes back.
	        			damageToPlayer = damageToEnemy;
		        	}
	        		// This is cleared on both branches, so the enemy takes no damage while the
	        		// opening phase lasts.
	        		damageToEnemy = 0;
		        	enemyChoose = 0;
            		flowchart.SetStringVariable("EnemyMove", getFile.enemyMoveList[enemyChoose].name);
            		flowchart.SetFloatVariable("E2P", damageToPlayer);
	        	}
	        	else
	        	{
	        		EnemyCompute();
	        	}
	        	EnemyTakeDamage();
	        	 PlayerTakeDamage();
	        	RoundEnd();
	        	Fungus.Flowchart.BroadcastFungusMessage("Battle");
	        }
        }
    }
}
