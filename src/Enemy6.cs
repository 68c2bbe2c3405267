using UnityEngine;

public class Enemy6 : NewEnemy {
    // Start is called before the first frame update
    void Start() {
        SetID(6);
        SetSpeed(7);
        enterBattleRange = 3;
    }

    // Update is called once per frame
    void Update() {
        // It only wanders and never chases, but contact within range 3 still starts a battle.
        this.Move();
    }
}
