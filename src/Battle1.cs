/*
 * Runs a battle variant in which fleeing is refused and a win sends its own message. Update writes
 * out the win and loss checks itself instead of calling CheckHealth, then plays rounds with the
 * BattleBase steps.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Battle1 : BattleBase
{

    // Use this for initialization
    void Start()
    {
    	InitGameObject();
    	InitVaribles();
    }

    // Update is called once per frame
    void Update()
    {
    	if(enemyHP <= 0)
        {
        	// Integer division: 30 base energy with 75 energy left gives 30 + 7 = 37.
        	int getEnergy = getFile.energy + energyInBattle/10;
        	thisStatus.AddStamina(getEnergy);
        	int itemNum = UnityEngine.Random.Range(getFile.itemmin, getFile.itemmax);
        	flowchart.SetIntegerVariable("Item", itemNum);
            flowchart.SetStringVariable("Itemname", getFile.itemname);
            flowchart.SetIntegerVariable("Energy", getEnergy);
        	thisStatus.AddInventory(getFile.enemyDrop, itemNum);
        	// Victory1 is sent instead of Victory, and the Victory flag is not set on this path.
        	Fungus.Flowchart.BroadcastFungusMessage("Victory1");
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
        	// Option 5 is the flee choice from CheckOption; here it only sends NoFlee, and no
        	// round is played, though both damage fields are already cleared.
        	if(optionToMove == 5)
        	{
        		Fungus.Flowchart.BroadcastFungusMessage("NoFlee");
        	}
        	else
            {
	        	PlayerCompute();
	        	EnemyCompute();
	        	EnemyTakeDamage();
	        	 PlayerTakeDamage();
	        	RoundEnd();
	        	Fungus.Flowchart.BroadcastFungusMessage("Battle");
        	}
        }
    }
}
