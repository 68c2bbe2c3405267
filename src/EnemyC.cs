using UnityEngine;

public class EnemyC : NewEnemy {
    // Start is called before the first frame update
    void Start() {
        SetID(2);
        SetSpeed(3);
        enterBattleRange = 3;
    }

    // Update is called once per frame
    void Update() {
        // It wanders until a Player stays in its trigger, then steps toward them at speed 3.
        Chase();
    }
}
