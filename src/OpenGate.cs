/*
 * An ARMYTRUCK entering the trigger opens the gate for 8 seconds: the gate slides toward point at
 * 2 units per second, then snaps to point2.
 */
using UnityEngine;

public class OpenGate : MonoBehaviour 
{
	public bool gateopen;

	public Transform point;
	public Transform point2;

	public GameObject slidinggate;

	float timer;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(gateopen)
		{
			if(slidinggate.transform.position != point.position)
			{
				slidinggate.transform.position = Vector3.MoveTowards(slidinggate.transform.position, point.position, Time.deltaTime * 2.0f);
			}
			if(timer >= 0.0f)
			{
				timer -= Time.deltaTime;
			}
			// This is checked after the decrement, so the gate closes on the frame the timer
			// reaches zero.
			if(timer <= 0.0f)
			{
				gateopen = false;
				slidinggate.transform.position = point2.position;
			}
		}
	}

	public void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "ARMYTRUCK")
		{
			gateopen = true;
			timer = 8;
		}
	}
}
