/*
 * Turns a trigger volume into a summoning spot: touching it broadcasts "Pillars" to Fungus
 * flowcharts, and pressing Space while inside spends one item from inventory slot 5 to broadcast
 * "Summon".
 */
using UnityEngine;

public class Boss2Summon : RepeatableEvent {
    public GameObject boss2;

    // Start is called before the first frame update
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        
    }

    protected override void OnTriggerEnter(Collider other) {
        if (other.name == "Player") {
            Fungus.Flowchart.BroadcastFungusMessage("Pillars");
        }
    }

    protected void OnTriggerStay(Collider other) {
        if (other.name == "Player") {
            if (Input.GetKeyDown(KeyCode.Space)) {
                gM = GameObject.Find("GameManager");
                thisStatus = gM.GetComponent<Status>();
                player = GameObject.Find("Player");
                thisPlayerControl = player.GetComponent<PlayerControl>();

                // The item is spent only when slot 5 holds at least one; with zero, the press is
                // ignored and no message is sent.
                if (thisStatus.GetInventoryPtr()[5] >= 1) {
                    thisStatus.AddInventory(5, -1);
                    Fungus.Flowchart.BroadcastFungusMessage("Summon");
                }
            }
        }
    }
}
