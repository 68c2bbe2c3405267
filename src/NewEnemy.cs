/*
 * Base behaviour for roaming enemies: subclasses set id, speed and battle range in Start, then
 * call Move or Chase each frame. Move walks along one of four axis directions and picks a new one
 * every 50 calls. Chase steps toward the player's last seen position on the frame after a trigger
 * contact, and otherwise falls back to Move. Coming within enterBattleRange of the player destroys
 * the enemy and starts a battle in "scene3".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Fungus;

public class NewEnemy : MonoBehaviour {
    public int id;
    public float speed;
    public int count;
    public int dir;
    public float enterBattleRange;
    public Vector3 playerPosition;
    /// <summary>
    /// OnTriggerStay sets this and Chase clears it after one step, so chasing lasts only while the
    /// player stays in the trigger.
    /// </summary>
    private bool trigger;

    // Start is called before the first frame update
    void Start() {
        SetSpeed(5);
        count = 0;
        dir = 0;
    }

    // Update is called once per frame
    void Update() {
        
    }

    protected void SetID(int i) {
        id = i;
    }

    protected void SetSpeed(float s) {
        speed = s;
    }

    protected void Chase() {
        if (!trigger) {
            this.Move();
        }

        else {
            Vector3 dirVector = playerPosition - this.gameObject.transform.position;
            // Zeroing y keeps the step on the ground plane before normalizing.
            dirVector.y = 0;
            dirVector = Vector3.Normalize(dirVector);
            this.gameObject.transform.Translate(dirVector.x * Time.deltaTime * speed, 0, dirVector.z * Time.deltaTime * speed);
            trigger = false;
        }
    }

    protected void Move() {
        if (count == 50) {
            count = 0;
            // Integer Random.Range excludes the upper bound, so dir is 1 to 4. Because dir starts
            // at 0 and matches no case, the enemy stands still for its first 50 calls.
            dir = Random.Range(1, 5);
        }

        count++;
        switch (dir) {
            case 1:
                this.gameObject.transform.Translate(0, 0, 1 * Time.deltaTime * speed);
                break;
            case 2:
                this.gameObject.transform.Translate(0, 0, -1 * Time.deltaTime * speed);
                break;
            case 3:
                this.gameObject.transform.Translate(-1 * Time.deltaTime * speed, 0, 0);
                break;
            case 4:
                this.gameObject.transform.Translate(1 * Time.deltaTime * speed, 0, 0);
                break;
        }
    }

    protected void OnTriggerStay(Collider other) {
        if (other.gameObject.name == "Player") {
            trigger = true;
            playerPosition = other.gameObject.transform.position;
            if ((playerPosition - this.gameObject.transform.position).magnitude < enterBattleRange) {
                Destroy(this.gameObject);
                ToBattle();
            }
        } 
    }

    protected void ToBattle() {
        Flowchart.BroadcastFungusMessage("block1");
        GameObject gameManager = GameObject.Find("GameManager");
        Status thisStatus = gameManager.GetComponent<Status>();
        thisStatus.SetEnemyID(id);
        thisStatus.SetPlayerActive(false);
        thisStatus.SetCanvasActive(false);
        Debug.Log("close Canvas");
        SceneManager.LoadScene("scene3", LoadSceneMode.Additive);
    }
}
