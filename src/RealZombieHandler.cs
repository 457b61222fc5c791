using UnityEngine;

/// <summary>
/// Sits on the zombie, parent of the body that KillRealZombies is on.
/// </summary>
public class RealZombieHandler : MonoBehaviour {

	public bool isThisZombieDied = false;

	/// <summary>
	/// Counts the kill once; a dead zombie shot again counts nothing.
	/// </summary>
	public void ZombieDied()
	{
		if(!isThisZombieDied)
		{
			GameObject.FindGameObjectWithTag("GamePlayController").GetComponent<GamePlayController>().zombieKilled++;
			GetComponent<RealZombieAnimationController>().CallToPlayRealZombiesAnimator(4);
		}
	}
}
