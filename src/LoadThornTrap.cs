using UnityEngine;

public class LoadThornTrap : MonoBehaviour {


	// Use this for initialization
	void Start () {

        var renderer = gameObject.GetComponent<SpriteRenderer>();
        Sprite nextMob = Resources.Load<Sprite>("Sprites/Thorns/medium-outline/2");
        // Path is relative to a Resources folder; when missing, null is assigned after logging.
        if (nextMob == null) Debug.Log("null");
        renderer.sprite = nextMob;
            
    }
	
	// Update is called once per frame
	void Update () {
	
	}

}
