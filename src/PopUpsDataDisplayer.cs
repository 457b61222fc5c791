/*
 * Fills two labels on enable with the saved mission number and the statement of its saved task,
 * both stored 1-based.
 */
using UnityEngine;

public class PopUpsDataDisplayer : MonoBehaviour {

    public MissionManagerClass refManager;
    public UILabel crntMsnNmbr;
    public UILabel crntMsnTaskToDo;
    int currentMissionNumber;
    int currenttask;
	// Use this for initialization
	void Start () {
	
	}
    void OnEnable()
    {
        currentMissionNumber = PlayerPrefs.GetInt("CurrentMissionNumber", 1);
        currenttask = PlayerPrefs.GetInt("currentMissionTaskNo", 1);
        crntMsnNmbr.text = "Mission "+currentMissionNumber+" Tasks ";
        // Subtracting 1 turns the stored 1-based values into array indices; a stored 0 gives index
        // -1.
        crntMsnTaskToDo.text = refManager.missionManager[currentMissionNumber-1].tasks[currenttask-1].statementForTask;
    }
}
