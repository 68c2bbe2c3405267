using UnityEngine;

public class LoadGrass1 : MonoBehaviour {


	// Use this for initialization
	void Start () {

        var renderer = gameObject.GetComponent<SpriteRenderer>();
        Sprite nextMob = Resources.Load<Sprite>("Sprites/grass2");
        // A missing asset is only logged; the renderer's sprite still becomes null.
        if (nextMob == null) Debug.Log("null");
        renderer.sprite = nextMob;
            
    }
	
	// Update is called once per frame
	void Update () {
	
	}

}
