using UnityEngine;

public class Boss1Rotate : MonoBehaviour
{
	public Transform Boss;
	public Transform Fire;
	public float speed;
	// Use this for initialization
	void Start () {  
        speed = 3.0f;
    }

    // Update is called once per frame
    void Update () {
    	// Turns counter-clockwise at 50 times speed degrees per second, 150 at the default.
    	Fire.RotateAround(Boss.position, Vector3.up, 50 * Time.deltaTime * speed);
    }
}
