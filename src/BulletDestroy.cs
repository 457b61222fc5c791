/*
 * Removes the bullet's game object three seconds after it starts, counted in scaled game time.
 */
using UnityEngine;

public class BulletDestroy : MonoBehaviour {
	// Use this for initialization
	void Start ()
    {
        Invoke("DestroyThisBullet", 3);
	}

    void DestroyThisBullet()
    {
        Destroy(gameObject);
    }
}
