/*
 * Shake starts a timer; while it runs, Update moves the local x and y by a random amount up to
 * shakeAmount each frame, then puts back the position saved at the start.
 */
using UnityEngine;

/// <summary>
/// Shakes the camera's local position for a moment, then puts it back.
/// </summary>
public class cameraShake : MonoBehaviour {

	public bool isGameOver;
	public float shakeDuration = 0.5f;
	public float shakeAmount = 0.2f;
	private float shakeTimeLeft;
	private Vector3 originalPosition;

	public void Shake()
	{
		// A Shake during a running shake only restarts the timer and keeps the first saved resting
		// position.
		if (shakeTimeLeft <= 0)
		{
			originalPosition = transform.localPosition;
		}
		shakeTimeLeft = shakeDuration;
	}

	void Update ()
	{
		if (shakeTimeLeft > 0)
		{
			shakeTimeLeft -= Time.deltaTime;
			if (shakeTimeLeft > 0)
			{
				transform.localPosition = originalPosition + new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0);
			}
			else
			{
				transform.localPosition = originalPosition;
			}
		}
	}
}
