/*
 * Runs UserPrefs through a set, a read, a fallback and a key written straight to PlayerPrefs. It
 * then steps Setting.currentArena from 0 to 3, sending Update to the ball shadow after each step.
 * Last, it puts the camera follower into each mode in turn and prints its pose after 50 fixed
 * steps. ShadowOfBall, FollowingCamera and FixedUpdates are public so the tests can build the same
 * scene.
 */
using System;
using UnityEngine;

// Plays the engine's part: builds a small scene, calls the scripts as Unity would and prints what they did.
public class Example
{
	static void Main()
	{
		UserPrefs.SetInt("level", 7);
		UserPrefs.SetFloat("volume", 0.75f);
		UserPrefs.SetString("name", "Ball");
		// coins is never set, so GetInt returns the given fallback 10.
		Console.WriteLine("UserPrefs: level " + UserPrefs.GetInt("level") + ", volume " + UserPrefs.GetFloat("volume") + ", name " + UserPrefs.GetString("name") + ", missing coins " + UserPrefs.GetInt("coins", 10));

		// an older version wrote plain keys
		PlayerPrefs.SetInt("best", 42);
		// Prints whether UserPrefs could read the plain key and whether PlayerPrefs still holds it
		// under that name afterwards.
		Console.WriteLine("UserPrefs: old best " + UserPrefs.GetInt("best") + ", secured " + UserPrefs.HasKey("best") + ", plain key left " + PlayerPrefs.HasKey("best"));

		GameObject shadow = ShadowOfBall();
		for (int arena = 0; arena <= 3; arena++)
		{
			Setting.currentArena = arena;
			// SendMessage calls Update on every component of the shadow that has one, which here
			// is only BallShadow.
			shadow.SendMessage("Update");
			Console.WriteLine("BallShadow arena " + arena + ": position " + shadow.transform.position + ", scale " + shadow.transform.localScale + ", alpha " + shadow.GetComponent<Renderer>().material.color.a);
		}

		CamFollow follow = FollowingCamera();
		follow.FollowBall(true, false);
		Play(follow, "FollowBall(true, false)");
		follow.FollowPlayer();
		Play(follow, "FollowPlayer()");
		follow.FollowBlocker();
		Play(follow, "FollowBlocker()");
		follow.FollowBall(false, true);
		Play(follow, "FollowBall(false, true)");
		follow.FollowBall(false, false);
		Play(follow, "FollowBall(false, false)");
	}

	// a ball above the ground with its shadow as a child, started
	public static GameObject ShadowOfBall()
	{
		GameObject shadow = new GameObject();
		// The stub's parent link adds the parent's position, so with a zero local position the
		// shadow starts at the ball's spot (1, 0.5, 2).
		shadow.transform.parent = At(1, 0.5f, 2);
		shadow.AddComponent<Renderer>();
		shadow.AddComponent<BallShadow>();
		shadow.SendMessage("Start");
		return shadow;
	}

	public static CamFollow FollowingCamera()
	{
		CamFollow follow = At(0, 3, -8).gameObject.AddComponent<CamFollow>();
		follow.location = At(0, 3, 0);
		follow.target = At(0, 0, 5);
		follow.start = At(0, 2, -6);
		follow.back = At(0, 4, 12);
		follow.back.eulerAngles = new Vector3(20, 180, 0);
		follow.player = At(2, 1, 4);
		follow.gameObject.SendMessage("Start");
		return follow;
	}

	static Transform At(float x, float y, float z)
	{
		Transform place = new GameObject().transform;
		place.position = new Vector3(x, y, z);
		return place;
	}

	public static void FixedUpdates(CamFollow follow, int steps)
	{
		for (int i = 0; i < steps; i++)
		{
			follow.gameObject.SendMessage("FixedUpdate");
		}
	}

	static void Play(CamFollow follow, string call)
	{
		// 50 steps of Time.deltaTime 0.02 make one second of game time for each mode.
		FixedUpdates(follow, 50);
		Console.WriteLine("CamFollow " + call + ": position " + follow.transform.position + ", rotation " + follow.transform.rotation);
	}
}
