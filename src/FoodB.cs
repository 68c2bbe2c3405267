using UnityEngine;

public class FoodB : Food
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
    	// Restores 15 health and adds 20 stamina.
    	thisStatus.AddHealth(15);
    	thisStatus.AddStamina(20);
    }
}
