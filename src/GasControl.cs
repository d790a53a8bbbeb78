/*
 * Once the run has started, and until it ends, drains one unit of gas on each 0.05 s tick (20
 * units per second) and eases the slider toward the remaining fraction. The run ends as OutOfGas,
 * with the car's speed and acceleration set to 0, when the slider reaches 0.01 or less, not when
 * the raw amount does.
 */
using UnityEngine;

public class GasControl : MonoBehaviour 
{
    public float                    maxGasAmount;
    public float                    currentGasAmount;

    public UISlider gasBar;

    void Start()
	{   
        currentGasAmount = maxGasAmount;
		InvokeRepeating("UpdateSlider", 1, 0.05f);
    }

    public void UpdateSlider()
    {
        if (GameManager.hasStarted == true && GameManager.isGameOver == false)
        {
            currentGasAmount--;
            // Clamping here also caps any gas that pickups added above maxGasAmount.
            currentGasAmount = Mathf.Clamp(currentGasAmount, 0, maxGasAmount);
            gasBar.value = Mathf.Lerp(gasBar.value, currentGasAmount /  maxGasAmount, Time.deltaTime * 20);

            if (gasBar.value <= 0.01f)
            {
                GameManager.isGameOver = true;
                GameManager.gameOverType = GameOverType.OutOfGas;
                GetComponent<CarController2D>().MaxSpeed = 0;
                GetComponent<CarController2D>().Acceleration = 0;
            }
        }
    }
}
