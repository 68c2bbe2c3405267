using UnityEngine;

public class CollectableA : Collectable
{
    // Use this for initialization
    void Start()
    {
    	// Gives one of item 0.
    	SetID(0, 1);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
