using UnityEngine;

public class Deadzone : OneTimeEvent {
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
            // Entering drops health to 0 and removes the zone, and unlike OneTimeEvent no message
            // is broadcast.
            thisStatus.SetHealth(0);
            Destroy(this.gameObject);
        }
    }
}
