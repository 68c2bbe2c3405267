using UnityEngine;

public class LoadStone1 : MonoBehaviour {


	// Use this for initialization
	void Start () {

        var renderer = gameObject.GetComponent<SpriteRenderer>();
        Sprite nextMob = Resources.Load<Sprite>("Sprites/stone1");
        // If the asset is missing, the error is only logged and the sprite is set to null.
        if (nextMob == null) Debug.Log("null");
        renderer.sprite = nextMob;
            
    }
	
	// Update is called once per frame
	void Update () {
	
	}

}
