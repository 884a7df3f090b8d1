using UnityEngine;
using System;
using System.Xml;

/// <summary>
/// The menu's link to the ad and pay SDK (Adunion4Unity): purchases, rewarded videos, the ad plan of each page, sharing.
/// One instance lives across scenes; others reach it through instance.
/// </summary>
public class AdManager : MonoBehaviour
{
	public static AdManager instance;

	public enum PageType
	{
		Menu,
		LvlSelection,
		InGame,
		LC,
		LF,
	}

	public delegate void RewardVideoCallback (bool result);

	// Cash of the store's coin packs, in the order of skuList (packet, box, crate, pile, plenty, load).
	public int[] Packcash = { 10000, 25000, 60000, 150000, 400000, 1000000 };

	void Awake ()
	{
		if (instance != null) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	// isUnlockAll: 0 unlocks all levels, 1 all guns. Otherwise the store's items as its buttons list them:
	// 0..5 the coin packs, 6 full energy; the discount pack (7) has no product in skuList.
	public void BuyItem (int itemIndex, bool isUnlockAll, Action<bool> callback = null)
	{
		int product;
		if (isUnlockAll) {
			product = itemIndex;
		} else if (itemIndex < 6) {
			product = itemIndex + 3;
		} else if (itemIndex == 6) {
			product = 2;
		} else {
			return;
		}
		AdPayCallback.Instance.SetCallback (delegate (string sku) {
			Grant (product);
			if (callback != null) {
				callback (true);
			}
		});
		Adunion4Unity.Instance.Pay (AdPayCallback.Instance.skuList [product]);
	}

	void Grant (int product)
	{
		if (product == 0) {
			PlayerPrefs.SetString (Upgradepage.Puchasealllevels, "true");
			// Every level of the level data is opened.
			XmlDocument levels = new XmlDocument ();
			levels.LoadXml (((TextAsset)Resources.Load ("Levelsdata")).text);
			PlayerPrefs.SetInt (Upgradepage.Levelsunlocked, levels.SelectNodes ("Levels/*").Count);
		} else if (product == 1) {
			PlayerPrefs.SetString (Upgradepage.Puchaseallguns, "true");
			PlayerPrefs.SetString (Upgradepage.Snippergunsunlocked, new string ('1', PlayerPrefs.GetString (Upgradepage.Snippergunsunlocked).Length));
			PlayerPrefs.SetString (Upgradepage.Assaultgunsunlocked, new string ('1', PlayerPrefs.GetString (Upgradepage.Assaultgunsunlocked).Length));
		} else if (product == 2) {
			PlayerPrefs.SetString (CountTimer.PURCHASE_UNLIMITEDLIVES, DateTime.Now.ToString ());
			CountTimer.Instance.AddLives (CountTimer.MAX_NO_OF_LIVES);
		} else {
			CallbacksController.AddCoinsNew (Packcash [product - 3]);
		}
	}

	public void ShowRewardVideoWithCallback (RewardVideoCallback callback)
	{
		AdVedioCallBack.Instance.SetCallback (delegate (bool watched) {
			callback (watched);
		});
		Adunion4Unity.Instance.ShowVideoAd ("19");
	}

	// The ad plan of each page: the menu's get-gun icon, the level map's pop-up icon (which freezes itself for
	// 180 s, so the map's own request as it opens and this one give one icon), in a mission the offer of a kit the
	// player has none of, else of 2000 cash, the result screen's full-screen ad.
	public void RunActions (PageType page, int level, int value)
	{
		switch (page) {
		case PageType.Menu:
			Adunion4Unity.Instance.ShowVideoIcon (Adunion4Unity.IconType.getGun_Icon);
			break;
		case PageType.LvlSelection:
			Adunion4Unity.Instance.ShowVideoIcon (Adunion4Unity.IconType.levelMenuPop_Icon);
			break;
		case PageType.InGame:
			if (PlayerPrefs.GetInt (Upgradepage.Knifesavailable) == 0) {
				Adunion4Unity.Instance.ShowVideoIcon (Adunion4Unity.IconType.knifePop_Icon);
			} else if (PlayerPrefs.GetInt (Upgradepage.Bombsavailable) == 0) {
				Adunion4Unity.Instance.ShowVideoIcon (Adunion4Unity.IconType.bombPop_Icon);
			} else if (PlayerPrefs.GetInt (Upgradepage.Medikitavailable) == 0) {
				Adunion4Unity.Instance.ShowVideoIcon (Adunion4Unity.IconType.medikitPop_Icon);
			} else {
				Adunion4Unity.Instance.ShowVideoIcon (Adunion4Unity.IconType.cashPop_Icon);
			}
			break;
		case PageType.LC:
		case PageType.LF:
			AdVedioCallBack.Instance.ShowDelayFullScreen ("12");
			break;
		}
	}

	public void FacebookShare (int i)
	{
		Adunion4Unity.Instance.ShareFB ();
	}

	public void ShowAchievements ()
	{
		Social.ShowAchievementsUI ();
	}

	public void ShowLeaderBoards ()
	{
		Social.ShowLeaderboardUI ();
	}
}
