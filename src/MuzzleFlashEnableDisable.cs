/*
 * Shows the muzzle flash object and hides it 0.03 seconds after each EnableMuzzleFlash call.
 */
using UnityEngine;

public class MuzzleFlashEnableDisable : MonoBehaviour {
	
	public GameObject _muzzleFlash;
	
	public void EnableMuzzleFlash()
	{
		_muzzleFlash.SetActive(true);
		Invoke("DisableMuzzleFlash", 0.03f);
	}
	
	public void DisableMuzzleFlash()
	{	
		// Calling this directly also clears any hide that is still pending.
		CancelInvoke("DisableMuzzleFlash");
		_muzzleFlash.SetActive(false);
	}
}
