/*
 * After Shake is called, zooms the orthographic camera in to targetFieldOfView, then back out to
 * its starting size.
 */
using UnityEngine;

public class CameraZoom : MonoBehaviour
{
	public float targetFieldOfView;
	Camera cam;
	bool readyToShake;
	bool hasZoomed;
	float camSize;
	void Awake()
	{
		cam = GetComponent<Camera>();
	}
	
	void Start () {
		camSize = cam.orthographicSize;
	}
	
	
	void Update () {
		if (readyToShake)
		{
			// E.g. from 10 with target 8: 8.8, then 8 after clamping, then 8.8, 9.6 and 10;
			// hasZoomed stops any further zooming in.
			if (cam.orthographicSize > targetFieldOfView && !hasZoomed) {
				cam.orthographicSize -= 1.2f;
			} else {
				cam.orthographicSize += 0.8f;
				hasZoomed = true;
			}
			cam.orthographicSize = Mathf.Clamp(cam.orthographicSize, targetFieldOfView, camSize);
		}
	}
	
	public void Shake ()
	{
		readyToShake = true;
	}
}
