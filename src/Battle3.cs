/*
 * Runs a battle variant that ends early once the enemy is worn down to 30 HP or less, sending Crow
 * and leaving through LeaveScene before the zero-HP check in CheckHealth runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Battle3 : BattleBase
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
    	if(enemyHP <= 30)
    	{
    		Fungus.Flowchart.BroadcastFungusMessage("Crow");
        	LeaveScene();
    	}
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
        }
    }
}
