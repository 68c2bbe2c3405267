using UnityEngine;

public class Fire1 : OneTimeEvent {
    // Start is called before the first frame update
    void Start() {
        // "Fire1" is broadcast only on the first Player entry, after which the zone is destroyed.
        SetMessage("Fire1");
    }

    // Update is called once per frame
    void Update() {
        
    }
}
