using UnityEngine;

public class Enemy4 : NewEnemy {
    // Start is called before the first frame update
    void Start() {
        SetID(4);
        // Move runs at speed 0, so this enemy never leaves its spot.
        SetSpeed(0);
        enterBattleRange = 3;
    }

    // Update is called once per frame
    void Update() {
        this.Move();
    }
}
