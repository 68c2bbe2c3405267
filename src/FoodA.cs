using UnityEngine;

public class FoodA : Food
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    protected override void Restore()
    {
    	// Restores 20 health.
    	thisStatus.AddHealth(20);
    }
}
