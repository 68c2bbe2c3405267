/*
 * Adds an item to the Status inventory when the Player stands in this trigger and presses space,
 * then removes the pickup. Subclasses set the item id and amount through SetID in their Start.
 */
using UnityEngine;

public class Collectable : MonoBehaviour
{
	public int id;
	public int amount;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    protected void SetID(int i, int a)
    {
    	id = i;
    	amount = a;
    }

    protected virtual void OnTriggerStay(Collider other)
    {
        if (Input.GetKeyDown("space"))
        {
            if(other.gameObject.name == "Player")
            {
            	GameObject GameManager = GameObject.Find("GameManager");
            	Status thisStatus = GameManager.GetComponent<Status>();
            	thisStatus.AddInventory(id, amount);
				Destroy(this.gameObject);
            }
        }
    }
}
