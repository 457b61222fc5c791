/*
 * Destroys its own GameObject whenever DestroyThisGameGameObject is called; Start does nothing.
 */
using UnityEngine;

public class SelfDisableLoadingScreen : MonoBehaviour {
	void Start () {
	
	}

    void DestroyThisGameGameObject()
    {
        Destroy(this.gameObject);
    }
}
