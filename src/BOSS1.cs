using UnityEngine;

public class BOSS1 : NewEnemy {
    // Start is called before the first frame update
    void Start() {
        SetID(3);
        // With speed 0, Chase never moves it, but contact within 3 units still starts a battle.
        SetSpeed(0);
        enterBattleRange = 3;
    }

    // Update is called once per frame
    void Update() {
        Chase();
    }
}
