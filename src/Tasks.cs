/*
 * Holds one mission task: its global id, its mission and place in that mission, the text shown,
 * the goal value such as 500 meters, and its type.
 */
using UnityEngine;

public class Tasks {

	public int id;
	public int missionId;
	public int tasksId;
	public string statementForTask;
	public int valueOfTasks;
	public int typeOfTasks;

	public Tasks(int newId,int newMissionId, int newTaskId, string newStatementForTask, int newValueOfTask, int newTypeOfTask)
	{
		id = newId;
		missionId = newMissionId;
		tasksId = newTaskId;
		statementForTask = newStatementForTask;
		valueOfTasks = newValueOfTask;
		typeOfTasks = newTypeOfTask;
	}

}
