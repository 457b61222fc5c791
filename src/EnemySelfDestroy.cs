/*
 * Destroys the enemy's game object eight seconds after it starts, after cancelling the pending
 * call.
 */
using UnityEngine;

public class EnemySelfDestroy : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        Invoke("SelfDestroyCalling", 8);
	}
	
	void SelfDestroyCalling ()
    {
        CancelInvoke("SelfDestroyCalling");
        Destroy(gameObject);
	}
}
