using UnityEngine;

public class CameraTiltController : MonoBehaviour {
    public bool isGameStarts = false;
    public bool isGamePaused = false;
    public bool isGameOver = false;

    private float tiltAroundZ;
    private float tiltAroundX;
    private float smooth = 10f;
    private float tiltAngle = -25.0f;
	// Use this for initialization
	void Start ()
	{
        
	}
	
    public void TapToPlayPressed()
    {
        isGameStarts = true;
    }

	// Update is called once per frame
	void Update ()
	{
        if (isGameStarts && !isGamePaused && !isGameOver)
        {
            // Desktop uses the Horizontal axis for testing; devices use accelerometer x. Both stay
            // near -1..1, giving up to about 25 degrees of tilt.
            if (SystemInfo.deviceType == DeviceType.Desktop)
            {
                tiltAroundZ = Input.GetAxis("Horizontal") * tiltAngle;
                tiltAroundX = 0;
            }
            else
            {
                tiltAroundZ = Input.acceleration.x * tiltAngle;
                tiltAroundX = 0;
            }

            // Rotate the cube by converting the angles into a quaternion.
            Quaternion target = Quaternion.Euler(tiltAroundX, 0, tiltAroundZ);

            // Dampen towards the target rotation
            transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * smooth);
        }
	}
}
