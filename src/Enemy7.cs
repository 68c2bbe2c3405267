using UnityEngine;

public class Enemy7 : NewEnemy {
    // Start is called before the first frame update
    void Start() {
        SetID(7);
        SetSpeed(0);
        // A battle starts once the Player, inside the trigger, is within 10 units.
        enterBattleRange = 10;
    }

    // Update is called once per frame
    void Update() {
        this.Move();
    }
}
