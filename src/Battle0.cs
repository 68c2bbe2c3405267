/*
 * Runs a battle variant that uses the shared BattleBase steps as they are: each frame it checks
 * for a win or loss, reads the menu, and plays a round on a confirmed move.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Battle0 : BattleBase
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
