using UnityEngine;

public class Thorns : RepeatableEvent {
    // Start is called before the first frame update
    void Start() {
        gM = GameObject.Find("GameManager");
        thisStatus = gM.GetComponent<Status>();
    }

    // Update is called once per frame
    void Update() {
        
    }

    protected override void OnTriggerEnter(Collider other) {
        if (other.name == "Player") {
            // A positive count in inventory slot 4 selects the "Destroy-Thorns" message instead of
            // "Thorns", and this is checked on each entry.
            if (thisStatus.GetInventoryPtr()[4] > 0) {
                Fungus.Flowchart.BroadcastFungusMessage("Destroy-Thorns");
            } else {
                Fungus.Flowchart.BroadcastFungusMessage("Thorns");
            }
        }
    }
}
