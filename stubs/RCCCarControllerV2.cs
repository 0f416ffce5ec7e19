// Stand-in for the car-controller package's RCCCarControllerV2, which cannot be had here: no driving,
// only the speed that MainBase reads, set by whoever drives (the start, a test).
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public float speed;
}
