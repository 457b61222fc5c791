/*
 * Spawns either an obstacle or a zombie ahead of this object in one of three lanes. It starts once
 * per second after a 1 s delay. Every third call lowers the min and max counters, and once they
 * reach their limit the repeat rate switches to 0.6 s. Spawning is cancelled once the static
 * isGameOver is set.
 */
using UnityEngine;

public class InstantiateHurdles : MonoBehaviour
{
	private bool isLimit;
	private bool isTimeToIncreaseDifficulty;
	private int counter;
	public GameObject[] hurldes, zombies;
	private int hurldeToGenerate;
	public static bool isGameOver=false;
	private bool isInvokedCancel;
	private int hurdleToGenerate;
	private float xAxisPos;
	private Quaternion barrelRotation;
	private int min = 20;
	private int max = 25;
	private int repeatRate = 10;
	
	// Use this for initialization
	private void Start ()
	{
		InvokeRepeating ("HurdlesSpawnner", 1, 1);
	}
	
	// Update is called once per frame
	private void Update ()
	{
		if ((isGameOver == true) && (isInvokedCancel == false)) {
			CancelInvoke ("HurdlesSpawnner");
			isInvokedCancel = true;
		}
	}
	
	private void HurdlesSpawnner ()
	{
		counter++;
		// Calls 3 to 45 lower min and max from 20..25 to 5..10. Call 48, 48 s in, restarts the
		// repeat at 0.6 s.
		if (counter >= 3 && isLimit == false) {
			counter = 0;
			if (min > 5 && max > 10) {
				min = min - 1;
				max = max - 1;
			} else {
				isLimit = true;
				CancelInvoke("HurdlesSpawnner");
				InvokeRepeating("HurdlesSpawnner",1,0.6f);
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
		} else {
			xAxisPos = 0;
		}
		Vector3 hurdlesPosition;
		// spawnKind is 0 to 9. Values 3, 4, 6 and 8 spawn from hurldes, which is 4 chances in 10.
		// The other six values spawn from zombies.
		int spawnKind = Random.Range (0, 10);
		if(spawnKind==3 || spawnKind==4 || spawnKind==6 || spawnKind==8 || spawnKind==10)
		{
			hurdlesPosition = new Vector3 (xAxisPos, 2.9f, gameObject.transform.position.z + Random.Range (Random.Range (12, 20 - repeatRate), Random.Range (25, 35 - repeatRate)));
			hurdleToGenerate = Random.Range (0, 5);
			Instantiate (hurldes [hurdleToGenerate], hurdlesPosition, gameObject.transform.rotation);
		}
		else if(spawnKind==0|| spawnKind==1 || spawnKind==2 || spawnKind==5 || spawnKind==7 || spawnKind==9)
		{
			// The zombie offset is 12 to 28 units ahead, from inner ranges of 12..17 and 20..29.
			hurdlesPosition = new Vector3 (xAxisPos, 2.87f , gameObject.transform.position.z + Random.Range (Random.Range (12, 18 ), Random.Range (20, 30 )));
			hurdleToGenerate = Random.Range (0, 5);
			Instantiate (zombies [hurdleToGenerate], hurdlesPosition, gameObject.transform.rotation);
		}
	}
}
