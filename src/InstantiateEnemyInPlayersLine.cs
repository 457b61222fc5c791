/*
 * Spawns enemies in random lanes ahead of the player's z position, every 3 s at first. Every third
 * call brings the spawn window closer. Once the window reaches its limit, spawning speeds up to
 * every 1.3 s, and each call also adds a second enemy at the player's own x. Spawning is cancelled
 * when the static isGameOver is set.
 */
using UnityEngine;

public class InstantiateEnemyInPlayersLine : MonoBehaviour
{

	public GameObject[] enemy;
	public static bool isGameOver = false;
	private bool isInvokedCancel;
	private int enemyToGenerate;
	private int counter;
	private bool isLimit;
	private bool isTimeToIncreaseDifficulty;
	public GameObject player;
	private float xAxisPos;
	private int min = 20;
	private int max = 25;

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
		// The window drops by 1 on calls 3, 6 and so on up to 45, going from 20..25 down to 5..10.
		// On call 48, about 142 s in, the repeat rate switches to 1.3 s and a second enemy is
		// added from then on.
		counter++;
		if (counter >= 3 && isLimit == false) {
			counter = 0;
			if (min > 5 && max > 10) {
				min = min - 1;
				max = max - 1;
			} else {
				isLimit = true;
				CancelInvoke("EnemySpawnner");
				InvokeRepeating("EnemySpawnner",1,1.3f);
				isTimeToIncreaseDifficulty = true;
			}
		}
		int lane = Random.Range (1, 4);
		if (lane == 1) {
			xAxisPos = -3.5f;
		} else if (lane == 2) {
			xAxisPos = 0;
		} else if (lane == 3) {
			xAxisPos = 3.5f;
		}
		// Integer Random.Range excludes max, so the first spawns land 20 to 24 units ahead of the
		// player.
		Vector3 enemyPosition = new Vector3 (xAxisPos, 2.85f, (player.transform.localPosition.z + Random.Range (min, max)));
		enemyToGenerate = Random.Range (0, 5);
		Instantiate (enemy [enemyToGenerate], enemyPosition, gameObject.transform.rotation);
		if (isTimeToIncreaseDifficulty == true) {
			// The extra enemy is placed at the player's x, min+4 to max+7 units ahead; at the
			// limit that is 9 to 17.
			Vector3 enemyPosition1 = new Vector3 (player.transform.localPosition.x, gameObject.transform.position.y, (player.transform.localPosition.z + Random.Range (min + 4, max + 8)));
			enemyToGenerate = Random.Range (0, 5);
			Instantiate (enemy [enemyToGenerate], enemyPosition1, gameObject.transform.rotation);
		}
	}
}
