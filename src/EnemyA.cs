using UnityEngine;

public class EnemyA : NewEnemy {
    // Start is called before the first frame update
    void Start() {
        SetID(0);
        // Slowest wanderer: it moves at speed 1 and picks a new heading every 50 updates.
        SetSpeed(1);
        enterBattleRange = 3;
    }

    // Update is called once per frame
    void Update() {
        this.Move();
    }
}
