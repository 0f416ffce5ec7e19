/*
 * When a car with speed at most 2 stays inside this trigger, the cargo chosen in the menu (saved
 * as PlayerPrefs flags) is shown or flagged once, and the shared mission counter advances by one.
 */
using UnityEngine;

public class MainBase : MonoBehaviour {

	public GameObject suppliestarpaal;
	public GameObject soldierstarpaal;
	public GameObject missilesCrate;
	public GameObject barrels;

	/// <summary>
	/// Set after the first delivery so later frames of OnTriggerStay do nothing; it is never
	/// cleared, so each base counts one delivery.
	/// </summary>
	bool once;

    public static bool soldiers;

	// Use this for initialization
	void Start () {
		soldiers = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnTriggerStay(Collider col)
    {
        RCCCarControllerV2 car = col.gameObject.GetComponent<RCCCarControllerV2>();
        if (car != null && car.speed <= 2.0f)
        {
			if(!once)
			{
				if(PlayerPrefs.GetInt("Supplies") == 1)
				{
					suppliestarpaal.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Soldiers") == 1)
				{
					soldiers = true;
				}
				if(PlayerPrefs.GetInt("Missiles") == 1)
				{
					missilesCrate.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Barrels") == 1)
				{
					barrels.SetActive(true);
				}
				Missions.missionscounter++;
				once = true;
			}
        }
    }
}
