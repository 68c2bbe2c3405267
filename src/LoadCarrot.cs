using UnityEngine;

public class LoadCarrot : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {
        SpriteRenderer sr = this.gameObject.GetComponent<SpriteRenderer>();
        // The path is relative to a Resources folder; if no sprite is found, only "null" is logged
        // and the renderer is left with no sprite.
        Sprite sprite = Resources.Load<Sprite>("Sprites/Item_light_carrot");
        if (sprite == null) Debug.Log("null");
        sr.sprite = sprite;
    }

    // Update is called once per frame
    void Update() {
        
    }
}
