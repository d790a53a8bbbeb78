/*
 * Stays 70 units ahead of the target on x and, on an interval picked once between 5 and 7 seconds,
 * drops 4 to 10 coins at its position.
 */
using UnityEngine;

public class CoinInstantiator : MonoBehaviour {
	public GameObject coin;
	public Transform target;
	Vector2 lastPos;
	void Start ()
	{
		InvokeRepeating("CreateCoinGroup", 0f, Random.Range(5f, 7f));
	}
	
	void Update ()
	{
		transform.position = new Vector2(target.position.x + 70f, transform.position.y);
	}
	
	void CreateCoinGroup ()
	{
		// Spawns nothing unless it has moved over 30 units since the last call.
		if (Vector2.Distance(lastPos, transform.position) > 30f) {
		int quantity = Random.Range(4, 11);
		for (int i = 0; i < quantity; i++) {
			Instantiate(coin, new Vector2(transform.position.x, transform.position.y), Quaternion.identity);
		}	
		}
		lastPos = transform.position;
	}
}
