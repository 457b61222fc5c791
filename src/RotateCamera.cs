using UnityEngine;

public class RotateCamera : MonoBehaviour {

    /// <summary>
    /// The smooth.
    /// </summary>
    public float smooth =2;
    /// <summary>
    /// The tilt angle.
    /// </summary>
    public float tiltAngle = -20;
    /// <summary>
    /// Static, so once set it stays true across scene loads until something clears it.
    /// </summary>
    public static bool isGameEnds;

    bool executedOnce;
    float tiltAroundZ;
    float tiltAroundX;
    bool isAnimationStarts;
    public static bool canPlayerMove = false;
    float offset_PlayerWalking;
    Quaternion playerDiesPos;
    void Update()
    {
       
        if (isGameEnds)
        {
            // Y is set to 3.6 on the first frame, then moved 10% toward -0.7 each frame.
            if (!executedOnce)
                this.transform.position = new Vector3(this.transform.position.x, 3.6f, this.transform.position.z);
            executedOnce = true;
            playerDiesPos = Quaternion.Euler(0.03f, 0.29f, 350f);
            // Time.deltaTime times smooth gives an eased, per-frame fraction toward the death
            // tilt.
            transform.rotation = Quaternion.Slerp(transform.rotation, playerDiesPos, Time.deltaTime * smooth);
            
            this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(this.transform.position.x, -0.7f, this.transform.position.z), 0.1f);
            
        }
    }
}
