using UnityEngine;
using UnityEngine.SceneManagement;
using Fungus;

public class SpawnArea : MonoBehaviour {
    public int maximumNumberOfEnemy;
    public float delay;
    public GameObject enemy;

    private int currentNumberOfEnemy;
    private Vector3 pos;
    private GameObject[] enemyList;
    public int spawnCounter;
    private float nextSpawn;

    // Start is called before the first frame update
    void Start() {
        // One slot per allowed enemy. A slot counts as empty again once its enemy is destroyed,
        // because Unity compares destroyed objects equal to null.
        enemyList = new GameObject[maximumNumberOfEnemy];
        pos = this.gameObject.transform.position;
        // Spawn points lie 2 units below this object.
        pos -= new Vector3(0, 2, 0);
        spawnCounter = 1;
    }

    // Update is called once per frame
    void Update() {
        // Once every delay seconds, every empty slot is refilled within the same frame, cycling
        // through the corners (5,5), (5,-5), (-5,5) and (-5,-5) around pos.
        if (Time.time < nextSpawn) {
            return;
        }
        for (int i = 0; i < maximumNumberOfEnemy; i++) {
            if (enemyList[i] == null) {
                if (spawnCounter == 1) {
                    enemyList[i] = Instantiate(enemy, pos + new Vector3(5, 0.0f, 5), this.transform.rotation);
                    spawnCounter = 2;
                } else if (spawnCounter == 2) {
                    enemyList[i] = Instantiate(enemy, pos + new Vector3(5, 0.0f, -5), this.transform.rotation);
                    spawnCounter = 3;
                } else if (spawnCounter == 3) {
                    enemyList[i] = Instantiate(enemy, pos + new Vector3(-5, 0.0f, 5), this.transform.rotation);
                    spawnCounter = 4;
                } else if (spawnCounter == 4) {
                    enemyList[i] = Instantiate(enemy, pos + new Vector3(-5, 0.0f, -5), this.transform.rotation);
                    spawnCounter = 1;
                }
            } 
        }
        nextSpawn = Time.time + delay;
    }
}
