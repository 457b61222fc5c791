using UnityEngine;

public class DamageThePlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerStay(Collider col)
	{
		// Fires every physics step while the overlap lasts, but setting the flag again has no
		// further effect.
		if (col.gameObject.tag == "Enemy") //if the zombie is visible to player then,
		{ 
			Debug.Log ("Enemy Found !");
			GameController.isGameOver = true;
		}

        if (col.gameObject.tag == "Hurdles")
        {
            Debug.Log("Hurdles Found !");
            GameController.isGameOver = true;
        }
	}

}
