/*
 * Holds one static flag, gameover, which outlives scene loads.
 */
using UnityEngine;

public class General : MonoBehaviour {

	public static bool gameover;
}
