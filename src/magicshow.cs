using UnityEngine;

public class magicshow : MonoBehaviour {

    public Transform targetPos;
    public GameObject targetObj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Y))
        {
            // Fires once per key press; each press creates a new copy that this script never
            // destroys.
            GameObject.Instantiate(targetObj, targetPos.position, targetPos.rotation);
        }
    }
}
