using System.Collections;
using UnityEngine;

/// <summary>
/// The turn of a prize wheel (snack draw, lucky wheel, jewel wheel): three whole turns, then on to
/// the prize's place on the circle, over Seconds.
/// </summary>
public static class WheelTurn
{
	public const float Seconds = 2f;

	public static IEnumerator To(Transform wheel, float degree)
	{
		float end = 360f * 3 + degree;
		float time = 0f;
		while (time < Seconds)
		{
			time += Time.deltaTime;
			wheel.localEulerAngles = new Vector3(0, 0, Mathf.Lerp(0f, end, time / Seconds));
			yield return null;
		}
	}
}
