using UnityEngine;

public class CollectableC : Collectable
{
    // Use this for initialization
    void Start()
    {
    	// Gives one of item 2.
    	SetID(2, 1);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
