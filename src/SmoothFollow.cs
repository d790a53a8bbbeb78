/*
 * At Start, picks the "body" child of the vehicle whose type matches the equipped index, and the
 * last match wins if several match. Each LateUpdate then moves toward that body plus the offsets,
 * at z = -10.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    public CarController2D[] vehicles;
    private Transform thisTransform;
    public Transform target;
    public float offsetX;
    public float offsetY;

    void Start()
    {
        thisTransform = transform; //Get the transform of current game object. 
        SetVehicle();
    }

    void SetVehicle()
    {
        int equipped = Prefs.GetVehicleEquipped();

        for (int i = 0; i < vehicles.Length; i++)
        {
            if (vehicles[i].vehicleType == (VehicleType)equipped)
            {
                target = vehicles[i].transform.FindChild("body");
            }
        }
    }

    void LateUpdate()
    {//Camera will follow the player with the specified offset position 
        // At 60 fps, t = deltaTime * 15 is 0.25, so each frame closes a quarter of the gap.
        thisTransform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(target.position.x + offsetX, target.position.y + offsetY, -10), Time.deltaTime*15);
    }
}
