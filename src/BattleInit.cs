/*
 * Sets up a battle for the enemy whose ID Status holds. It loads that enemy's data file into the
 * Move on this object, puts the matching picture, icon and sprite in place, and instantiates the
 * battle prefab named by the file's special value. BattleStop then shows or hides that instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleInit : MonoBehaviour
{

    public GameObject enemy;
    public GameObject enemyIma;
    public GameObject enemyIcon;
    public GameObject battlePrefab;
    public Material[] materials;
    public MoveSingle[] enemyMove;
    public GameObject battle;

    // Use this for initialization
    void Start()
    {
		Move fileClass;

        GameObject gameManager = GameObject.Find("GameManager");
        Status thisStatus = gameManager.GetComponent<Status>();

        string fname = "";
        fname += thisStatus.GetEnemyID();

        fileClass = gameObject.GetComponent<Move>();
        fileClass.ReadFile(1, fname);

        // The picture path adds 1 to the ID while the icon path does not, so enemy 0 uses
        // Sprites/monster1 but Battle/icon_0.
        fname = "Sprites/monster" + ( thisStatus.GetEnemyID() + 1 );
        RawImage image = enemyIma.GetComponent<RawImage>();
        Texture texture = Resources.Load<Texture>(fname);
        // A missing resource is only logged with its path, and the null is still assigned.
        if(texture == null)
        {
            Debug.Log(fname);
            Debug.Log("null");
        }
        image.texture = texture;

        fname = "Battle/icon_" + thisStatus.GetEnemyID();
        Image icon = enemyIcon.GetComponent<Image>();
        Sprite sprite = Resources.Load<Sprite>(fname);
        if(sprite == null)
        {
            Debug.Log(fname);
            Debug.Log("null");
        }
        icon.sprite = sprite;

        fname = "Sprites/monster" + ( thisStatus.GetEnemyID() + 1 );
        SpriteRenderer renderer = enemy.GetComponent<SpriteRenderer>();
        sprite = Resources.Load<Sprite>(fname);
        if(sprite == null)
        {
            Debug.Log(fname);
            Debug.Log("null");
        }
        renderer.sprite = sprite;


        // The file's special value picks the prefab: 4 loads Battle/Prefab/Battle4, placed at this
        // object's position and rotation.
        battlePrefab = Resources.Load<GameObject>("Battle/Prefab/Battle" + fileClass.special);
        battle = Instantiate(battlePrefab, transform.position, transform.rotation);

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BattleStop(bool turn)
    {
        battle.SetActive(turn);
    }
}
