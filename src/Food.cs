/*
 * Lets the Player eat this object by pressing space inside its trigger: it looks up Status, calls
 * Restore, which subclasses override to add health or stamina, and then destroys the object.
 */
using UnityEngine;

public class Food : MonoBehaviour
{
	public GameObject GameManager;
	public Status thisStatus;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    protected void OnTriggerStay(Collider other)
    {
        if (Input.GetKeyDown("space"))
        {
            if(other.gameObject.name == "Player")
            {
            	GameManager = GameObject.Find("GameManager");
            	// thisStatus is set before Restore runs, because the overrides use it.
            	thisStatus = GameManager.GetComponent<Status>();
            	Restore();
				Destroy(this.gameObject);
            }
        }
    }

    protected virtual void Restore()
    {

    }
}
