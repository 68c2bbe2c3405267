/*
 * Starts a battle when the player presses Space inside this object's trigger. The enemy's id is
 * written to the GameManager's Status, the player is deactivated and "scene2" is loaded additively
 * on top of the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Fungus;

public class Enemy : MonoBehaviour {
    public int id;

    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {
    }

    protected void SetID(int i) {
        id = i;
    }

    protected void OnTriggerStay(Collider other) {
        // This is broadcast on every physics step while any collider stays inside, before the
        // Space and name checks.
        Fungus.Flowchart.BroadcastFungusMessage("block1");
        if (Input.GetKeyDown(KeyCode.Space)) {
            if (other.gameObject.name == "Player") {
                Debug.Log("fight");
                Destroy(this.gameObject);
                ToBattle();
            }
        }
    }

    protected void ToBattle() {
        GameObject gameManager = GameObject.Find("GameManager");
        Status thisStatus = gameManager.GetComponent<Status>();
        thisStatus.SetEnemyID(id);
        GameObject player = GameObject.Find("Player");
        player.SetActive(false);
        SceneManager.LoadScene("scene2", LoadSceneMode.Additive);
    }
}
