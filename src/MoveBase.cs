using UnityEngine;

/// <summary>
/// A figure that walks along the street: PlayWalk sets it going to the point SetNextPos gave,
/// PlayIdle stops it; on reaching a point IndexWalkPos moves on by one.
/// </summary>
public class MoveBase : MonoBehaviour
{
	/// <summary>
	/// Seconds a role waits for a tap before it walks on.
	/// </summary>
	public float TimeWait = 15f;
	public int IndexWalkPos;
	public bool IsWalk;
	public float Speed = 2f;

	private Transform mPosNext;

	public void PlayWalk()
	{
		IsWalk = true;
	}

	public void PlayIdle()
	{
		IsWalk = false;
	}

	public void SetNextPos(Transform pos)
	{
		mPosNext = pos;
	}

	private void Update()
	{
		if (!IsWalk || null == mPosNext) return;
		Vector3 way = mPosNext.position - transform.position;
		float step = Speed * Time.deltaTime;
		if (way.magnitude > step)
		{
			transform.position += way.normalized * step;
			return;
		}

		transform.position = mPosNext.position;
		IndexWalkPos++;
		mPosNext = null;
	}
}
