/*
 * Builds all seven mission groups on Awake, one CurrentMissionsManager for each id 1 to 7, so list
 * index i holds group id i+1 with its five tasks.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionManagerClass : MonoBehaviour {

	//Missions
	public List<CurrentMissionsManager> missionManager;

	void Awake()
	{
		missionManager = new List<CurrentMissionsManager>();

		missionManager.Add(new CurrentMissionsManager(1));
		missionManager.Add(new CurrentMissionsManager(2));
		missionManager.Add(new CurrentMissionsManager(3));
		missionManager.Add(new CurrentMissionsManager(4));
		missionManager.Add(new CurrentMissionsManager(5));
		missionManager.Add(new CurrentMissionsManager(6));
		missionManager.Add(new CurrentMissionsManager(7));


	}
}
