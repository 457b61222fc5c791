/*
 * Loads MainScene two seconds after this scene starts.
 */
using UnityEngine;

public class LoadMainScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("LoadMainSceneToStart", 2f);
	}
	private void LoadMainSceneToStart ()
	{
		CancelInvoke ("LoadMainSceneToStart");
			Application.LoadLevel ("MainScene");
	}
}
