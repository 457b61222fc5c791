using UnityEngine;

/// <summary>
/// Runs the player forward once tap to play is pressed and steers it sideways by tilt, like
/// CameraTiltController: the Horizontal axis on a desktop, accelerometer x on a device.
/// </summary>
public class PlayerTiltController : MonoBehaviour {
    public bool isGameStarts = false;
    public bool isGamePaused = false;
    public bool isGameOver = false;

    public float forwardSpeed = 10f;
    public float sideSpeed = 5f;

    public void TapToPlayPressed()
    {
        isGameStarts = true;
    }

	void Update ()
	{
        if (isGameStarts && !isGamePaused && !isGameOver)
        {
            float tilt;
            if (SystemInfo.deviceType == DeviceType.Desktop)
            {
                tilt = Input.GetAxis("Horizontal");
            }
            else
            {
                tilt = Input.acceleration.x;
            }
            transform.Translate(new Vector3(tilt * sideSpeed, 0, forwardSpeed) * Time.deltaTime);
        }
	}
}
