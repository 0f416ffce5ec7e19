using UnityEngine;

public class Missions : MonoBehaviour 
{
	public static int missionscounter;

	public GameObject[] missionsArray;
	// Use this for initialization
	void Start () 
	{
		missionscounter = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Debug.Log (missionscounter);
		// At zero there is no previous mission to hide.
		if(missionscounter != 0)
		{
			missionsArray[missionscounter - 1].SetActive(false);
		}
		// missionsArray needs more entries than the number of stops counted by MainBase.
		missionsArray[missionscounter].SetActive(true);
	}
}
