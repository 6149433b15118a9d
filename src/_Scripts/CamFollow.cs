/*
 * Moves the camera between views chosen by FollowBall, FollowPlayer and FollowBlocker, which only
 * set flags that FixedUpdate reads. On each physics step, every active flag lerps the position
 * toward its own anchor transform. Only one rotation branch runs, and following the ball or player
 * takes priority over the blocker view and the return to start.
 */
using UnityEngine;

public class CamFollow : MonoBehaviour
{
	public Transform location;
	public Transform target;
	public Transform start;
	public Transform back;
	public Transform player;

	bool followBall;
	bool followPlayer;
	bool followBlocker;
	bool goStart;

	Vector3 targetPos;

	Transform thisTransform;

	// Use this for initialization
	void Start () 
	{
		thisTransform = transform;

		// Saved so that FollowBall(false, ...) can put the target back after it has been moved.
		targetPos = target.position;
	}

	public void FollowBall(bool state, bool smooth)
	{
		followBall = state;

		goStart = false;
		followPlayer = false;

		followBlocker = false;

		if (!followBall)
		{
			target.position = targetPos;

			if (smooth)
			{
				goStart = true;
			}
			else
			{
				// Without smoothing, the camera snaps to start in local space.
				thisTransform.localPosition = start.localPosition;
			}
		}
	}

	public void FollowPlayer()
	{
		// followBall is left unchanged, so following the ball and the player can both be on, and
		// both lerps then run in the same step.
		followPlayer = true;
		followBlocker = false;

		goStart = false;
	}

	public void FollowBlocker()
	{
		followBlocker = true;

		followPlayer = false;
		followBall = false;

		goStart = false;
	}

	void FixedUpdate () 
	{
		if (goStart)
		{
			Vector3 end = start.position;
			// Lerping by deltaTime times a rate covers a fixed fraction of the remaining distance
			// each step; with a 0.02 s step and a rate of 5 that is 10 percent, so the motion
			// eases out.
			thisTransform.position = Vector3.Lerp(thisTransform.position, end, Time.deltaTime * 5);
		}

		if (followBall)
		{
			Vector3 end = location.position;
			thisTransform.position = Vector3.Lerp(thisTransform.position, end, Time.deltaTime * 1.1f);
		}

		if (followPlayer)
		{
			Vector3 end  = new Vector3(start.position.x, player.position.y + 1.5f, start.position.z);
			thisTransform.position = Vector3.Lerp(thisTransform.position, end, Time.deltaTime * 10);
		}

		if (followBlocker)
		{
			Vector3 end = back.position;
			thisTransform.position = Vector3.Lerp(thisTransform.position, end, Time.deltaTime * 1.1f);
		}

		if (followBall || followPlayer)
		{
			Quaternion lookAt = Quaternion.LookRotation(target.position - thisTransform.position);
			thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation, lookAt, Time.deltaTime * 20);
		}
		else if (followBlocker)
		{
			thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation, back.rotation, Time.deltaTime * 1.1f);
		}
		else if (goStart)
		{
			Quaternion lookAt = Quaternion.LookRotation(target.position - thisTransform.position);
			thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation, lookAt, Time.deltaTime * 10);
		}
	}
}
