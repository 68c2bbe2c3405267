using UnityEngine;

public class LoadTree1 : MonoBehaviour {


	// Use this for initialization
	void Start () {

        var renderer = gameObject.GetComponent<SpriteRenderer>();
        Sprite nextMob = Resources.Load<Sprite>("Sprites/tree1");
        // A missing asset is only logged, and the sprite becomes null.
        if (nextMob == null) Debug.Log("null");
        renderer.sprite = nextMob;
            
    }
	
	// Update is called once per frame
	void Update () {
	
	}

}
