using UnityEngine;

public class OneTimeEvent : EventTrigger {
    // Start is called before the first frame update
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        
    }

    protected virtual void OnTriggerEnter(Collider other) {
        if (other.name == "Player") {
            Fungus.Flowchart.BroadcastFungusMessage(message);
            // Destroying the zone after the broadcast means the message is sent only once.
            Destroy(this.gameObject);
        }
    }
}
