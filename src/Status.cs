/*
 * Holds the player's health, stamina, inventory and next enemy ID on an object kept across scene
 * loads, and clamps health and stamina to 0..100. When health reaches zero, it disables the
 * PlayerControl on the object found as "Player" and broadcasts the Fungus message "GameOver".
 * References and the inventory array are filled in Start, so callers must not use them earlier.
 */
using UnityEngine;
using Fungus;

public class Status : MonoBehaviour {
    public const int CAPACITY = 12;
    public const float MAXHEALTH = 100;
    public const float MAXSTAMINA = 100;

    public float health;
    public float stamina;

    public int[] inventory;

    public GameObject thisPlayer;
    public GameObject thisCanvas;

    //배틀에 입입하기 전, 다음에 싸울 적의 정보를 가진다.
    public int nextEnemyID;

	// Use this for initialization
	void Start () {
        // Start runs once per component, so the Player and Canvas references found below are kept
        // after later scene loads.
        DontDestroyOnLoad(gameObject);
        SetHealth(MAXHEALTH);
        SetStaminah(50);

        inventory = new int[CAPACITY];

        // GameObject.Find returns only active objects, so Player and Canvas must be active when
        // this runs.
        thisPlayer = GameObject.Find("Player");
        thisCanvas = GameObject.Find("Canvas");
    }

	// Update is called once per frame
	void Update () {
	
	}

    public float GetStamina()
    {
        return stamina;
    }
    /// <summary>
    /// Clamps to 0..MAXSTAMINA.
    /// </summary>
    public void SetStaminah(float s)
    {
        stamina = s;
        if (stamina > MAXSTAMINA)
        {
            stamina = MAXSTAMINA;
        }
        else if (stamina < 0.0f)
        {
            stamina = 0.0f;
        }
    }
    public void AddStamina(float s)
    {
        stamina += s;

        if (stamina > MAXSTAMINA)
        {
            stamina = MAXSTAMINA;
        }
        else if (stamina < 0.0f)
        {
            stamina = 0.0f;
        }
    }

    public float GetHealth()
    {
        return health;
    }
    public void SetHealth(float h)
    {
        health = h;

        if (health > MAXHEALTH)
        {
            health = MAXHEALTH;
        }
        else if (health <= 0.0f)
        {
            health = 0.0f;
            SetMovementOff();
            Flowchart.BroadcastFungusMessage("GameOver");
        }
    }
    public void AddHealth(float h)
    {
        health += h;

        if (health > MAXHEALTH)
        {
            health = MAXHEALTH;
        }
        else if (health <= 0.0f)
        {
            health = 0.0f;
            SetMovementOff();
            Flowchart.BroadcastFungusMessage("GameOver");
        }
    }

    public int[] GetInventoryPtr()
    {
        // Returns the live array, so a caller's writes change this inventory directly.
        return inventory;
    }
    public void SetInventory(int index, int amount)
    {
        // Index must be 0..CAPACITY-1, or the array access throws.
        inventory[index] = amount;
    }
    public void AddInventory(int index, int amount)
    {
        inventory[index] += amount;
    }

    public void SetPlayerActive(bool isActive)
    {
        thisPlayer.SetActive(isActive);
    }

    public void SetCanvasActive(bool isActive)
    {
        Debug.Log("open Canvas");
        thisCanvas.SetActive(isActive);
    }

    public void SetMovementOff()
    {
        PlayerControl player = thisPlayer.GetComponent<PlayerControl>();
        player.enabled = false;
    }
    public void SetMovementOn()
    {
        PlayerControl player = thisPlayer.GetComponent<PlayerControl>();
        player.enabled = true;
    }

    public int GetEnemyID()
    {
        return nextEnemyID;
    }
    public void SetEnemyID(int enemyID)
    {
        nextEnemyID = enemyID;
    }
}
