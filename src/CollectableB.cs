using UnityEngine;

public class CollectableB : Collectable
{
    // Use this for initialization
    void Start()
    {
    	// Gives one of item 1.
    	SetID(1, 1);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
