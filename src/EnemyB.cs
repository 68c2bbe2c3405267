using UnityEngine;

public class EnemyB : NewEnemy {
    // Start is called before the first frame update
    void Start() {
        SetID(1);
        SetSpeed(0);
        // No movement runs for this enemy, so only a Player within 2 units starts a battle.
        enterBattleRange = 2;
    }

    // Update is called once per frame
    void Update() {
        
    }
}
