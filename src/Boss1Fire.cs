using UnityEngine;

/// <summary>
/// Fire hazard that costs the player 10 health each time it is entered.
/// </summary>
public class Boss1Fire : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider other)
    {
        // Matches the object name, so a renamed player object takes no damage.
        if(other.name == "Player")
        {
            Debug.Log("On fire");
            GameObject gameManager = GameObject.Find("GameManager");
            Status thisStatus = gameManager.GetComponent<Status>();
	        thisStatus.AddHealth(-10);
        }

    }
}
