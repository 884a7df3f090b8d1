// The cover-shooter controls: the "Covershooter" scene opened by name, driven by taps on
// the GUITexture buttons' screen rectangles and by swipes.
using System.Globalization;
using UnityEngine;
using Xunit;

public class CoverTests
{
	static TestGame Open()
	{
		var game = new TestGame(() => PlayerPrefs.SetString(Premenu.Isshown, "true"));
		game.Run("load Covershooter", "wait 0.5");
		return game;
	}

	static GUITexture Button(string name) => TestGame.Find(name).GetComponent<GUITexture>();

	// A touch in the middle of a button's screen rectangle.
	static string Tap(string button)
	{
		Rect r = Button(button).GetScreenRect();
		return string.Format(CultureInfo.InvariantCulture, "tapat {0} {1}", r.x + r.width / 2, r.y + r.height / 2);
	}

	// A finger moved by (dx, dy) a frame for ten frames from the screen centre, lifted as it makes the last move.
	static void Swipe(float dx, float dy)
	{
		Vector2 at = new Vector2(640, 360);
		Input.StandInPointer(at, true);
		Session.Frames(1);
		for (int i = 1; i <= 10; i++)
		{
			at += new Vector2(dx, dy);
			Input.StandInPointer(at, i < 10);
			Session.Frames(1);
		}
		Session.Frames(30);
	}

	// A swipe, then a shot: the name of what the shot's ground-hit effect lies on.
	static string Shot(TestGame game, float dx, float dy)
	{
		Swipe(dx, dy);
		game.Run(Tap("shootButton"), "wait 0.1");
		GameObject hit = GameObject.Find("BulletGroundHit(Clone)");
		Assert.NotNull(hit);
		hit.name = "Seen";
		Vector3 p = hit.transform.position;
		foreach (string name in new[] { "Ground", "Targetleft", "Targetright" })
		{
			Bounds b = TestGame.Find(name).GetComponent<BoxCollider>().bounds;
			if (p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y - 0.01f && p.y <= b.max.y + 0.01f && p.z >= b.min.z - 0.01f && p.z <= b.max.z)
				return name;
		}
		return null;
	}

	static Animator Anim => TestGame.Find("Solder").GetComponent<Animator>();
	static Vector3 At(string name) => TestGame.Find(name).transform.position;
	static float Yaw => TestGame.Find("rotationCenter").transform.eulerAngles.y;
	static CamRestrictions Limits(int point) => TestGame.Find("CamLoc" + point).GetComponent<CamRestrictions>();

	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
	}

	[Fact]
	public void FireZoomHideAndRunBetweenCovers()
	{
		using (var game = Open())
		{
			// Fire from cover: the character stands and aims; a second tap, once aiming, fires one shot.
			game.Run(Tap("shootButton"), "wait 0.5");
			Assert.True(Anim.GetBool("StandToAim"));
			Assert.True(TestGame.Find("hideCharButton").activeSelf);
			Assert.False(TestGame.Find("unhideCharButton").activeSelf);
			Assert.Null(GameObject.Find("BulletGroundHit(Clone)"));
			// The shot goes where the view looks: straight ahead, between the targets, at nothing.
			game.Run(Tap("shootButton"), "wait 0.1");
			Assert.Null(GameObject.Find("BulletGroundHit(Clone)"));
			game.Run("wait 1");
			Assert.False(Anim.GetBool("FireOnce"));
			// Aimed low, on the empty ground beyond the targets; then aimed left, on the left target; right, on the right one.
			Assert.Equal("Ground", Shot(game, 0, -20));
			Assert.Equal("Targetleft", Shot(game, -20, 0));
			Assert.Equal("Targetright", Shot(game, 20, 0));

			// Zoom: the field of view narrows from 60 to 40 under the sniper overlay; a second tap restores it.
			Camera cam = Camera.main;
			Assert.Equal(60, cam.fieldOfView);
			game.Run(Tap("zoom_icon"), "wait 1");
			Assert.Equal(40, cam.fieldOfView);
			Assert.True(TestGame.Find("sniper_target_1").activeSelf);

			// Hide drops into cover (and out of the zoom); unhide stands again.
			game.Run(Tap("hideCharButton"), "wait 0.2");
			Assert.False(Anim.GetBool("StandToAim"));
			Assert.Equal(60, cam.fieldOfView);
			Assert.True(TestGame.Find("unhideCharButton").activeSelf);
			game.Run(Tap("unhideCharButton"), "wait 0.2");
			Assert.True(Anim.GetBool("StandToAim"));

			// Run right to the next cover point; the camera rig follows to that point's camera point.
			game.Run(Tap("runRightSide"), "wait 2");
			Near(At("CharLoc2"), At("player"));
			Near(At("CamLoc2"), At("CamController"));
			Assert.False(Anim.GetBool("StartRun"));
			game.Run(Tap("runLeftSide"), "wait 2");
			Near(At("CharLoc1"), At("player"));
			Near(At("CamLoc1"), At("CamController"));

			// A swipe turns the aim, up to the point's right limit.
			Swipe(20, 0);
			Assert.Equal(Limits(1).rightlimit, Yaw, 2);
		}
	}

	// ---- rules ----

	[Fact]
	public void AimIsClampedToTheCoverPointsRestrictions()
	{
		using (var game = Open())
		{
			// A swipe turns the aim as far as the finger went, and the aim stays there once it is lifted.
			Swipe(-2, 0);
			Assert.Equal(354, Yaw, 2);
			Session.Frames(30);
			Assert.Equal(354, Yaw, 2);
			Swipe(-20, 0);
			Assert.Equal(Limits(1).leftlimit, Yaw, 2);
			Swipe(0, 20);
			Assert.Equal(Limits(1).toplimit, At("initPoint").y, 2);
			Swipe(0, -20);
			Assert.Equal(Limits(1).bottomlimit, At("initPoint").y, 2);

			// At the next point its own limits apply.
			game.Run(Tap("runRightSide"), "wait 2");
			Swipe(20, 0);
			Assert.Equal(Limits(2).rightlimit, Yaw, 2);
		}
	}

	[Fact]
	public void RunsStayWithinTheWaveAtItsEnds()
	{
		using (var game = Open())
		{
			// Left of the first point: the run goes to the point the character is at.
			game.Run(Tap("runLeftSide"), "wait 2");
			Near(At("CharLoc1"), At("player"));
			// Right past the wave's last point (the first wave has 3): it stays there, not in the next wave.
			for (int i = 0; i < 3; i++)
				game.Run(Tap("runRightSide"), "wait 3");
			Near(At("CharLoc3"), At("player"));
			Near(At("CamLoc3"), At("CamController"));
		}
	}
}
