/*
 * Checks the scripts against the stub engine: UserPrefs storage and its moving of plain keys,
 * Security round-trips, the ball shadow's pose in several arenas, and the camera's path through
 * its modes. The scenes are built by Example's helpers.
 */
using System;
using System.Text;
using UnityEngine;
using Xunit;
using Numerics = System.Numerics;

// PlayerPrefs, Setting and Time are static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
	public ScriptTests()
	{
		// xUnit makes a new instance for each test, so every test starts with empty prefs.
		PlayerPrefs.DeleteAll();
	}

	[Fact]
	public void UserPrefsKeepsValuesSecured()
	{
		UserPrefs.SetInt("level", 7);
		UserPrefs.SetFloat("volume", 0.75f);
		UserPrefs.SetString("name", "Ball");

		// None of the values may sit in PlayerPrefs under their own names.
		Assert.False(PlayerPrefs.HasKey("level") || PlayerPrefs.HasKey("volume") || PlayerPrefs.HasKey("name"));
		Assert.Equal(7, UserPrefs.GetInt("level"));
		Assert.Equal(0.75f, UserPrefs.GetFloat("volume"));
		Assert.Equal("Ball", UserPrefs.GetString("name"));
		Assert.Equal(10, UserPrefs.GetInt("coins", 10));
	}

	[Fact]
	public void UserPrefsMovesOlderPlainKeysOnFirstRead()
	{
		PlayerPrefs.SetInt("best", 42);

		Assert.Equal(42, UserPrefs.GetInt("best", 0));
		Assert.False(PlayerPrefs.HasKey("best"));
		Assert.True(UserPrefs.HasKey("best"));

		UserPrefs.DeleteKey("best");
		Assert.False(UserPrefs.HasKey("best"));
	}

	[Fact]
	public void SecurityGivesBackExactlyWhatItHid()
	{
		// The lowest int must round-trip through its text form; -0.1f has no exact binary value,
		// so only carrying its bit pattern brings back the same float.
		Assert.Equal(-2147483648, Security.unSecInt(Security.secInt(-2147483648)));
		Assert.Equal(-0.1f, Security.unSecFloat(Security.secFloat(-0.1f)));
		string hidden = Security.secString("Ballspiel ß 球");
		Assert.DoesNotContain("Ball", hidden);
		// Differing from plain Base64 of the same bytes shows that the XOR step changed them.
		Assert.NotEqual(Convert.ToBase64String(Encoding.UTF8.GetBytes("Ballspiel ß 球")), hidden);
		Assert.Equal("Ballspiel ß 球", Security.unSecString(hidden));
	}

	[Fact]
	public void BallShadowFollowsTheLightingOfEachArena()
	{
		GameObject shadow = Example.ShadowOfBall();
		Setting.currentArena = 3;
		shadow.SendMessage("Update");
		// These are the poses BallShadow must give for arenas 3, 1 and 0; y stays at 0.01 in each.
		AssertNear(new Vector3(1, 0.01f, 2), shadow.transform.position);
		AssertNear(new Vector3(0.68f, 0.68f, 0.68f), shadow.transform.localScale);
		Assert.Equal(0.3f, shadow.GetComponent<Renderer>().material.color.a, 4);
		Setting.currentArena = 1;
		shadow.SendMessage("Update");
		AssertNear(new Vector3(0.5f, 0.01f, 2.5f), shadow.transform.position);
		Setting.currentArena = 0;
		shadow.SendMessage("Update");
		AssertNear(new Vector3(1.4f, 0.01f, 1.5f), shadow.transform.position);
	}

	[Fact]
	public void CamFollowGoesWhereItIsSent()
	{
		CamFollow follow = Example.FollowingCamera();
		Transform cam = follow.transform;

		follow.FollowBall(true, false);
		Example.FixedUpdates(follow, 100);
		Assert.True(cam.position.z > -1.2f);
		Vector3 look = follow.target.position - cam.position;
		Numerics.Vector3 facing = Numerics.Vector3.Transform(Numerics.Vector3.UnitZ, new Numerics.Quaternion(cam.rotation.x, cam.rotation.y, cam.rotation.z, cam.rotation.w));
		// A dot product above 0.999 between the camera's +z axis and the unit direction to the
		// target means the camera faces the target within about 2.6 degrees.
		Assert.True(Numerics.Vector3.Dot(facing, Numerics.Vector3.Normalize(new Numerics.Vector3(look.x, look.y, look.z))) > 0.999f);

		follow.FollowBall(false, false);
		// No fixed step runs here, so FollowBall(false, false) has to put the camera at start at
		// once.
		AssertNear(follow.start.position, cam.position);

		follow.FollowPlayer();
		Example.FixedUpdates(follow, 100);
		AssertNear(new Vector3(0, 2.5f, -6), cam.position);

		follow.FollowBlocker();
		Example.FixedUpdates(follow, 100);
		Assert.True(cam.position.z > 8);

		follow.FollowBall(false, true);
		// Returning to start is given 150 steps, three seconds at 0.02 each.
		Example.FixedUpdates(follow, 150);
		AssertNear(follow.start.position, cam.position);
	}

	static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}
}
