using UnityEngine;

public class TutorialCollectable : OneTimeEvent {
    // Start is called before the first frame update
    void Start() {
        SetMessage("Tutorial-Collectable");
    }

    // Update is called once per frame
    void Update() {

    }
}
