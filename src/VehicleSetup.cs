/*
 * During the first second of the level, tries each LateUpdate to activate the equipped vehicle
 * until it is active in the hierarchy. If it is still not active after one second, reloads the
 * Game scene.
 */
using UnityEngine;

public class VehicleSetup : MonoBehaviour
{
    public CarController2D[] vehicles;
    public bool hasAssignedVehicle;

    void Start()
    {

    }

    void LateUpdate()
    {
        if (hasAssignedVehicle == false)
        {
            if (Time.timeSinceLevelLoad > 1)
            {
                Loader.LoadLevel("Game");
            }
            else
            {
                SetVehicle();
            }
        }
    }

    void SetVehicle()
    {
        int equipped = Prefs.GetVehicleEquipped();

        for (int i = 0; i < vehicles.Length; i++)
        {
            if (vehicles[i].vehicleType == (VehicleType)equipped)
            {
                vehicles[i].gameObject.SetActive(true);
                // This stays false while a parent object is inactive, so the retries continue.
                hasAssignedVehicle = vehicles[i].gameObject.activeInHierarchy;
                print(Prefs.GetVehicleEquipped() + "   " + vehicles[i].vehicleType);
            }
        }
    }
}
