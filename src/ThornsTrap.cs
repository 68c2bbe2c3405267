/*
 * Trap area that slows the player to speed 30 on entry, drains health while the player stays
 * inside, and sets speed to 100 on exit.
 */
using UnityEngine;

public class ThornsTrap : RepeatableEvent {
    // Start is called before the first frame update
    void Start() {
        gM = GameObject.Find("GameManager");
        thisStatus = gM.GetComponent<Status>();
        player = GameObject.Find("Player");
        thisPlayerControl = player.GetComponent<PlayerControl>();
    }

    // Update is called once per frame
    void Update() {
        
    }

    protected override void OnTriggerEnter(Collider other) {
        if (other.name == "Player") {
            thisPlayerControl.SetSpeed(30);
        }
    }

    protected void OnTriggerStay(Collider other) {
        if (other.name == "Player") {
            // The drain counts physics steps, not seconds; at 50 steps per second this is 5 health
            // per second.
            thisStatus.AddHealth(-0.1f);
        }
    }

    protected void OnTriggerExit(Collider other) {
        if (other.name == "Player") {
            thisPlayerControl.SetSpeed(100);
        }
    }
}
