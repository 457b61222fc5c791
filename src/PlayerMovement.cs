/*
 * Moves the player forward every frame at a shared static speed that rises by 0.4 each second, and
 * steers sideways from the horizontal axis on desktop or from calibrated, smoothed tilt on other
 * devices. A jump sets a small per-step vertical offset that FixedUpdate adds to Y and Update
 * decays. Two seconds after a press, ResetPosition snaps Y back to the starting height and clears
 * GameController.isJumped.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {

    /// <summary>
    /// Static, so every instance and any other class read and change one shared value, which Update
    /// uses each frame.
    /// </summary>
    public static float playerInitialSpeed = 3f;

    float horizontalAxisValue;
    Vector3 curAc;
    float tiltAxisH;
    Vector3 zeroAc;

    float jump;
    float defaultYPosition;
    bool isGrounded;

    //Player's Max speed
    float playerMaxSpeed = 7f;

    #region Accelerometer
    //for clamped the accelretor value 
    float sensH = 10.0f;  //for acceletor calibration when the game run in the device
    float smooth = 0.5f;
    #endregion

    void Start() {
        defaultYPosition = this.transform.localPosition.y;
        isGrounded = true;

        // The first raise comes after 2 s, then one every second until StopSpeedIncrease cancels
        // it.
        InvokeRepeating("IncreasePlayerSpeed", 2f, 1f);

        ResetAxes();

    }

    void Update() {


        this.transform.Translate(Vector3.forward * Time.deltaTime * playerInitialSpeed);

        // While airborne, jump shrinks by 0.002 each frame, not each second, down to 0. Once
        // grounded, it is zeroed only when it is at or below 0.1.
        if (!isGrounded && jump != 0) {
            jump = Mathf.Max(jump - .002f, 0f);
        } else {
            if (jump <= .1f) {
                jump = 0f;
                isGrounded = true;
            }
        }

    }

    void FixedUpdate() {

        if (SystemInfo.deviceType == DeviceType.Desktop) {
            horizontalAxisValue = Input.GetAxis("Horizontal");
            this.transform.localPosition = new Vector3(
                this.transform.localPosition.x + (horizontalAxisValue / 70),
                this.transform.localPosition.y + jump,
                this.transform.localPosition.z);
        } else {
            curAc = Vector3.Lerp(curAc, Input.acceleration - zeroAc, Time.deltaTime / smooth);
            // Example: a smoothed x of 0.05 gives 0.5, so the step below adds 0.0125 to X; any x
            // past ±0.1 saturates at ±1.
            tiltAxisH = Mathf.Clamp(curAc.x * sensH, -1.0f, 1.0f);
            // At exactly zero tilt nothing moves, and the jump offset is not added to Y in that
            // step either.
            if (tiltAxisH > 0) {
                if (this.transform.localPosition.x < 8.5f) {
                    this.transform.localPosition = new Vector3(
                        this.transform.localPosition.x + (tiltAxisH / 40),
                        this.transform.localPosition.y + jump,
                        this.transform.localPosition.z);
                }
            } else if (tiltAxisH < 0) {
                if (this.transform.localPosition.x > -8.5f) {
                    this.transform.localPosition = new Vector3(
                        this.transform.localPosition.x + (tiltAxisH / 40),
                        this.transform.localPosition.y + jump,
                        this.transform.localPosition.z);
                }
            }
        }
    }

    void JumpButtonPressed() {
        if (isGrounded == true) {
            // A fresh offset is set only when grounded, but the flag changes and the delayed reset
            // below happen on every press.
            jump = .08f;
        }
        GameController.isJumped = true;
        isGrounded = false;
        Invoke("ResetPosition", 2f);
    }

    void ResetPosition() {

        // An offset above 0.35 is stepped down by 0.05 per call; any smaller value ends the jump
        // in the branch below.
        if (jump > .35) {
            jump -= .05f;
        } else {
            if (jump <= .6) {

                // Set to 0.1 rather than 0, and Update then zeroes it because the player is now
                // grounded and the value is at most 0.1.
                jump = .1f;
                CancelInvoke("ResetPosition");
                isGrounded = true;
                GameController.isJumped = false;
            }
        }

        this.transform.localPosition = new Vector3(this.transform.localPosition.x, defaultYPosition, this.transform.localPosition.z);

    }

    //Accelerometer Built in Functions
    void ResetAxes() {
        zeroAc = Input.acceleration;
        curAc = Vector3.zero;
    }

    void SetPlayerSpeedFromGameController(int speed) {
        playerInitialSpeed = speed;
    }

    // The run is over: the speed stops rising.
    void StopSpeedIncrease() {
        CancelInvoke("IncreasePlayerSpeed");
    }

    void IncreasePlayerSpeed() {
        // The check comes before the add, so a speed just under 7 can end up to 0.4 above it.
        if (playerInitialSpeed < playerMaxSpeed) {
            playerInitialSpeed = playerInitialSpeed + .4f;
        }
    }

    void OnGUI() {
        if (GUI.Button(new Rect(250, 100, 200, 200), "Jump")) {
            JumpButtonPressed();
        }
    }

}
