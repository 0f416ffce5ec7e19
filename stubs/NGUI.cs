// Stand-in for the NGUI interface kit, which cannot be had here: panels and sprites carry an alpha and
// draw nothing; TweenAlpha fades the alpha of the UIPanel on its object as frames pass.
using System;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UISprite : MonoBehaviour
{
	public float alpha = 1f;
}

public class UILabel : MonoBehaviour
{
}

public class TweenAlpha : MonoBehaviour
{
	public float from = 0f;
	public float to = 1f;
	public float duration = 1f;

	float factor;
	int direction;

	public void PlayForward ()
	{
		Play (1);
	}

	public void PlayReverse ()
	{
		Play (-1);
	}

	void Play (int toward)
	{
		// The first play starts from wherever the panel's alpha stands.
		if (direction == 0)
			factor = (GetComponent<UIPanel> ().alpha - from) / (to - from);
		direction = toward;
	}

	void Update ()
	{
		if (direction == 0)
			return;
		factor = Math.Clamp (factor + direction * Time.deltaTime / duration, 0f, 1f);
		GetComponent<UIPanel> ().alpha = from + (to - from) * factor;
	}
}
