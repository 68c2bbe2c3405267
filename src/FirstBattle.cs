using UnityEngine;

public class FirstBattle : MonoBehaviour {

	/// <summary>
	/// Set to true in Start, so an Inspector value is overwritten at play.
	/// </summary>
	public bool isFirstBattle;

	// Use this for initialization
	void Start () {
		isFirstBattle = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
