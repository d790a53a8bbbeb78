/*
 * Every 0.8 s, a coin within 80 units of the FollowCam object gets a mass of 1000 and a gravity
 * scale of 600. Touching the player collects it for one coin, while touching anything else sets
 * its gravity to zero.
 */
using UnityEngine;

public class CoinPickup : MonoBehaviour 
{
    public Transform cam;
    public float relocateOffset;
	public AudioClip sound;
    void Awake()
    {
        cam = GameObject.Find("FollowCam").transform;
        InvokeRepeating("CheckDistance", 0f, 0.8f);
    }
	
	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.tag == "Player")
       {
            Pickup(coll);
        }   else 
            {
            // The zero gravity lasts only until the next distance check that finds the camera
            // near.
            rigidbody2D.gravityScale = 0f;
        }
	}
	
	void Pickup(Collider2D obj)
	{
		Destroy(gameObject);
		CoinsManager.AddCoins(1);
		Sounds.Play(sound);
	}
    
    void CheckDistance() 
    {
        if (Vector2.Distance(cam.position, transform.position) < 80f) {
            Activate();
        }
    }
    void Activate()
    {
        rigidbody2D.mass = 1000f;
        rigidbody2D.gravityScale = 600f;
    }
}
