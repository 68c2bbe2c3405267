/*
 * Runs a battle variant that refills the player's health when the enemy falls, so the win that
 * CheckHealth handles stores full health through LeaveScene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Battle2 : BattleBase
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
        	// This has to run before CheckHealth, which leaves the scene on this same frame.
        	playerHP = Status.MAXHEALTH;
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
