using UnityEngine;
using UnityEngine.SceneManagement;

public class Goomba : Enemy {
    // Start is called before the first frame update
    void Start() {
        // Uses id 0, the same as EnemyA; its battle goes through Enemy.ToBattle.
        SetID(0);
    }

    // Update is called once per frame
    void Update() {
        
    }

}
