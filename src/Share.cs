using UnityEngine;

/// <summary>
/// Shares the game's store link through the platform's mail handler.
/// </summary>
public class Share : MonoBehaviour {

	public string subject = "Play this zombie runner";
	public string storeLink = "https://play.google.com/store/apps/details?id=com.example.runner";

	public void CallToShareMethod()
	{
		Application.OpenURL("mailto:?subject=" + System.Uri.EscapeDataString(subject) + "&body=" + System.Uri.EscapeDataString(storeLink));
	}
}
