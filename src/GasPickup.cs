/*
 * A gas can that hangs in the air until the camera comes within 80 units, then drops under heavy
 * gravity. Touching anything other than the Player stops its fall. Touching the Player refuels the
 * car and moves the can 135 to 185 units further ahead, at height 40, where it waits again.
 */
using UnityEngine;

public class GasPickup : MonoBehaviour
{
    public float            amountToAdd;
    public Transform        cam;
    public AudioClip        sound;

    void Start() 
    {
        cam = GameObject.Find("FollowCam").transform;

        transform.position = new Vector2(transform.position.x + Random.Range(-20f, 10f), transform.position.y);
        InvokeRepeating("CheckDistance", 0, 0.8f);
    }
    
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag != "Player")
        {
            rigidbody2D.gravityScale = 0;
        }
        else
        {
            Pickup(coll);
        }
    }

    void Pickup(Collider2D obj)
    {
        // Expects GasControl on the first child of the collider's root object, and the added gas
        // is only clamped on GasControl's next tick.
        GasControl carGas = obj.transform.root.GetChild(0).GetComponent<GasControl>();
        carGas.currentGasAmount += amountToAdd;
        Relocate();
        Sounds.Play(sound);
    }

    void Relocate()
    {
        float randomPlus = Random.Range(135f, 185f);
        transform.position = new Vector2(transform.position.x + randomPlus, 40);
        rigidbody2D.gravityScale = 0;
        rigidbody2D.mass = 0;
    }

    void CheckDistance()
    {
        if (Vector2.Distance(cam.position, transform.position) < 80)
        {
            Activate();
        }
    }

    void Activate()
    {
        rigidbody2D.mass = 10000;
        rigidbody2D.gravityScale = 700;
    }
}
