using UnityEngine;

public class LoadStone2 : MonoBehaviour {


	// Use this for initialization
	void Start () {

        var renderer = gameObject.GetComponent<SpriteRenderer>();
        Sprite nextMob = Resources.Load<Sprite>("Sprites/stone2");
        // A missing asset is only logged, and the renderer is left with no sprite.
        if (nextMob == null) Debug.Log("null");
        renderer.sprite = nextMob;
            
    }
	
	// Update is called once per frame
	void Update () {
	
	}

}
