// Ads, rewarded videos and purchases (issue 4: jobs 4, 12, 13, 14), from the start through the SDK stand-in.
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class AdTests
{
	static readonly Action Played = () => PlayerPrefs.SetString(Premenu.Isshown, "true");

	static int Cash => PlayerPrefs.GetInt(Upgradepage.Earnedcash);

	// A touch in the middle of the SDK's video icon.
	static string TapIcon()
	{
		Assert.True(PhoneSdk.IconRect.HasValue, "no video icon shown");
		Rect r = PhoneSdk.IconRect.Value;
		return string.Format(CultureInfo.InvariantCulture, "tapat {0} {1}", r.x + r.width / 2, r.y + r.height / 2);
	}

	static TestGame Watch(TestGame game, int videos)
	{
		for (int i = 0; i < videos; i++)
			game.Run(TapIcon(), "wait 0.5");
		return game;
	}

	[Fact]
	public void StorePackCallsPayAndUnpaidGrantsNothing()
	{
		using (var game = new TestGame(() => { Played(); PlayerPrefs.SetInt(Upgradepage.Earnedcash, 1000); }))
		{
			game.Run("wait 8", "tap Store", "wait 1", "tap Storebuy1", "wait 1");
			Assert.True(Storepage.Mee.Isshowing);
			Assert.Contains("[SDK] doCharge 3 com.calvivia.unfinishedmission.packet", game.Log);
			Assert.Equal(1000, Cash);
			Assert.False(PlayerPrefs.HasKey("NoAds"));
		}
	}

	[Fact]
	public void MenuVideoButtonAddsALife()
	{
		using (var game = new TestGame(() => { Played(); PlayerPrefs.SetInt("GameLifes", 5); }))
		{
			game.Run("wait 8", "tap VideoBtn", "wait 1");
			Assert.Contains("[SDK] showVideo 19", game.Log);
			Assert.Equal(6, PlayerPrefs.GetInt("GameLifes"));
		}
	}

	[Fact]
	public void LevelMapPopupPaysCashThenItemsAndGetGunIconCounts()
	{
		using (var game = new TestGame(Played))
		{
			game.Run("wait 8");
			// The menu's get-gun icon: two videos give the first sniper, the third counts toward the next gun.
			Assert.Contains("[SDK] showVideoIcon RexterGK0", game.Log);
			Watch(game, 3);
			Assert.Equal('1', PlayerPrefs.GetString(Upgradepage.Snippergunsunlocked)[1]);
			Assert.Equal(1, PlayerPrefs.GetInt("CurState"));
			Assert.Equal(1, PlayerPrefs.GetInt("GaugeDestyarevsk"));

			// The level map's pop-up: 5000 cash the first time, the 3 items after the 180 s freeze.
			int cash = Cash;
			game.Run("tap Contract", "wait 2");
			Assert.Contains("[SDK] showVideoIcon Cashs5000Pop_Icon", game.Log);
			Watch(game, 1);
			Assert.Contains("[SDK] showVideo 17", game.Log);
			Assert.Equal(cash + 5000, Cash);
			Assert.Null(PhoneSdk.IconRect);

			game.Run("wait 181");
			AdManager.instance.RunActions(AdManager.PageType.LvlSelection, 1, 0);
			Assert.Contains("[SDK] showVideoIcon ItemsPop_Icon", game.Log);
			Watch(game, 1);
			Assert.Equal(5, PlayerPrefs.GetInt(Upgradepage.Knifesavailable));
			Assert.Equal(5, PlayerPrefs.GetInt(Upgradepage.Bombsavailable));
			Assert.Equal(5, PlayerPrefs.GetInt(Upgradepage.Medikitavailable));
		}
	}

	[Fact]
	public void CashPopupPaysItsReward()
	{
		using (var game = new TestGame(Played))
		{
			game.Run("wait 8");
			int cash = Cash;
			Adunion4Unity.Instance.ShowVideoIcon(Adunion4Unity.IconType.cashPop_Icon);
			Watch(game, 1);
			Assert.Contains("[SDK] showVideo 20", game.Log);
			Assert.Equal(cash + 2000, Cash);
		}
	}

	[Fact]
	public void MenuAsksForItsFullScreenAd()
	{
		using (var game = new TestGame(Played))
		{
			game.Run("wait 2");
			Assert.Contains("[SDK] showFullAd 10", game.Log);
		}
	}

	// ---- rules ----

	[Fact]
	public void PaidStoreGrantsEachProductOnce()
	{
		using (var game = new TestGame(() => { Played(); PlayerPrefs.SetInt(Upgradepage.Earnedcash, 1000); PlayerPrefs.SetInt("GameLifes", 3); }))
		{
			PhoneSdk.AnswerPaid = true;
			game.Run("wait 8", "tap Store", "wait 1", "tap Storebuy1", "wait 1");
			Assert.Equal(1000 + AdManager.instance.Packcash[0], Cash);
			Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));

			game.Run("tap Storebuy7", "wait 1");
			Assert.True(PlayerPrefs.HasKey(CountTimer.PURCHASE_UNLIMITEDLIVES));
			Assert.Equal(CountTimer.MAX_NO_OF_LIVES, PlayerPrefs.GetInt("GameLifes"));

			game.Run("tap Storeunlockalllevels", "wait 1");
			Assert.Equal("true", PlayerPrefs.GetString(Upgradepage.Puchasealllevels));
			Assert.Equal(100, PlayerPrefs.GetInt(Upgradepage.Levelsunlocked));

			game.Run("tap Storeunlockallguns", "wait 1");
			Assert.Equal("true", PlayerPrefs.GetString(Upgradepage.Puchaseallguns));
			Assert.Equal("111111", PlayerPrefs.GetString(Upgradepage.Snippergunsunlocked));
			Assert.Equal("111111", PlayerPrefs.GetString(Upgradepage.Assaultgunsunlocked));

			// Every product was paid for once; the coin pack was not granted again by the later purchases.
			Assert.Equal(1000 + AdManager.instance.Packcash[0], Cash);
			Assert.Equal(4, game.Log.Split("[SDK] doCharge").Length - 1);
		}
	}

	[Fact]
	public void LevelRewardVideoPaysDoubleOrQuintuple()
	{
		using (var game = new TestGame(Played))
		{
			game.Run("wait 8");
			AdVedioCallBack.Instance.levelReward = 300;
			bool doubled = false, quintupled = false;
			for (int i = 0; i < 40 && !(doubled && quintupled); i++)
			{
				int cash = Cash;
				int shown = game.Log.Length;
				Adunion4Unity.Instance.ShowVideoIcon(Adunion4Unity.IconType.timesRewardPop_Icon);
				bool quintuple = game.Log.Substring(shown).Contains("quintuplePop_Icon");
				Watch(game, 1);
				// The level already paid its reward once: the video adds the rest of 2x or 5x.
				Assert.Equal(cash + (quintuple ? 1200 : 300), Cash);
				Assert.Contains(quintuple ? "Cash x1500." : "Cash x600.", game.Log.Substring(shown));
				doubled |= !quintuple;
				quintupled |= quintuple;
			}
			Assert.True(doubled && quintupled);
		}
	}

	[Fact]
	public void GetGunVideosUnlockAfterTwoThreeAndFive()
	{
		using (var game = new TestGame(Played))
		{
			game.Run("wait 8");
			Watch(game, 1);
			Assert.Equal("100000", PlayerPrefs.GetString(Upgradepage.Snippergunsunlocked));
			Watch(game, 1);
			Assert.Equal("110000", PlayerPrefs.GetString(Upgradepage.Snippergunsunlocked));
			Watch(game, 2);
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
		using (var game = new TestGame(() => { Played(); PlayerPrefs.SetInt("NoAds", 1); PlayerPrefs.SetInt("GameLifes", 5); }))
		{
			game.Run("wait 8", "tap VideoBtn", "wait 1");
			Assert.DoesNotContain("[SDK] showFullAd", game.Log);
			Assert.Contains("[SDK] showVideo 19", game.Log);
			Assert.Equal(6, PlayerPrefs.GetInt("GameLifes"));
		}
	}
}
