/*
 * Each late update during play, shows whole metres travelled from the shared startPos.
 * best_distance starts from the stored high score and follows the run once that score is beaten.
 */
using UnityEngine;

public class DistanceControl : MonoBehaviour {
	public static Vector2 startPos = Vector2.zero;
	public static int totalDistance = 0;
	public static int best_distance = 0;
	public UILabel distanceGUI;
	public UILabel best_distanceGUI;
	// Use this for initialization
	void Start () {
		totalDistance = 0;
		best_distance = Prefs.GetHighScore();
		best_distanceGUI.text = best_distance.ToString() + "m";
	}
	
	void LateUpdate () {
		if (!GameManager.isGameOver && GameManager.hasStarted)		{
		float dist = Vector2.Distance(startPos, transform.position);
		// The cast truncates, so 12.9 becomes 12.
		totalDistance = (int)dist;
		int high = Prefs.GetHighScore();
		if (totalDistance > high)
		    {
				best_distance = totalDistance;
			}
		distanceGUI.text = totalDistance.ToString() + "m";
		}
	}
}
