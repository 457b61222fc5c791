/*
 * Recycles the track. OnTriggerStay fires each physics step, so any PathTile overlapping this
 * trigger is pushed 75 units forward on z, and any Enemy or Hurdles object inside it is destroyed.
 */
using UnityEngine;

public class PathGenerator : MonoBehaviour
{	
	private Vector3 distance;

	private void OnTriggerStay (Collider other)
	{
		if (other.collider.tag == "PathTile") {    

			other.gameObject.transform.position = new Vector3 (other.gameObject.transform.position.x, other.gameObject.transform.position.y, (other.gameObject.transform.position.z + 75));
		}
		if (other.collider.tag == "Enemy") {
			Destroy (other.gameObject);
		}
		if (other.collider.tag == "Hurdles") {
			Destroy (other.gameObject);
		} 
	}
}
