using UnityEngine;

public class Boss1InverseRotate : MonoBehaviour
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
    	// Turns clockwise around the boss at 40 times speed degrees per second, 120 at the
    	// default.
    	Fire.RotateAround(Boss.position, Vector3.up, -40 * Time.deltaTime * speed);
    }
}
