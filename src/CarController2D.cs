using UnityEngine;

/// <summary>
/// Drives a vehicle to the right. The gas pedal sends Accelerate and the brake pedal Brake; the
/// speed then rises or falls by Acceleration a second, between 0 and MaxSpeed.
/// </summary>
public class CarController2D : MonoBehaviour
{
	public VehicleType vehicleType;
	public float MaxSpeed;
	public float Acceleration;
	float speed;
	bool accelerating;

	void Accelerate()
	{
		// The first press of the gas starts the run.
		GameManager.hasStarted = true;
		accelerating = true;
	}

	void Brake()
	{
		accelerating = false;
	}

	void Update()
	{
		speed = Mathf.Clamp(speed + (accelerating ? Acceleration : -Acceleration) * Time.deltaTime, 0, MaxSpeed);
		transform.position = new Vector2(transform.position.x + speed * Time.deltaTime, transform.position.y);
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		// Running into an obstacle ends the run and stops the car, as running out of gas does.
		if (coll.tag == "Obstacle")
		{
			GameManager.isGameOver = true;
			GameManager.gameOverType = GameOverType.Crash;
			MaxSpeed = 0;
			Acceleration = 0;
		}
	}
}
