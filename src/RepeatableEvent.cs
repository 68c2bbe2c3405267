using UnityEngine;

public class RepeatableEvent : EventTrigger {
    // Start is called before the first frame update
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        
    }

    /// <summary>
    /// Broadcasts the message on every Player entry; the zone is never destroyed here.
    /// </summary>
    protected virtual void OnTriggerEnter(Collider other) {
        if (other.name == "Player") {
            Fungus.Flowchart.BroadcastFungusMessage(message);
        }
    }
}
