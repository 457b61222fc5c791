/*
 * Moves the camera each frame to the player's x, to 0.8 above the player's y, and by the current z
 * gap, which lands it exactly on the player's z.
 */
using UnityEngine;

public class CameraTransformAccordingToPlayer : MonoBehaviour {

	public Transform player;
	Vector3 difference;

	float i = 0f;

	// Use this for initialization
	void Start () 
	{
		// Update recomputes this gap every frame before using it.
		difference = player.transform.position - this.gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		difference = player.transform.position - this.gameObject.transform.position;

		this.gameObject.transform.position = new Vector3 (player.position.x, player.position.y+0.8f, this.gameObject.transform.position.z + difference.z);
	}
}
