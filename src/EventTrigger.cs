using UnityEngine;

public class EventTrigger : MonoBehaviour {
    public GameObject gM;
    public Status thisStatus;
    /// <summary>
    /// Subclasses set this in Start, and it is used as the Fungus message name on entry.
    /// </summary>
    protected string message;
    public GameObject player;
    public PlayerControl thisPlayerControl;

    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        
    }

    protected void SetMessage(string s) {
        message = s;
    }
}
