// The tutorial levels and the result screen run from the start, then the result rules.
using System;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// Each test builds its own TestGame on a fresh save file with reset statics, so every PlayerPrefs
/// value asserted here starts from what that test's save callback wrote.
/// </summary>
public class ResultTests
{
	/// <summary>
	/// Reads the shown text of a named scene object's TextMesh, which is how the counters and cash
	/// labels are checked as the player sees them.
	/// </summary>
	static string Text(string name) => TestGame.Find(name).GetComponent<TextMesh>().text;

	[Fact]
	public void AFirstRunPlaysBothTutorialsThenTheMenuAndARelaunchSkipsThem()
	{
		// There is no save callback, so Premenu.Isshown is unset and the game opens on the first
		// tutorial level instead of the menu.
		using (var game = new TestGame())
		{
			game.Run("wait 10");
			Assert.Equal("Helplevel1", Application.loadedLevelName);
			Assert.Equal(1, Level1help.Mee.Helpcount);
			game.Run("wait 8");
			Assert.Equal(3, Level1help.Mee.Helpcount);
			game.Run("tap Zoom", "wait 1.5");
			Assert.Equal(4, Level1help.Mee.Helpcount);
			// Aiming alone, with no shot, moves the tutorial from step 4 to step 5, and the Tap
			// prompt stays hidden until the enemy is killed.
			game.Aim(Body("Enemy(Clone)A")).Run("wait 3");
			Assert.Equal(5, Level1help.Mee.Helpcount);
			Assert.False(TestGame.Find("Tap").activeSelf);
			game.Run("tap Fire", "wait 1.5");
			Assert.Equal(1, Leveltarget.Mee.Enemieskilled);
			Assert.Equal(6, Level1help.Mee.Helpcount);
			game.Run("wait 2", "tap Tap", "wait 4");
			Assert.Equal("Helplevel2", Application.loadedLevelName);

			game.Run("wait 6");
			Assert.Equal(1, Level2help.Mee.Helpcount);
			game.Run("tap Medikit");
			Assert.Equal(2, Level2help.Mee.Helpcount);
			Assert.Equal(0, PlayerPrefs.GetInt(Upgradepage.Medikitavailable));
			game.Run("tap Checkknifes");
			Assert.Equal(3, Level2help.Mee.Helpcount);
			MoveAI first = TestGame.Find("Enemy(Clone)A").GetComponent<MoveAI>();
			Session.Tap(Session.ScreenPoint(first.transform.FindChild("Knifeicon").gameObject));
			Assert.Equal(4, Level2help.Mee.Helpcount);
			Assert.Equal(2, PlayerPrefs.GetInt(Upgradepage.Knifesavailable));
			game.Run("wait 3", "tap Coverright");
			// Until polls one frame at a time for up to 5 seconds (5 × 30 = 150 frames) and then
			// asserts, so a step that is reached late fails here.
			Until(() => Level2help.Mee.Helpcount == 5, 5);
			Meleeclick dial = UIcontrol.Mee.Rotateparent.GetComponent<Meleeclick>();
			// A miss, just past the zone: the tutorial has no timeout, so the dial comes back for another try.
			Until(() => dial.Hitcount == 1, 3);
			Until(() => dial.Hitcount == 0, 1);
			// Tapped while Hitcount is 0, the hit misses: Meleesetup closes at once and reopens
			// within two seconds. The second tap, timed at Hitcount 1, lands and moves the
			// tutorial to step 6.
			game.Run("tap Melee");
			Assert.False(UIcontrol.Mee.Meleesetup.activeSelf);
			Until(() => UIcontrol.Mee.Meleesetup.activeSelf, 2);
			Until(() => dial.Hitcount == 1, 3);
			game.Run("tap Melee");
			Assert.Equal(6, Level2help.Mee.Helpcount);
			game.Run("wait 3");
			Assert.Equal(2, Leveltarget.Mee.Enemieskilled);
			Until(() => TestGame.Find("Tap").activeSelf, 20);
			game.Run("tap Tap", "wait 4");
			Assert.Equal("Menu", Application.loadedLevelName);
			// Ending the second tutorial saves Premenu.Isshown as "true", the same value that
			// TestGame.Played writes to skip the tutorials.
			Assert.Equal("true", PlayerPrefs.GetString(Premenu.Isshown));
			NoExceptions(game);

			// Relaunch keeps the save file but resets the statics and the engine loop, so reaching
			// Menu after one second shows that the saved flag alone skips both tutorials.
			game.Relaunch().Run("wait 1");
			Assert.Equal("Menu", Application.loadedLevelName);
		}
	}

	// A save past the tutorial with the daily bonus claimed, `unlocked` levels, `cash` and 5 lives.
	static void Played(int unlocked, int cash)
	{
		// Builds on TestGame.Played, then overwrites the unlocked levels and cash. Lives use the
		// literal key "GameLifes", the same key the win tests read when they expect 6.
		TestGame.Played();
		PlayerPrefs.SetInt(Upgradepage.Levelsunlocked, unlocked);
		PlayerPrefs.SetInt(Upgradepage.Earnedcash, cash);
		PlayerPrefs.SetInt("GameLifes", 5);
	}

	// A played save on the menu with `unlocked` levels and `cash`, then the statics a mission of `level` leaves
	// when it ends (UIcontrol.Showlevelcompleted / Showlevelfail), and the result scene as UIcontrol.Goto loads it.
	static TestGame Result(string group, int level, int unlocked, int cash)
	{
		// The callback runs before the session starts, so the menu wakes with these values already
		// saved.
		var game = new TestGame(() => Played(unlocked, cash));
		// The statics are set only after the menu has run for two seconds, so the result scene
		// reads the values written here.
		game.Run("wait 2");
		Levelselection.Selectedlevel = level;
		Checklevelstatus.Showgroup = group;
		// Four kills is what surfaces as "4" in the fail screen's kill count.
		Checklevelstatus.Noofkilled = 4;
		Checklevelstatus.Noofheadshots = 1;
		Checklevelstatus.remainingDuration = 75;
		// Loads the result scene directly and waits three seconds so that its panels are up before
		// the caller asserts.
		return game.Run("load Levelcomplete", "wait 3");
	}

	[Fact]
	public void AWonMissionPaysRewardAndBonusUnlocksTheNextLevelAddsALifeAndContinueGoesToTheLevelMap()
	{
		// With one level unlocked and level 1 selected, this is the newest level, so a win unlocks
		// level 2.
		using (var game = new TestGame(() => { Played(1, 1000); Levelselection.Selectedlevel = 1; }))
		{
			game.Run("wait 1", "load LEVEL1", "wait 7", "tap Okbtn", "tap Zoom", "wait 1.5").Aim(Body("Enemy(Clone)A")).Run("tap Fire", "wait 5");
			game.Aim(Body("Enemy(Clone)1")).Run("tap Fire", "wait 6");
			Assert.Equal("Levelcomplete", Application.loadedLevelName);
			game.Run("wait 3");
			Assert.True(TestGame.Find("Victoryset").activeInHierarchy);
			// Cash is unchanged on arrival; the payment is added only when Levelcontinue is
			// tapped.
			Assert.Equal(1000, PlayerPrefs.GetInt(Upgradepage.Earnedcash));
			game.Run("tap Levelcontinue", "wait 4");
			// 1000 saved plus 1250 plus 100 gives 2350, the same sum Cashtext shows.
			Assert.Equal(1000 + 1250 + 100, PlayerPrefs.GetInt(Upgradepage.Earnedcash));
			Assert.Equal(2, PlayerPrefs.GetInt(Upgradepage.Levelsunlocked));
			// Lives rise from the 5 that Played wrote to 6.
			Assert.Equal(6, PlayerPrefs.GetInt("GameLifes"));
			Assert.Equal("2", Text("Assignkilledtext"));
			Assert.Equal("" + (1000 + 1250 + 100), Text("Cashtext"));
			game.Run("tap shareFact", "wait 1");
			Assert.Contains("+++ ShareFB", game.Log);
			Assert.Equal("ADS GET!", Text("shareFact"));
			game.Run("tap Continue", "wait 7");
			Assert.Equal("Menu", Application.loadedLevelName);
			Assert.Contains("+++ Menupage.Showlevelpageanim()", game.Log);
			NoExceptions(game);
		}
	}

	[Fact]
	public void AFailShowsStatsAndAHintAndSkipBuysTheNextLevel()
	{
		// Level 3 with 3 unlocked is the newest level, so Skip is offered at 3500. 10000 covers
		// it, which leaves 6500 and unlocks level 4.
		using (var game = Result("Levelfail", 3, 3, 10000))
		{
			Assert.True(TestGame.Find("Failgroup").activeInHierarchy);
			Assert.False(TestGame.Find("Completegroup").activeInHierarchy);
			Assert.Equal("4", Text("FAssignkilledtext"));
			Assert.Equal(LCHint.discriptions[1], Text("hintTxt"));
			Assert.Equal(1, PlayerPrefs.GetInt(Upgradepage.Failcount));
			Assert.Equal("3500 to skip this mission.", Text("Assignamounttoskip"));
			game.Run("tap Skip", "wait 1");
			Assert.Equal(10000 - 3500, PlayerPrefs.GetInt(Upgradepage.Earnedcash));
			Assert.Equal(4, PlayerPrefs.GetInt(Upgradepage.Levelsunlocked));
			// Unlock-all asks for the purchase; unpaid, nothing is unlocked.
			game.Run("tap Unlockalllevls", "wait 1");
			Assert.Contains("[SDK] doCharge 0", game.Log);
			Assert.Equal("false", PlayerPrefs.GetString(Upgradepage.Puchasealllevels));
			Assert.Equal(4, PlayerPrefs.GetInt(Upgradepage.Levelsunlocked));
			game.Run("tap FContinue", "wait 7");
			Assert.Equal("Menu", Application.loadedLevelName);
			Assert.Contains("+++ Menupage.Showinventroy", game.Log);
			NoExceptions(game);
		}
	}

	[Fact]
	public void LevelcontinuePaysOncePerWinAndUnlocksOnlyFromTheNewestLevel()
	{
		// Level 2 replayed with 3 unlocked, Levelcontinue tapped twice: paid once, nothing unlocked, and the button has left the screen.
		using (var game = Result("Levelcomplete", 2, 3, 0))
		{
			// From 0 cash, a single payment gives 1500 + 200 = 1700, while a second payment would
			// give 3400. Level 3 stays the top level because level 2 is a replay.
			game.Run("tap Levelcontinue", "tap Levelcontinue", "wait 3");
			Assert.Equal(1500 + 200, PlayerPrefs.GetInt(Upgradepage.Earnedcash));
			Assert.Equal(3, PlayerPrefs.GetInt(Upgradepage.Levelsunlocked));
			Assert.Equal(6, PlayerPrefs.GetInt("GameLifes"));
			// A negative screen y means the button has moved below the bottom edge of the screen.
			Assert.True(Session.ScreenPoint(TestGame.Find("Levelcontinue")).y < 0);
		}
	}

	[Fact]
	public void SkipIsOfferedOnTheNewestLevelOnlyAndChargedOnceWhenTheCashIsThere()
	{
		// 3499 is one short of the 3500 price, so Skip changes neither the cash nor the unlocked
		// levels.
		using (var game = Result("Levelfail", 3, 3, 3499))
		{
			game.Run("tap Skip", "wait 1");
			Assert.Equal(3499, PlayerPrefs.GetInt(Upgradepage.Earnedcash));
			Assert.Equal(3, PlayerPrefs.GetInt(Upgradepage.Levelsunlocked));
		}
		// Level 2 with 3 unlocked is a replay, so Skip is hidden, and even a tap on it changes
		// nothing.
		using (var game = Result("Levelfail", 2, 3, 10000))
		{
			Assert.False(TestGame.Find("Skip").activeSelf);
			game.Run("tap Skip", "wait 1");
			Assert.Equal(10000, PlayerPrefs.GetInt(Upgradepage.Earnedcash));
			Assert.Equal(3, PlayerPrefs.GetInt(Upgradepage.Levelsunlocked));
		}
		// Exactly 3500: the first tap spends all of it and unlocks level 4. After that, level 3 is
		// no longer the newest and the cash is 0, so the second tap charges nothing.
		using (var game = Result("Levelfail", 3, 3, 3500))
		{
			game.Run("tap Skip", "wait 1", "tap Skip", "wait 1");
			Assert.Equal(0, PlayerPrefs.GetInt(Upgradepage.Earnedcash));
			Assert.Equal(4, PlayerPrefs.GetInt(Upgradepage.Levelsunlocked));
			Assert.Equal("0", Text("Cashtext"));
		}
	}

	[Fact]
	public void EveryThirdFailOpensTheInappAlertAndAWinClearsTheFailCount()
	{
		// Each reload with Showgroup still at Levelfail counts one more fail. InappAlert stays
		// closed at 1 and 2, opens at 3 and stays closed at 4.
		using (var game = Result("Levelfail", 3, 3, 0))
		{
			Assert.False(TestGame.Find("InappAlert").activeSelf);
			game.Run("load Levelcomplete", "wait 3");
			Assert.False(TestGame.Find("InappAlert").activeSelf);
			game.Run("load Levelcomplete", "wait 3");
			Assert.True(TestGame.Find("InappAlert").activeSelf);
			Assert.Equal(3, PlayerPrefs.GetInt(Upgradepage.Failcount));
			game.Run("tap IappAlertclose", "wait 1");
			Assert.False(TestGame.Find("InappAlert").activeSelf);
			game.Run("load Levelcomplete", "wait 3");
			Assert.False(TestGame.Find("InappAlert").activeSelf);
			Assert.Equal(4, PlayerPrefs.GetInt(Upgradepage.Failcount));
			// Switching to a win before the next load resets Failcount to 0.
			Checklevelstatus.Showgroup = "Levelcomplete";
			game.Run("load Levelcomplete", "wait 3");
			Assert.Equal(0, PlayerPrefs.GetInt(Upgradepage.Failcount));
			NoExceptions(game);
		}
	}
}
