using UnityEngine;

public class Mountain : RepeatableEvent {
    // Start is called before the first frame update
    void Start() {
        // "Mountain" is broadcast on every Player entry, and the zone stays.
        SetMessage("Mountain");
    }

    // Update is called once per frame
    void Update() {
        
    }
}
