using UnityEngine;

public class TutorialEnemy : OneTimeEvent {
    // Start is called before the first frame update
    void Start() {
        SetMessage("Tutorial-Enemy");
    }

    // Update is called once per frame
    void Update() {

    }
}
