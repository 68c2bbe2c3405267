/*
 * Drives the player from the keyboard each frame and ties its upkeep to the Status component found
 * on gM. Update first runs Move, which pushes the Rigidbody with forces, costs stamina for each
 * held direction key and sets the animator direction flags. It then trades stamina for health by
 * stamina band. Start must run first, since it fills speed, forceCoef and the Status and Rigidbody
 * references. Status can disable this component, which stops both movement and upkeep.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {
    public float speed;
    public Animator anim;
    public GameObject gM;
    private const float cost = 0.05f;
    private Status thisStatus;
    public Rigidbody thisRigidbody;

    public float forceCoef;

    private bool godmode;

    // Use this for initialization
    void Start () {
        // With speed 100, each push is 100 * 5 = 500 force units per frame.
        forceCoef = 5.0f;
        SetSpeed(100.0f);

        thisStatus = gM.GetComponent<Status>();

        thisRigidbody = gameObject.GetComponent<Rigidbody>();
         
        godmode = false;
    }
	
	// Update is called once per frame
	void Update () {

        Move();

        // Amounts are per frame. At stamina 60, stamina drops 0.05 here and 0.05 below, 0.1 in
        // all, while health gains 0.1. At stamina 30 it still drops 0.1, but health gains only
        // 0.05.
        if (thisStatus.GetStamina() >= 50)
        {
            thisStatus.AddStamina(-cost);
            thisStatus.AddHealth(2.0f* cost);
        }
        else if (thisStatus.GetStamina() >= 10)
        {
            thisStatus.AddStamina(-cost);
            thisStatus.AddHealth(cost);
        }
        else
        {
            // Below 10 stamina, health drains 0.01 per frame and stops once under 30, so this path
            // alone never ends the game.
            if (thisStatus.GetHealth() >= 30)
            {
                thisStatus.AddHealth(-0.01f);
            }
            
        }

        // This cost applies in every band, on top of the band's own. Status clamps stamina at
        // zero.
        thisStatus.AddStamina(-cost);
    }

    public void SetSpeed(float s)
    {
        speed = s;
    }

    void Move()
    {
        Vector3 pos = gameObject.transform.position;

        if (Input.GetKey(KeyCode.W))
        {
            // Force is added only while velocity on this axis is under speed, so speed limits the
            // push rather than the final velocity.
            if(thisRigidbody.velocity.z < 1.0f*speed)
            {
                thisRigidbody.AddForce(0,0,1*speed*forceCoef);
            }
            thisStatus.AddStamina(-cost);
            // With several keys held, each block runs and the last one sets the flags. W+D ends
            // with right set.
            anim.SetBool("up", true);
            anim.SetBool("down", false);
            anim.SetBool("left", false);
            anim.SetBool("right", false);
            anim.SetBool("idle", false);
        }

        if (Input.GetKey(KeyCode.S))
        {
            if (thisRigidbody.velocity.z > -1 * speed)
            {
                thisRigidbody.AddForce(0, 0, -1 * speed * forceCoef);
            }
            thisStatus.AddStamina(-cost);
            anim.SetBool("up", false);
            anim.SetBool("down", true);
            anim.SetBool("left", false);
            anim.SetBool("right", false);
            anim.SetBool("idle", false);
        }

        if (Input.GetKey(KeyCode.A))
        {
            if (thisRigidbody.velocity.x > -1 * speed)
            {
                thisRigidbody.AddForce(-1 * speed*forceCoef, 0, 0);
            }
            thisStatus.AddStamina(-cost);
            anim.SetBool("up", false);
            anim.SetBool("down", false);
            anim.SetBool("left", true);
            anim.SetBool("right", false);
            anim.SetBool("idle", false);
        }

        if (Input.GetKey(KeyCode.D))
        {
            if (thisRigidbody.velocity.x < 1 * speed)
            {
                thisRigidbody.AddForce(1 * speed*forceCoef, 0, 0);
            }
            thisStatus.AddStamina(-cost);
            anim.SetBool("up", false);
            anim.SetBool("down", false);
            anim.SetBool("left", false);
            anim.SetBool("right", true);
            anim.SetBool("idle", false);
        }

        // anyKey counts every key, so holding an unrelated key keeps the last direction flags
        // instead of idle.
        if (!Input.anyKey)
        {
            anim.SetBool("up", false);
            anim.SetBool("down", false);
            anim.SetBool("left", false);
            anim.SetBool("right", false);
            anim.SetBool("idle", true);
        }

        // Once set, godmode stays on; nothing here clears it.
        if (Input.GetKey(KeyCode.ScrollLock))
        {
            godmode = true;
        }

        if (Input.GetKey(KeyCode.P) && godmode)
        {
            thisRigidbody.AddForce(0,1 * speed * forceCoef, 0);
        }

        if (Input.GetKey(KeyCode.B) && godmode)
        {
            SetSpeed(300.0f);
            // Slots 0 to 6 must lie within Status's CAPACITY entries. The array exists only after
            // Status.Start has run.
            thisStatus.SetInventory(0, 1);
            thisStatus.SetInventory(1, 1);
            thisStatus.SetInventory(2, 1);
            thisStatus.SetInventory(3, 10);
            thisStatus.SetInventory(4, 1);
            thisStatus.SetInventory(5, 3);
            thisStatus.SetInventory(6, 1);
        }

        if (Input.GetKey(KeyCode.Keypad1) && godmode)
        {
            // Setting the transform bypasses the Rigidbody, so the current velocity carries on
            // after the jump.
            gameObject.transform.position = new Vector3(0, 1, 0);
        }
        if (Input.GetKey(KeyCode.Keypad2) && godmode)
        {
            gameObject.transform.position = new Vector3(-120, 1, 145);
        }
        if (Input.GetKey(KeyCode.Keypad3) && godmode)
        {
            gameObject.transform.position = new Vector3(-364, 1, 36);
        }
    }
}
