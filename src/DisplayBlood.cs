using UnityEngine;

public class DisplayBlood : MonoBehaviour {
    public GameObject gameManager;
    private float maxValue;
    private float curValue;

    // Start is called before the first frame update
    void Start() {
        maxValue = Status.MAXHEALTH;
    }

    // Update is called once per frame
    void Update() {
        curValue = gameManager.GetComponent<Status>().GetHealth();
        // Health is read every frame and the bar slides left by the share that is lost. For
        // example, 60 of 100 health puts x at -206.
        transform.localPosition = new Vector3(515 * (1 - curValue / maxValue) * -1, transform.localPosition.y, transform.localPosition.z);
    }
}
