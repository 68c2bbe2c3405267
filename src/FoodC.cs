using UnityEngine;
using UnityEngine.UI;

public class FoodC : Food {
    // Start is called before the first frame update
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        
    }

    protected override void Restore() {
        // Eating this food type gives back 30 stamina through the shared Status.
        thisStatus.AddStamina(30);
    }
}
