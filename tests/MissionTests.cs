// The missions played as a player plays them, then the rules they rest on.
using System;
using System.Globalization;
using UnityEngine;
using Xunit;
using static TestGame;

public class MissionTests
{
	// The menu awake (it starts the SDK bridge), then the level opened, the opening camera and text over, Okbtn tapped.
	static TestGame Mission(string level = "LEVEL1", Action more = null)
	{
		return new TestGame(() => { Played(); more?.Invoke(); }).Run("wait 1", "load " + level, "wait 7", "tap Okbtn");
	}

	static MoveAI Enemy(string name) => TestGame.Find(name).GetComponent<MoveAI>();

	[Fact]
	public void AMissionRunsFromItsLevelDataToCompletion()
	{
		using (var game = new TestGame(Played))
		{
			// Level map, upgrade page, Startmission, Loading.
			game.Run("wait 1", "tap Contract", "wait 2.5", "tap Level1", "wait 1", "tap Play", "wait 4", "tap Startmissionbutton");
			Until(() => Application.loadedLevelName == "LEVEL1", 5);
			game.Run("wait 1");
			GameObject cam = TestGame.Find("Maincamera");
			Vector3 start = cam.transform.position;
			game.Run("wait 1");
			Assert.NotEqual(start, cam.transform.position);
			Assert.False(cam.GetComponent<Camfollow>().enabled);
			game.Run("wait 5");
			Assert.True(cam.GetComponent<Camfollow>().enabled);
			Assert.Equal("Kill 2 enemies before the time runs out.", TestGame.Find("Text").GetComponent<TextMesh>().text);
			Assert.Equal(0f, Time.timeScale);
			game.Run("tap Okbtn");
			Assert.Equal(1f, Time.timeScale);
			Assert.False(TestGame.Find("Initialtext").activeSelf);
			Assert.Equal(2, Leveltarget.Mee.Noofenemiestokill);

			string clock = UIcontrol.Mee.Timertext.text;
			game.Run("wait 2");
			Assert.NotEqual(clock, UIcontrol.Mee.Timertext.text);
			Assert.True(Enemy("Enemy(Clone)A").Reachtarget);

			// The upgrade page's gun: power 45 against health 50, two shots an enemy, once aimed at him.
			game.Run("tap Zoom", "wait 1.5").Aim(Body("Enemy(Clone)A")).Run("tap Fire");
			Assert.Equal(0, Leveltarget.Mee.Enemieskilled);
			game.Run("tap Fire", "wait 1");
			Assert.Equal(1, Leveltarget.Mee.Enemieskilled);
			Assert.Equal("/ 1", UIcontrol.Mee.Noofenemieskilled.text);
			Assert.Equal("4", UIcontrol.Mee.Noofbullets.text);
			MoveAI wave = Enemy("Enemy(Clone)1");
			Vector3 spawned = wave.transform.position;
			game.Run("wait 0.5");
			Assert.NotEqual(spawned, wave.transform.position);

			// The next one walks to the other side: a drag onto him, and he falls too.
			game.Run("wait 4").Aim(Body("Enemy(Clone)1")).Run("tap Fire", "tap Fire", "wait 1");
			Assert.False(Player.Mee.Isrunning);
			Assert.True(MoveAI.Islevelcomplete);
			Assert.Equal("Levelcomplete", Checklevelstatus.Showgroup);
			Assert.Equal(2, PlayerPrefs.GetInt(Upgradepage.Totalkills));
			game.Run("wait 4");
			Assert.Equal("Levelcomplete", Application.loadedLevelName);
			NoExceptions(game);
		}
	}

	[Fact]
	public void EnemyFireKillsThePlayerAndTheLevelFails()
	{
		using (var game = Mission())
		{
			// A loud kill lets the enemies know; up from cover the player is hit until he dies.
			game.Run("tap Zoom", "wait 1.5", "tap Fire", "wait 10");
			Assert.True(MoveAI.Isattacking);
			Assert.True(Player.Mee.Health < 100);
			Assert.True(UIcontrol.Mee.Playerhealth.transform.localScale.x < 1);
			game.Run("wait 60");
			Assert.True(Player.Mee.Isplayerdead);
			Assert.Equal("Levelfail", Checklevelstatus.Showgroup);
			// Dead, the controls take no more taps.
			game.Run("tap Pausebutton");
			Assert.False(UIcontrol.Mee.Pausesetup.activeSelf);
			game.Run("wait 3");
			Assert.Equal("Levelcomplete", Application.loadedLevelName);
		}
	}

	[Fact]
	public void MedikitHealsAndKnifeAndGrenadeKillWhatTheyAreThrownAt()
	{
		using (var game = Mission("LEVEL6", () => Levelselection.Selectedlevel = 6))
		{
			// A loud kill: the enemies fire, and hit the player up from cover.
			game.Run("tap Zoom", "wait 1.5").Aim(Body("Enemy(Clone)A")).Run("tap Fire", "wait 4");
			Assert.True(Player.Mee.Health < 100);
			game.Run("tap Medikit");
			Assert.Equal(100, Player.Mee.Health);
			Assert.Equal(2, PlayerPrefs.GetInt(Upgradepage.Medikitavailable));
			game.Run("tap Medikit");
			Assert.Equal(2, PlayerPrefs.GetInt(Upgradepage.Medikitavailable));

			MoveAI wave = Enemy("Enemy(Clone)1");
			game.Run("tap Dock", "wait 1", "tap Checkknifes");
			Assert.True(Player.Mee.Knifeobj.activeSelf);
			Assert.True(wave.transform.FindChild("Knifeicon").gameObject.activeSelf);
			Session.Tap(Session.ScreenPoint(wave.transform.FindChild("Knifeicon").gameObject));
			game.Run("wait 3");
			Assert.True(wave.Stopnow);
			Assert.Equal(2, Leveltarget.Mee.Enemieskilled);
			Assert.Equal(2, PlayerPrefs.GetInt(Upgradepage.Knifesavailable));

			wave = Enemy("Enemy(Clone)2");
			game.Run("wait 4", "tap Checkbombs");
			Assert.True(Player.Mee.Bombobj.activeSelf);
			Session.Tap(Session.ScreenPoint(wave.transform.FindChild("Bombicon").gameObject));
			game.Run("wait 3");
			Assert.True(wave.Stopnow);
			Assert.Equal(2, PlayerPrefs.GetInt(Upgradepage.Bombsavailable));
			Assert.Equal(1, PlayerPrefs.GetInt(Upgradepage.Totalbombkills));
			Assert.True(MoveAI.Islevelcomplete);
			NoExceptions(game);
		}
	}

	[Fact]
	public void MeleeHitInTheYellowZoneKillsSilentlyWithABonus()
	{
		using (var game = Mission())
		{
			GameObject opponent = TestGame.Find("Opponent(Clone)B");
			Assert.Equal(opponent, Opponentmelee.Meleeopponent);
			Assert.True(UIcontrol.Mee.Meleesetup.activeSelf);
			Meleeclick dial = UIcontrol.Mee.Rotateparent.GetComponent<Meleeclick>();
			Until(() => dial.Hitcount == 1, 3);
			game.Run("tap Melee", "key RightControl");
			Assert.True(dial.Ismeleenow);
			Assert.Equal(100, UIcontrol.Extrabonus);
			Assert.Equal(1, PlayerPrefs.GetInt(Upgradepage.Totalsilentkills));
			game.Run("wait 3");
			Assert.True(opponent.GetComponent<MoveAI>().Stopnow);
			Assert.True(opponent.GetComponent<DisableplayerAI>().Isdestroyed);
			Assert.Equal(1, Leveltarget.Mee.Enemieskilled);
			Assert.False(MoveAI.Isattacking);
			NoExceptions(game);
		}
	}

	// A buy panel closed as the player dies is closed once: nothing keeps closing it again.
	[Fact]
	public void ABuyPanelClosedAsThePlayerDiesIsClosedOnce()
	{
		using (var game = Mission())
		{
			Player.Mee.Dieanim();
			game.Run("tap Medikitclose", "wait 1");
			Buyclick.Mee.Knifesset.transform.position = Vector3.zero;
			game.Run("wait 0.6");
			Assert.Equal(0, Buyclick.Mee.Knifesset.transform.position.y);
			NoExceptions(game);
		}
	}

	[Fact]
	public void PauseResumeSoundAndHome()
	{
		using (var game = Mission())
		{
			game.Run("tap Pausebutton", "wait 4");
			Assert.True(UIcontrol.Mee.Pausesetup.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			Assert.Contains("[SDK] showFullAd 11", game.Log);
			game.Run("tap Resume");
			Assert.False(UIcontrol.Mee.Pausesetup.activeSelf);
			Assert.Equal(1f, Time.timeScale);

			// Sound flips the mute of every audio source and saves it (Issoundmute 0 = muted).
			bool muted = Pausescreen.Ismute;
			game.Run("tap Pausebutton", "tap Sound");
			Assert.Equal(!muted, Pausescreen.Ismute);
			Assert.Equal(!muted, UIcontrol.Mee.GetComponent<AudioSource>().mute);
			Assert.Equal(muted ? 1 : 0, PlayerPrefs.GetInt(Upgradepage.Issoundmute));
			game.Run("tap Sound");
			Assert.Equal(muted, Pausescreen.Ismute);
			Assert.Equal(muted ? 0 : 1, PlayerPrefs.GetInt(Upgradepage.Issoundmute));

			game.Run("tap Home", "wait 1");
			Assert.Equal("Loading", Application.loadedLevelName);
			game.Run("wait 3");
			Assert.Equal("Menu", Application.loadedLevelName);
		}
	}

	[Fact]
	public void AShotStopsTheVanAndTheZoneWhereItStopsDecides()
	{
		// Never stopped, the van drives on to Vanreached: the level fails.
		using (var game = Mission(Scenes.VanLevel))
		{
			Transform van = TestGame.Find("Van").transform;
			Assert.Equal(-20.125f, van.position.x, 2);
			Until(() => Checklevelstatus.Showgroup != "Level", 15);
			Assert.Equal("Levelfail", Checklevelstatus.Showgroup);
		}
		// Shot while it crosses Vansafe the level is cleared; shot in Vanstay, too late, it fails.
		foreach (var (zone, result) in new[] { ("Vansafe", "Levelcomplete"), ("Vanstay", "Levelfail") })
			using (var game = Mission(Scenes.VanLevel))
			{
				Transform van = TestGame.Find("Van").transform;
				Vector3 spot = TestGame.Find(zone).transform.position;
				game.Run("tap Zoom", "wait 1.5").Aim(spot);
				Until(() => van.position.x > spot.x - 0.5f, 10);
				game.Run("tap Fire");
				Assert.True(Player.Mee.Followbulletsetup.activeSelf);
				Until(() => Checklevelstatus.Showgroup != "Level", 3);
				Assert.Equal(result, Checklevelstatus.Showgroup);
				Assert.False(Player.Mee.Followbulletsetup.activeSelf);
				Assert.Equal(spot.x, van.position.x, 0);
			}
	}

	[Fact]
	public void ShotsDamageByThePowerOrKillOnTheHeadAndThePlayerInCoverIsNotHit()
	{
		using (var game = Mission())
		{
			MoveAI enemy = Enemy("Enemy(Clone)A");
			Sniper.Powervalue = 10;
			float health = enemy.Health;
			// He stands off the line the player first looks along: a shot misses until the player aims.
			game.Run("tap Zoom", "wait 1.5", "tap Fire");
			Assert.Equal(health, enemy.Health);
			game.Aim(Body("Enemy(Clone)A")).Run("tap Fire");
			Assert.Equal(health - 10, enemy.Health);
			Assert.False(enemy.Stopnow);
			Assert.Equal(0, Checklevelstatus.Noofheadshots);

			game.Aim(enemy.transform.FindChild("Head").position).Run("tap Fire", "wait 0.2");
			Assert.True(enemy.Stopnow);
			Assert.Equal(1, Checklevelstatus.Noofheadshots);
			Assert.Equal(1, PlayerPrefs.GetInt(Upgradepage.Totalheadshots));
			Assert.Equal(100, UIcontrol.Extrabonus);

			// The enemies know of the player now, but in cover he is not hit; a tap on a cover point runs him there.
			game.Run("tap Dock", "wait 1");
			Assert.False(Player.Mee.Fpssetup.activeSelf);
			float left = Player.Mee.Health;
			game.Run("wait 6");
			Assert.True(MoveAI.Isattacking);
			Assert.Equal(left, Player.Mee.Health);
			// A drag that ends on a cover point is no tap on it.
			Vector2 cover = Session.ScreenPoint(TestGame.Find("Coverright"));
			game.Run(string.Format(CultureInfo.InvariantCulture, "drag 640 600 {0} {1}", cover.x, cover.y));
			Assert.False(Player.Mee.Isrunning);
			game.Run("tap Coverright");
			Assert.True(Player.Mee.Isrunning);
			game.Run("wait 2");
			Assert.False(Player.Mee.Isrunning);
			Assert.True(Vector3.Distance(new Vector3(4.125f, 0.125f, 5), Player.Mee.transform.position) < 0.1f);
			// From there the next cover point, further on, is in view: a tap on it runs him on.
			game.Run("tap Coverleft", "wait 3");
			Assert.True(Vector3.Distance(new Vector3(-3.875f, 0.125f, 13), Player.Mee.transform.position) < 0.1f);
			NoExceptions(game);
		}
	}

	[Fact]
	public void TheMagazineEmptiesAndReloadsAndEachGunKeepsItsOwn()
	{
		using (var game = Mission())
		{
			game.Run("tap Zoom", "wait 1.5");
			for (int i = 0; i < 5; i++)
				game.Run("tap Fire");
			Assert.Equal("0", UIcontrol.Mee.Noofbullets.text);
			Assert.True(UIcontrol.Mee.Isreloading);
			game.Run("tap Fire");
			Assert.Equal("0", UIcontrol.Mee.Noofbullets.text);
			game.Run("wait 2.5");
			Assert.Equal("5", UIcontrol.Mee.Noofbullets.text);
			Assert.False(UIcontrol.Mee.Isreloading);

			// Swap takes out the assault gun with its own magazine, and back.
			game.Run("tap Swap", "wait 1.5");
			Assert.Equal(UIcontrol.Mee.Secondaryweapon, Weaponmanager.Changedweaponnumber);
			Assert.True(TestGame.Find("Assault1").activeSelf);
			Assert.Equal("20", UIcontrol.Mee.Noofbullets.text);
			game.Run("tap Fire");
			Assert.Equal("19", UIcontrol.Mee.Noofbullets.text);
			game.Run("tap Swap", "wait 1.5");
			Assert.Equal("5", UIcontrol.Mee.Noofbullets.text);
			NoExceptions(game);
		}
	}

	[Fact]
	public void TheLevelFailsWhenItsTimeRunsOut()
	{
		using (var game = Mission("LEVEL1", () => Levelselection.Selectedlevel = 1))
		{
			game.Run("wait 170");
			Assert.False(Player.Mee.Istimeout);
			Assert.Equal("Level", Checklevelstatus.Showgroup);
			game.Run("wait 6");
			Assert.True(Leveltarget.Mee.Stoptimer);
			Assert.True(Player.Mee.Istimeout);
			Assert.Equal("Levelfail", Checklevelstatus.Showgroup);
		}
	}
}
