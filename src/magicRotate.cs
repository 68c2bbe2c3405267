using UnityEngine;

public class magicRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Rotation is 0.1 degree per frame, so spin speed depends on frame rate.
        transform.Rotate(Vector3.up, 0.1f, Space.World);
    }
}
