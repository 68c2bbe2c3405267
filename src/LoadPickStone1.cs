using UnityEngine;

public class LoadPickStone1 : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {
        SpriteRenderer sr = this.gameObject.GetComponent<SpriteRenderer>();
        // The path is relative to a Resources folder; a missing sprite only logs "null" and leaves
        // the renderer with no sprite.
        Sprite sprite = Resources.Load<Sprite>("Sprites/Item_light_stone");
        if (sprite == null) Debug.Log("null");
        sr.sprite = sprite;
    }

    // Update is called once per frame
    void Update() {
        
    }
}
