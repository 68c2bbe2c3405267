using UnityEngine;

public class DisplayStrength : MonoBehaviour {
    public GameObject gameManager;
    private float maxValue;
    private float curValue;

    // Start is called before the first frame update
    void Start() {
        maxValue = Status.MAXSTAMINA;
    }

    // Update is called once per frame
    void Update() {
        curValue = gameManager.GetComponent<Status>().GetStamina();
        // Stamina is read every frame. At 25 of 100 the bar sits at x = -386.25, and at 100 it
        // sits at 0.
        transform.localPosition = new Vector3(515 * (1 - curValue / maxValue) * -1, transform.localPosition.y, transform.localPosition.z);
    }
}
