using UnityEngine;

public class Enemy5 : NewEnemy {
    // Start is called before the first frame update
    void Start() {
        SetID(5);
        SetSpeed(5);
        enterBattleRange = 3;
    }

    // Update is called once per frame
    void Update() {
        // It wanders until a Player stays in its trigger, then steps toward them at speed 5.
        Chase();
    }
}
