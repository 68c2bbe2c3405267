using UnityEngine;

public class Boss1InverseRotate2 : MonoBehaviour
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
    	// Turns clockwise at 60 times speed degrees per second, 180 at the default.
    	Fire.RotateAround(Boss.position, Vector3.up, -60 * Time.deltaTime * speed);
    }
}
