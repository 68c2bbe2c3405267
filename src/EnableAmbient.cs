using UnityEngine;

/// <summary>
/// Each frame re-enables this object's collider, so anything that turns it off only holds until the
/// next Update.
/// </summary>
public class EnableAmbient : MonoBehaviour {
	private Collider m_Collider;

	// Use this for initialization
	void Start () {
		m_Collider = gameObject.GetComponent<Collider>();
	}
	
	// Update is called once per frame
	void Update () {
		m_Collider.enabled = true;
	}

	void OnTriggerStay(Collider other)
	{
		Debug.Log (other.gameObject.name);

		// Any collider staying in the trigger is forced active every physics step.
		other.gameObject.SetActive (true);
	}
}
