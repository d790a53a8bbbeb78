/*
 * On each enable, waits 0.7 s, then points both buttons at the car whose vehicleType matches the
 * equipped vehicle index from Prefs.
 */
using UnityEngine;
using System.Collections;

public class ControlsSetup : MonoBehaviour {
	
	public CarController2D[] cars;
	public UIButtonMessage button1;
	public UIButtonMessage button2;

	void OnEnable ()
	{
		StartCoroutine(SetVehicle());
	}
	
	IEnumerator SetVehicle() {
		yield return new WaitForSeconds(0.7f);
		int currentCarIndex = Prefs.GetVehicleEquipped();
		for (int i = 0; i < cars.Length; i++) {
			// If several cars match, the last one wins; if none match, the targets stay unchanged.
			if ((int)cars[i].vehicleType == currentCarIndex) {
				button1.target = cars[i].gameObject;
				button2.target = cars[i].gameObject;
			}
		}
	}

}
