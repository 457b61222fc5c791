/*
 * Spawns enemies ahead of this object. After a 1 s delay and then every 3 s, it places a random
 * one of the first five enemy prefabs in one of three lanes. The spawn point is 10 to 38 units
 * ahead on z, since integer Random.Range excludes its maximum. Spawning is cancelled once the
 * static isGameOver is set.
 */
using UnityEngine;

public class InstantiateEnemy : MonoBehaviour
{

	public GameObject[] enemy;
	public static bool isGameOver = false;
	private bool isInvokedCancel;
	private float xAxisPos;
	private int enemyToGenerate;
	private int repeatRate = 10;

	// Use this for initialization
	private void Start ()
	{
		InvokeRepeating ("EnemySpawnner", 1, 3);
	}
	
	// Update is called once per frame
	private void Update ()
	{
		if ((isGameOver == true) && (isInvokedCancel == false)) {
			CancelInvoke ("EnemySpawnner");
			isInvokedCancel = true;
		}
	}
	private void EnemySpawnner ()
	{
		// Integer Random.Range excludes the maximum, so lane is 1, 2 or 3, giving x = -3.5, 0 or
		// 3.5.
		int lane = Random.Range (1, 4);

		if (lane == 1) {
			xAxisPos = -3.5f;
		} else if (lane == 2) {
			xAxisPos = 0;
		} else if (lane == 3) {
			xAxisPos = 3.5f;
		}
		Vector3 enemyPosition = new Vector3 (xAxisPos, 2.85f, gameObject.transform.position.z + Random.Range (Random.Range (10, 15), Random.Range (25, 40)));
		// Index is 0 to 4, so enemy needs at least five entries.
		enemyToGenerate = Random.Range (0, 5);
		Instantiate (enemy [enemyToGenerate], enemyPosition, gameObject.transform.rotation);
	}
}
