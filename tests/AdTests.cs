// Ads, rewarded videos and purchases, from the start through the SDK stand-in.
// Menu buttons are tapped before the menu's get-gun icon shows (6.5 s in), so no tap lands in the icon by chance.
using System;
using System.Globalization;
using UnityEngine;
using Xunit;
using static TestGame;

public class AdTests
{
	static TestGame Menu(Action more = null) => new TestGame(() => { Played(); more?.Invoke(); });

	static int Cash => PlayerPrefs.GetInt(Upgradepage.Earnedcash);

	// A touch near the middle of the SDK's video icon, between the grid points where the host puts scene objects.
	static string TapIcon()
	{
		Assert.True(PhoneSdk.IconRect.HasValue, "no video icon shown");
		Rect r = PhoneSdk.IconRect.Value;
		int x = (int)(r.x + r.width / 2) / 16 * 16 + 8, y = (int)(r.y + r.height / 2) / 16 * 16;
		return string.Format(CultureInfo.InvariantCulture, "tapat {0} {1}", x, y);
	}

	static TestGame Watch(TestGame game, int videos)
	{
		for (int i = 0; i < videos; i++)
			game.Run(TapIcon(), "wait 0.5");
		return game;
	}

	// The result screen of a won level 3 (as UIcontrol leaves its statics), its statistics page shown.
	static TestGame Won(TestGame game)
	{
		Levelselection.Selectedlevel = 3;
		Checklevelstatus.Showgroup = "Levelcomplete";
		return game.Run("load Levelcomplete", "wait 3", "tap Levelcontinue", "wait 4");
	}

	// The result screen of a lost level 3: no reward video icon over its buttons.
	static TestGame Lost(TestGame game)
	{
		Levelselection.Selectedlevel = 3;
		Checklevelstatus.Showgroup = "Levelfail";
		return game.Run("load Levelcomplete", "wait 3");
	}

	[Fact]
	public void StorePackCallsPayAndUnpaidGrantsNothing()
	{
		using (var game = Menu(() => PlayerPrefs.SetInt(Upgradepage.Earnedcash, 1000)))
		{
			game.Run("wait 2", "tap Store", "wait 1", "tap Storebuy1", "wait 1");
			Assert.True(Storepage.Mee.Isshowing);
			Assert.Contains("[SDK] doCharge 3 com.calvivia.unfinishedmission.packet", game.Log);
			Assert.Equal(1000, Cash);
			Assert.False(PlayerPrefs.HasKey("NoAds"));
		}
		// The in-app alert of the third upgrade-page visit: its pack asks for that coin pack, and it closes.
		using (var game = Menu(() => { PlayerPrefs.SetInt(Upgradepage.Earnedcash, 1000); InappAlert.upgradeVisits = 2; }))
		{
			game.Run("wait 2", "tap Inventory", "wait 3");
			int pack = Array.FindIndex(InappAlert.Instance.packs, p => p.activeSelf);
			game.Run("tap Pack" + (pack + 1), "wait 1", "tap IappAlertclose", "wait 1");
			Assert.Contains("[SDK] doCharge " + (pack + 3) + " ", game.Log);
			Assert.Equal(1000, Cash);
			Assert.False(InappAlert.Instance.gameObject.activeSelf);
		}
	}

	[Fact]
	public void MenuVideoButtonAddsALife()
	{
		using (var game = Menu(() => PlayerPrefs.SetInt("GameLifes", 5)))
		{
			game.Run("wait 2", "tap VideoBtn", "wait 1");
			Assert.Contains("[SDK] showVideo 19", game.Log);
			Assert.Equal(6, PlayerPrefs.GetInt("GameLifes"));
		}
	}

	[Fact]
	public void LevelMapPopupPaysCashThenItemsAfterItsFreeze()
	{
		using (var game = Menu())
		{
			game.Run("wait 2", "tap Contract", "wait 2");
			Assert.Contains("[SDK] showVideoIcon Cashs5000Pop_Icon", game.Log);
			Watch(game, 1);
			Assert.Contains("[SDK] showVideo 17", game.Log);
			Assert.Equal(5000, Cash);
			Assert.Null(PhoneSdk.IconRect);

			// Within the 180 s freeze the map offers nothing; after it, the items pop-up.
			game.Run("tap Backbtn", "wait 3", "tap Contract", "wait 2");
			Assert.DoesNotContain("ItemsPop_Icon", game.Log);
			game.Run("wait 181", "tap Backbtn", "wait 3", "tap Contract", "wait 2");
			Assert.Contains("[SDK] showVideoIcon ItemsPop_Icon", game.Log);
			Watch(game, 1);
			Assert.Equal(5, PlayerPrefs.GetInt(Upgradepage.Knifesavailable));
			Assert.Equal(5, PlayerPrefs.GetInt(Upgradepage.Bombsavailable));
			Assert.Equal(5, PlayerPrefs.GetInt(Upgradepage.Medikitavailable));
			Assert.Equal(5000, Cash);
		}
	}

	// A mission offers the video of a kit the player has none of, else of 2000 cash.
	[Fact]
	public void AMissionOffersAMissingKitElseCash()
	{
		string[] kits = { Upgradepage.Knifesavailable, Upgradepage.Bombsavailable, Upgradepage.Medikitavailable };
		using (var game = Menu(() => { foreach (string kit in kits) PlayerPrefs.SetInt(kit, 0); }))
		{
			game.Run("wait 2");
			string[] icons = { "knifePop_Icon", "bombPop_Icon", "medikitPop_Icon", "Cashs2000Pop_Icon" };
			for (int i = 0; i < icons.Length; i++)
			{
				int shown = game.Log.Length;
				Watch(game.Run("load LEVEL1", "wait 1"), 1);
				Assert.Contains("[SDK] showVideoIcon " + icons[i], game.Log.Substring(shown));
				if (i < 3)
					Assert.Equal(1, PlayerPrefs.GetInt(kits[i]));
			}
			Assert.Equal(2000, Cash);
			Assert.Equal("1", UIcontrol.Mee.Availablemedikit.text);
		}
	}

	[Fact]
	public void FullScreenAdsOnMenuPauseAndResult()
	{
		using (var game = Menu())
		{
			game.Run("wait 2");
			Assert.Contains("[SDK] showFullAd 10", game.Log);

			// Pause asks for "11" 3 s later; a resume before then cancels it.
			game.Run("load LEVEL1", "wait 7", "tap Okbtn", "tap Pausebutton", "wait 4", "tap Resume");
			Assert.Contains("[SDK] showFullAd 11", game.Log);
			int ads = game.Log.Split("[SDK] showFullAd 11").Length;
			game.Run("tap Pausebutton", "wait 1", "tap Resume", "wait 4");
			Assert.Equal(ads, game.Log.Split("[SDK] showFullAd 11").Length);

			Won(game);
			Assert.Contains("[SDK] showFullAd 12", game.Log);
		}
	}

	// ---- rules ----

	[Fact]
	public void PaidPurchasesGrantEachProductOnce()
	{
		using (var game = Menu(() => { PlayerPrefs.SetInt(Upgradepage.Earnedcash, 1000); PlayerPrefs.SetInt("GameLifes", 3); }))
		{
			PhoneSdk.AnswerPaid = true;
			game.Run("wait 2", "tap Store", "wait 1", "tap Storebuy1", "wait 0.5");
			int pack = AdManager.instance.Packcash[0];
			Assert.Equal(1000 + pack, Cash);
			Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));

			game.Run("tap Storebuy7", "wait 0.5");
			Assert.True(PlayerPrefs.HasKey(CountTimer.PURCHASE_UNLIMITEDLIVES));
			Assert.Equal(CountTimer.MAX_NO_OF_LIVES, PlayerPrefs.GetInt("GameLifes"));

			Lost(game);
			game.Run("tap Unlockalllevls", "wait 0.5");
			Assert.Equal("true", PlayerPrefs.GetString(Upgradepage.Puchasealllevels));
			Assert.Equal(25, PlayerPrefs.GetInt(Upgradepage.Levelsunlocked));
			game.Run("tap Unlockallguns", "wait 0.5");
			Assert.Equal("true", PlayerPrefs.GetString(Upgradepage.Puchaseallguns));
			Assert.Equal("111111", PlayerPrefs.GetString(Upgradepage.Snippergunsunlocked));
			Assert.Equal("111111", PlayerPrefs.GetString(Upgradepage.Assaultgunsunlocked));

			// Four purchases, each granted once: the coin pack was not paid again by the later ones.
			Assert.Equal(1000 + pack, Cash);
			Assert.Equal(5, game.Log.Split("[SDK] doCharge").Length);
		}
	}

	[Fact]
	public void LevelRewardVideoPaysDoubleOrQuintuple()
	{
		using (var game = Won(Menu().Run("wait 2")))
		{
			int reward = AdVedioCallBack.Instance.levelReward;
			Assert.True(reward > 0);
			bool doubled = false, quintupled = false;
			for (int i = 0; i < 40 && !(doubled && quintupled); i++)
			{
				if (i > 0)
					Adunion4Unity.Instance.ShowVideoIcon(Adunion4Unity.IconType.timesRewardPop_Icon);
				bool quintuple = game.Log.LastIndexOf("showVideoIcon quintuplePop_Icon") > game.Log.LastIndexOf("showVideoIcon doubleReward_Icon");
				int cash = Cash, shown = game.Log.Length;
				Watch(game, 1);
				// The level has paid its reward once: the video adds the rest of 2x or 5x, and the shown cash follows.
				Assert.Equal(cash + (quintuple ? 4 : 1) * reward, Cash);
				Assert.Contains("Cash x" + (quintuple ? 5 : 2) * reward + ".", game.Log.Substring(shown));
				Assert.Equal("" + Cash, TestGame.Find("Cashtext").GetComponent<TextMesh>().text);
				doubled |= !quintuple;
				quintupled |= quintuple;
			}
			Assert.True(doubled && quintupled);
		}
	}

	// The menu's get-gun icon: 2 videos give the first sniper, 3 more the second assault gun, 5 more the third sniper.
	[Fact]
	public void GetGunVideosUnlockAfterTwoThreeAndFive()
	{
		using (var game = Menu())
		{
			game.Run("wait 7");
			Assert.Contains("[SDK] showVideoIcon RexterGK0", game.Log);
			Watch(game, 1);
			Assert.Equal("100000", PlayerPrefs.GetString(Upgradepage.Snippergunsunlocked));
			Watch(game, 2);
			Assert.Equal("110000", PlayerPrefs.GetString(Upgradepage.Snippergunsunlocked));
			Assert.Equal(1, PlayerPrefs.GetInt("CurState"));
			Assert.Equal(1, PlayerPrefs.GetInt("GaugeDestyarevsk"));
			Watch(game, 1);
			Assert.Equal("100000", PlayerPrefs.GetString(Upgradepage.Assaultgunsunlocked));
			Watch(game, 1);
			Assert.Equal("101000", PlayerPrefs.GetString(Upgradepage.Assaultgunsunlocked));
			Watch(game, 4);
			Assert.Equal("110000", PlayerPrefs.GetString(Upgradepage.Snippergunsunlocked));
			Watch(game, 1);
			Assert.Equal("111000", PlayerPrefs.GetString(Upgradepage.Snippergunsunlocked));
			// All three guns are given: no icon is offered any more.
			Assert.Equal(3, PlayerPrefs.GetInt("CurState"));
			Assert.Null(PhoneSdk.IconRect);
		}
	}

	[Fact]
	public void NoAdsStopsFullScreenAdsButNotVideos()
	{
		using (var game = Menu(() => { PlayerPrefs.SetInt("NoAds", 1); PlayerPrefs.SetInt("GameLifes", 5); }))
		{
			game.Run("wait 2", "tap VideoBtn", "wait 1");
			Won(game);
			Assert.DoesNotContain("[SDK] showFullAd", game.Log);
			Assert.Contains("[SDK] showVideo 19", game.Log);
			Assert.Equal(7, PlayerPrefs.GetInt("GameLifes"));
		}
	}
}
