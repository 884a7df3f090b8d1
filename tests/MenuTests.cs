// The menu side run from the start as a player runs it, then the rules it rests on.
using System;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// Each test starts a game as a player would, with a chosen save, and drives it with "tap" and
/// "wait" commands. It then reads the result back from PlayerPrefs, scene names, panel heights and
/// the static fields of the menu pages. Most tests build their game through Menu or UpgradeScreen,
/// which add the Played setup and a short wait. The last tests call the lives and daily-bonus code
/// directly, with set clock times, to pin down its arithmetic.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// The extra setup runs after Played, so any key it writes is written last. The one-second wait
	/// lets the menu finish starting before the first tap.
	/// </summary>
	static TestGame Menu(Action more = null) => new TestGame(() => { Played(); more?.Invoke(); }).Run("wait 1");

	/// <summary>
	/// Pages slide in and out along y, so a panel's world height shows whether it is showing or
	/// parked.
	/// </summary>
	static float Y(string name) => TestGame.Find(name).transform.position.y;

	// Menu -> Inventory: the upgrade page opens on the sniper panel.
	static TestGame UpgradeScreen(Action more = null) => Menu(more).Run("tap Inventory", "wait 3");

	[Fact]
	public void FirstRunGoesToTheTutorialWithTheStartingSaveThenToTheMenu()
	{
		// With no setup the save is empty, so this is a first run.
		using (var game = new TestGame())
		{
			// One second in, the game is already on the loading screen bound for the tutorial. By
			// then it has written the starting save: one level, the first sniper and the first
			// assault gun (one character per gun), no scopes, three medikits and full lives.
			game.Run("wait 1");
			Assert.Equal("Loading", Application.loadedLevelName);
			Assert.Equal("Helplevel1", Loading.Levelname);
			Assert.Equal(1, PlayerPrefs.GetInt(Upgradepage.Levelsunlocked));
			Assert.Equal("100000", PlayerPrefs.GetString(Upgradepage.Snippergunsunlocked));
			Assert.Equal("100000", PlayerPrefs.GetString(Upgradepage.Assaultgunsunlocked));
			Assert.Equal("000000", PlayerPrefs.GetString(Upgradepage.Assalutgunscope));
			Assert.Equal(3, PlayerPrefs.GetInt(Upgradepage.Medikitavailable));
			Assert.Equal(CountTimer.MAX_NO_OF_LIVES, PlayerPrefs.GetInt("GameLifes"));
			NoExceptions(game);
		}
		using (var game = Menu())
		{
			// Seven seconds lets the intro camera path reach its end before the menu is checked.
			game.Run("wait 7");
			Assert.Equal("Menu", Application.loadedLevelName);
			Assert.Equal(new Vector3(0, 0, -6), GameObject.FindWithTag("MainCamera").transform.position);      // the intro path's end
			Assert.Equal(0, Y("Menugroup"), 2);
			Assert.Equal("SELECT A CONTRACT", TestGame.Find("OnStartText").GetComponent<TextMesh>().text);
			// A minute of idling must not leave the menu.
			game.Run("wait 60");
			Assert.Equal("Menu", Application.loadedLevelName);
			NoExceptions(game);
		}
	}

	[Fact]
	public void SoundSwitchIsSavedAndReadBackAndHelpAboutOpenAndClose()
	{
		using (var game = Menu())
		{
			AudioSource music = Menusounds.Mee.Backgroundsounds[0];
			Assert.True(music.mute);      // no saved choice yet reads as muted
			// In this key 1 means sound on, so a single tap turns the music on.
			game.Run("tap Settings", "tap Soundbtn");
			Assert.Equal(1, PlayerPrefs.GetInt(Upgradepage.Issoundmute));
			Assert.False(music.mute);
			game.Run("tap Soundbtn");
			Assert.Equal(0, PlayerPrefs.GetInt(Upgradepage.Issoundmute));
			Assert.True(music.mute);
			// A third tap leaves the sound on. The relaunch then shows that the saved 1 is read
			// back as unmuted.
			game.Run("tap Soundbtn");
			game.Relaunch().Run("wait 2");
			Assert.False(Pausescreen.Ismute);
			Assert.False(Menusounds.Mee.Backgroundsounds[0].mute);

			// Help and About open inside the settings group. Settingsclose steps back one level,
			// so from About two closes are needed to shut settings.
			game.Run("tap Settings", "tap Help");
			Assert.True(Menupage.Mee.Helpset.activeSelf);
			Assert.False(Menupage.Mee.Setgroup.activeSelf);
			game.Run("tap Settingsclose");
			Assert.False(Menupage.Mee.Helpset.activeSelf);
			Assert.True(Menupage.Mee.Setgroup.activeSelf);
			game.Run("tap About");
			Assert.True(Menupage.Mee.ABoutset.activeSelf);
			game.Run("tap Settingsclose", "tap Settingsclose", "wait 1");
			Assert.False(Menupage.Mee.ABoutset.activeSelf);
			Assert.False(Menupage.Mee.Issettingsopen);
			// When closed, the settings group is parked at y 30.
			Assert.Equal(30, Y("Settinggrp"), 1);
			NoExceptions(game);
		}
	}

	[Fact]
	public void DailyBonusOpensWhenDuePaysOnceAndTicksTheDay()
	{
		// This setup only marks the pre-menu as shown, so Played does not run here.
		using (var game = new TestGame(() => PlayerPrefs.SetString(Premenu.Isshown, "true")))
		{
			// The popup is not up at 3 s but is by 5 s.
			game.Run("wait 3");
			Assert.False(DailyBonus_BM.Instance.gameObject.activeSelf);
			game.Run("wait 2");
			Assert.True(DailyBonus_BM.Instance.gameObject.activeSelf);
			// The canvas takes the taps while it is up.
			game.Run("tap Contract");
			Assert.DoesNotContain("Hit transform ::: Contract", game.Log);
			// The first claim pays 500, counts as day 1 and ticks the first day's slot.
			game.Run("tap ClaimBonus");
			Assert.Equal(500, PlayerPrefs.GetInt(Upgradepage.Earnedcash));
			Assert.Equal(1, DailyBonus.GetCurrentDay());
			Assert.True(DailyBonus_BM.Instance.objects[0].tick.gameObject.activeSelf);
			game.Run("wait 1");
			Assert.False(DailyBonus_BM.Instance.gameObject.activeSelf);
			// Back three hours later: no popup, nothing more paid.
			PlayerPrefs.SetString("DailyCoins", DateTime.Now.AddHours(-3).ToString());
			game.Relaunch().Run("wait 5");
			Assert.False(DailyBonus_BM.Instance.gameObject.activeSelf);
			Assert.Equal(500, PlayerPrefs.GetInt(Upgradepage.Earnedcash));
			NoExceptions(game);
		}
	}

	[Fact]
	public void LivesShowRegenerateOfflineAndAreSpentOnMissionStart()
	{
		// Five lives with the counter 1800 s back give two 900-second periods, so 7 lives are
		// already saved when the upgrade page opens.
		using (var game = UpgradeScreen(() =>
		{
			PlayerPrefs.SetInt("GameLifes", 5);
			PlayerPrefs.SetString("CounterTime", DateTime.Now.AddSeconds(-1800).ToString());
		}))
		{
			Assert.Equal(7, PlayerPrefs.GetInt("GameLifes"));
			game.Run("wait 3");
			// Bars are indexed from 0, so bar 6 on and bar 7 off means seven bars are showing.
			GameObject[] bars = Energuypage.Mee.Energybars;
			Assert.True(bars[6].activeSelf);
			Assert.False(bars[7].activeSelf);
			// Starting a mission spends one life (7 to 6) and loads LEVEL1 through the loading
			// screen.
			game.Run("tap Startmissionbutton");
			Assert.Equal(6, PlayerPrefs.GetInt("GameLifes"));
			Assert.Equal("Loading", Application.loadedLevelName);
			Assert.Equal("LEVEL1", Loading.Levelname);
			NoExceptions(game);
		}
		// With 0 lives and only 100 s gone, no life comes back. The start is refused: the game
		// stays on the menu and the energy popup opens with lives still at 0.
		using (var game = UpgradeScreen(() =>
		{
			PlayerPrefs.SetInt("GameLifes", 0);
			PlayerPrefs.SetString("CounterTime", DateTime.Now.AddSeconds(-100).ToString());
		}))
		{
			game.Run("tap Startmissionbutton", "wait 1");
			Assert.Equal("Menu", Application.loadedLevelName);
			Assert.True(Energuypage.Mee.Isenergyshowing);
			Assert.Equal(0, PlayerPrefs.GetInt("GameLifes"));
			game.Run("tap Closebtn", "wait 1");
			Assert.False(Energuypage.Mee.Isenergyshowing);
			// Closing the energy popup parks it at y 50.
			Assert.Equal(50, Y("Energyset"), 1);
			NoExceptions(game);
		}
		// Back from a mission that was not won, the energy popup opens only with no life left.
		foreach (int lives in new[] { 0, 4 })
			using (var game = Menu(() => { PlayerPrefs.SetInt("GameLifes", lives); Upgradepage.Isfromlevel = true; }).Run("wait 3"))
				Assert.Equal(lives == 0, Energuypage.Mee.Isenergyshowing);
	}

	[Fact]
	public void LevelMapOpensUnlockedLevelsOnlyAndPlayLeadsToTheUpgradePage()
	{
		// With 3 levels unlocked, level 5 is locked.
		using (var game = Menu(() => PlayerPrefs.SetInt(Upgradepage.Levelsunlocked, 3)))
		{
			game.Run("tap Contract", "wait 2.5", "tap Level5");
			Assert.False(Levelselection.Mee.Islevelopened);
			// The map then opens the highest unlocked level by itself, not the locked one tapped.
			game.Run("wait 3");
			Assert.True(Levelselection.Mee.Islevelopened);
			Assert.Equal("LEVEL3", Loading.Levelname);
			game.Run("tap Popclose", "tap Level2");
			Assert.True(Levelselection.Mee.Islevelopened);
			Assert.Equal("LEVEL2", Loading.Levelname);
			// The popup for LEVEL2 shows its reward of 1500 and its location name.
			Assert.Equal("1500", Levelselection.Mee.Cashtext.text);
			Assert.Equal("Location 2", Levelselection.Mee.Locationtext2.text);
			// Play leads to the upgrade page, with the sniper panel at y 0 and the first loadout
			// box showing.
			game.Run("tap Play", "wait 4");
			Assert.Equal(0, Y("Sniperset"), 1);
			Assert.True(Currentupgradespage.Mee.Box1.activeSelf);
			NoExceptions(game);
		}
	}

	[Fact]
	public void SideButtonsOpenEachPanelAndStartmissionLoadsTheLevel()
	{
		using (var game = UpgradeScreen(() => PlayerPrefs.SetInt(Upgradepage.Levelsunlocked, 2)))
		{
			// Each side button raises its own panel (y -3, or 0 for melee and assault) and drops
			// the one shown before it to -10.
			game.Run("tap Sidearmor", "wait 1");
			Assert.Equal(-3, Y("Armorset"), 1);
			Assert.Equal(-10, Y("Sniperset"), 1);
			game.Run("tap Sideequipment", "wait 1");
			Assert.Equal(-3, Y("Equipmentset"), 1);
			Assert.Equal(-10, Y("Armorset"), 1);
			game.Run("tap Sidemelee", "wait 1");
			Assert.Equal(0, Y("Meleeset"), 1);
			game.Run("tap Sideassault", "wait 1");
			Assert.Equal(0, Y("Assaultset"), 1);
			Assert.Equal(-10, Y("Meleeset"), 1);
			game.Run("tap Sidekits", "wait 1");
			// The kits button moves the current-upgrades set down to local y -7.83 instead of
			// raising a panel.
			Assert.Equal(-7.83f, TestGame.Find("Currentupgradeset").transform.localPosition.y, 1);
			game.Run("tap Sideloadout", "wait 3");
			Assert.Equal("Hide", Currentupgradespage.Mee.showupgradebuttons);
			Assert.True(Currentupgradespage.Mee.Upgradecharacter.activeSelf);

			// With two levels unlocked, the mission started from the upgrade page is LEVEL2.
			game.Run("tap Startmissionbutton", "wait 1");
			Assert.Equal("Loading", Application.loadedLevelName);
			game.Run("wait 3");
			Assert.Equal("LEVEL2", Application.loadedLevelName);
		}
	}

	[Fact]
	public void KitsArmourEquipmentMeleeGunsAndUpgradesAreBoughtForCash()
	{
		using (var game = UpgradeScreen(() => PlayerPrefs.SetInt(Upgradepage.Earnedcash, 20000)))
		{
			// Knife pack 2, bomb pack 1 and medikit pack 3 cost 180, 150 and 300. The medikits go
			// from the starting 3 to 6.
			game.Run("tap Knifebutton", "tap Buyknife2", "tap Knifeclose", "tap Granadebutton", "tap Buybomb1", "tap Bombclose",
				"tap Medikitbutton", "tap Buymedikit3", "tap Medikitclose");
			Assert.Equal(5, PlayerPrefs.GetInt(Upgradepage.Knifesavailable));
			Assert.Equal(4, PlayerPrefs.GetInt(Upgradepage.Bombsavailable));
			Assert.Equal(6, PlayerPrefs.GetInt(Upgradepage.Medikitavailable));
			Assert.Equal(20000 - 180 - 150 - 300, PlayerPrefs.GetInt(Upgradepage.Earnedcash));
			Assert.Equal("6", Currentupgradespage.Mee.Availablemedikits.text);

			// Cash is reset so each later price can be read off 20000.
			PlayerPrefs.SetInt(Upgradepage.Earnedcash, 20000);
			// A single buy costs 2000. The second Armorbuy tap charges nothing more, and the
			// second armour ("010000") gives 20 armour health.
			game.Run("tap Sidearmor", "wait 1", "tap ArmorNextBtn", "tap Armorbuy", "wait 1", "tap Armorbuy");
			Assert.Equal("010000", PlayerPrefs.GetString(Upgradepage.Armorunlocked));
			Assert.Equal(18000, PlayerPrefs.GetInt(Upgradepage.Earnedcash));
			Assert.Equal("18000", Upgradepage.Mee.Totalcash.text);
			Assert.Equal(20, Player.Availablearmorhealth);
			Assert.True(TestGame.Find("Armouritems2").activeSelf);

			// The equipment bundle costs 1500 and also unlocks the second sniper.
			game.Run("tap Sideequipment", "wait 1", "tap Equipmentbuy");
			Assert.Equal("100000", PlayerPrefs.GetString(Upgradepage.Equipmentunlocked));
			Assert.Equal("110000", PlayerPrefs.GetString(Upgradepage.Snippergunsunlocked));
			Assert.Equal(16500, PlayerPrefs.GetInt(Upgradepage.Earnedcash));

			// The second melee weapon costs 1000 and sets the selected count to 3. Tapping it
			// again changes neither cash nor selection.
			game.Run("tap Sidemelee", "wait 1", "tap Melebuybtn2");
			Assert.Equal("010000", PlayerPrefs.GetString(Upgradepage.Meleeunlocked));
			Assert.Equal(15500, PlayerPrefs.GetInt(Upgradepage.Earnedcash));
			Assert.Equal(3, Meleepage.Meleecountselected);
			game.Run("tap Melebuybtn2");
			Assert.Equal(3, Meleepage.Meleecountselected);
			Assert.True(TestGame.Find("Meleeitems2").activeSelf);

			// The first slot tap buys assault gun 2 for 4000 and the second only selects it.
			// Magazine, scope and silencer then cost 500, 800 and 1000, each saved at index 1 for
			// gun 2.
			game.Run("tap Sideassault", "wait 1", "tap Assaultslot2", "tap Assaultslot2", "tap Assaultmagazines", "tap Assaultscopes", "tap Assaultsilencers");
			Assert.Equal("110000", PlayerPrefs.GetString(Upgradepage.Assaultgunsunlocked));
			Assert.Equal(2, Upgradepage.Selectedassaultgun);
			Assert.Equal("010000", PlayerPrefs.GetString(Upgradepage.Assalutgunammo));
			Assert.Equal("010000", PlayerPrefs.GetString(Upgradepage.Assalutgunscope));
			Assert.Equal("010000", PlayerPrefs.GetString(Upgradepage.Assalutgunsilent));
			Assert.True(Upgradepage.Mee.Assaultsilencer.activeSelf);
			Assert.Equal(15500 - 4000 - 500 - 800 - 1000, PlayerPrefs.GetInt(Upgradepage.Earnedcash));
			Assert.Equal("" + (15500 - 4000 - 500 - 800 - 1000), Upgradepage.Mee.Totalcash.text);

			// In a mission the kits are bought on the same buttons.
			game.Run("load LEVEL1", "wait 7", "tap Okbtn", "tap Buymedikit1", "tap Medikitclose", "wait 1");
			// The equipment bundle gave one medikit: 6 + 1, and 1 bought.
			Assert.Equal(8, PlayerPrefs.GetInt(Upgradepage.Medikitavailable));
			// The mission HUD shows the same medikit count as the save.
			Assert.Equal("8", UIcontrol.Mee.Availablemedikit.text);
			// 20000 - 2000 - 1500 - 1000 - 6300 leaves 9200. A single medikit bought in the
			// mission costs 120.
			Assert.Equal(9200 - 120, PlayerPrefs.GetInt(Upgradepage.Earnedcash));
			NoExceptions(game);
		}
	}

	// Each page's buy rule: exactly the price buys, one less buys nothing and offers coins instead.
	[Fact]
	public void EveryPurchaseNeedsTheWholePriceAndNoMore()
	{
		// Each entry is the side button that opens the panel, then the buy button on it. The
		// entries line up by index with the prices below.
		string[][] buys =
		{
			new[] { "Sideassault", "Assaultslot2" }, new[] { "Sidearmor", "Armorbuy" }, new[] { "Sideequipment", "Equipmentbuy" },
			new[] { "Sidemelee", "Melebuybtn1" }, new[] { "Sidesniper", "Sniperscopes" }, new[] { "Sidesniper", "Snipermagazines" },
			new[] { "Sidesniper", "Snipersilencers" }, new[] { "Knifebutton", "Buyknife3" },
		};
		// prices[i] is the cost of the buy in buys[i].
		int[] prices = { 4000, 1000, 1500, 500, 800, 500, 1000, 250 };
		for (int i = 0; i < buys.Length; i++)
			foreach (int less in new[] { 1, 0 })
			{
				// Each buy is tried with exactly the price and with one less.
				int cash = prices[i] - less;
				using (var game = UpgradeScreen(() => PlayerPrefs.SetInt(Upgradepage.Earnedcash, cash)))
				{
					game.Run("tap " + buys[i][0], "wait 1", "tap " + buys[i][1]);
					// An exact price spends the cash down to 0. One short spends nothing and
					// instead logs the offer of the largest coin pack.
					Assert.Equal(less == 0 ? 0 : cash, PlayerPrefs.GetInt(Upgradepage.Earnedcash));
					Assert.Equal(less == 1, game.Log.Contains("ShowHighestcoinpack"));
					NoExceptions(game);
				}
			}
	}

	// The last scope level buys its own scope and power; a power fraction reads as its percentage.
	[Fact]
	public void TheLastScopeLevelGivesItsOwnStats()
	{
		// 4800 is the whole cost of the three scope taps, so the cash ends at 0.
		using (var game = UpgradeScreen(() => PlayerPrefs.SetInt(Upgradepage.Earnedcash, 4800)))
		{
			// Power of the last level is set to 0.8 before buying, and it must come out as 80.
			Upgradepage.Mee.Snipersetup.Power[3] = 0.8f;
			game.Run("tap Sidesniper", "wait 1", "tap Sniperscopes", "tap Sniperscopes", "tap Sniperscopes");
			Assert.Equal(0, PlayerPrefs.GetInt(Upgradepage.Earnedcash));
			Assert.Equal(5, Sniper.Scopevalue);
			Assert.Equal(80, Sniper.Powervalue);
			NoExceptions(game);
		}
	}

	[Fact]
	public void LivesComeBackOnePer900SecondsUpToTen()
	{
		// Each case gives lives, seconds away, expected lives and how far the saved clock must
		// move (0 means not checked). For example, 2000 s gives two periods, so 5 becomes 7 and
		// the clock moves 1800 s, leaving 200 s toward the next life. 880 s is under one period.
		// 100000 s stops at 10, and 10 lives stay 10.
		foreach (var (lives, away, back, clockMoved) in new[] { (5, 2000, 7, 1800), (3, 880, 3, 0), (4, 100000, 10, 0), (10, 5000, 10, 0) })
		{
			// The clock is cut to whole seconds through ToString, so it compares equal to the
			// string read back from PlayerPrefs.
			DateTime clock = DateTime.Parse(DateTime.Now.AddSeconds(-away).ToString());
			using (new TestGame(() =>
			{
				PlayerPrefs.SetInt("GameLifes", lives);
				PlayerPrefs.SetString("CounterTime", clock.ToString());
			}))
			{
				Assert.Equal(back, PlayerPrefs.GetInt("GameLifes"));
				if (clockMoved > 0)
					Assert.Equal(clock.AddSeconds(clockMoved).ToString(), PlayerPrefs.GetString("CounterTime"));
			}
		}
		// Back from a pause in the background that spanned two periods: a life for each, and the clock on by two periods.
		DateTime running = DateTime.Parse(DateTime.Now.AddSeconds(-100).ToString());
		using (var game = new TestGame(() => { PlayerPrefs.SetInt("GameLifes", 5); PlayerPrefs.SetString("CounterTime", running.ToString()); }))
		{
			// The running counter is moved 2000 s back while the save still says 100 s. Two
			// periods then pay two lives, and the saved clock becomes running - 1900 + 1800, which
			// is running - 100.
			CountTimer.Instance.CounterTime = running.AddSeconds(-1900);
			game.Run("wait 1");
			Assert.Equal(7, PlayerPrefs.GetInt("GameLifes"));
			Assert.Equal(running.AddSeconds(-100).ToString(), PlayerPrefs.GetString("CounterTime"));
		}
		// Spending from full restarts the clock; spending again leaves it running.
		using (var game = new TestGame())
		{
			// "x" and "y" are markers that show whether DecreaseLive rewrote the saved clock.
			PlayerPrefs.SetString("CounterTime", "x");
			CountTimer.Instance.DecreaseLive();
			string started = PlayerPrefs.GetString("CounterTime");
			Assert.NotEqual("x", started);
			PlayerPrefs.SetString("CounterTime", "y");
			CountTimer.Instance.DecreaseLive();
			Assert.Equal("y", PlayerPrefs.GetString("CounterTime"));
			// Two spends from full lives leave 8.
			Assert.Equal(8, PlayerPrefs.GetInt("GameLifes"));
		}
	}

	[Fact]
	public void DailyBonusNeedsAFullDayAndEndsAfterEightDays()
	{
		using (var game = new TestGame(Played))
		{
			// Just after setup no bonus is due.
			Assert.Equal(0, DailyBonus.AddDailyCoins());
			// 23 h 59 min is short of a day and pays nothing. 24 h 1 min pays 500 and moves to day
			// 2.
			PlayerPrefs.SetString("DailyCoins", DateTime.Now.AddHours(-23).AddMinutes(-59).ToString());
			Assert.Equal(0, DailyBonus.CheckDailyCoins());
			PlayerPrefs.SetString("DailyCoins", DateTime.Now.AddHours(-24).AddMinutes(-1).ToString());
			Assert.Equal(500, DailyBonus.AddDailyCoins());
			Assert.Equal(2, DailyBonus.GetCurrentDay());
			// From day 7 the eighth payment is made. Five days later nothing more is paid and the
			// day stays at 8.
			PlayerPrefs.SetString("DailyCoins", DateTime.Now.AddDays(-5).ToString());
			PlayerPrefs.SetInt("DayKey", 7);
			Assert.Equal(500, DailyBonus.AddDailyCoins());
			PlayerPrefs.SetString("DailyCoins", DateTime.Now.AddDays(-5).ToString());
			Assert.Equal(0, DailyBonus.AddDailyCoins());
			Assert.Equal(8, DailyBonus.GetCurrentDay());
			// Then the menu opens with no popup, all eight days ticked and none marked as the next.
			game.Relaunch().Run("wait 5");
			Assert.False(DailyBonus_BM.Instance.gameObject.activeSelf);
			Assert.All(DailyBonus_BM.Instance.objects, day => Assert.True(day.tick.gameObject.activeSelf && !day.dayTxt.gameObject.activeSelf));
			NoExceptions(game);
		}
	}
}
