using UnityEngine;

public class Fire2 : OneTimeEvent {
    // Start is called before the first frame update
    void Start() {
        // "Fire2" is broadcast only on the first Player entry, after which the zone is destroyed.
        SetMessage("Fire2");
    }

    // Update is called once per frame
    void Update() {
        
    }
}
