/*
 * Receives rewarded-video results from the native ad layer and runs the reward callback registered
 * last, granting items, cash or gun unlocks kept in PlayerPrefs. Adunion4Unity creates this object
 * in Init and registers a reward through SetCallback each time it shows an icon. Update turns a
 * touch on that icon into a ShowVideoAd call, with the placement chosen from the icon name. The
 * component also runs the timers the icon logic relies on: the delayed interstitial, the 180 s
 * level-menu freeze and the 0.4 s pop-icon arming. Gun progress lives in CurState and CurGunState
 * and is saved to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System;

public class AdVedioCallBack : MonoBehaviour
{
	
	private Action callback = null;
	private Action<bool> callback_bool = null;

	public string[] gunList = {
		"RexterGK",
		"GaugeDestyarevsk",
		"Lkiv95"
	};

	/// <summary>
	/// Index into gunList of the gun now being earned; 3 means all three are unlocked. Saved under
	/// the key "CurState".
	/// </summary>
	public int CurState = 0;
	/// <summary>
	/// Videos watched toward the current gun, saved under that gun's gunList name.
	/// </summary>
	public int CurGunState = 0;
	/// <summary>
	/// Base level reward read by VideoReward_Double and VideoReward_Quintuple; nothing in this
	/// class assigns it.
	/// </summary>
	public int levelReward = 0;

	#region instance
	private static AdVedioCallBack mInstance;
	
	public static AdVedioCallBack Instance {
		get { return mInstance; }
	}
	#endregion

	// Use this for initialization
	void Awake ()
	{
		Debug.Log ("+++AdVedioCallBack Awake: ");
		mInstance = this;
		DontDestroyOnLoad (gameObject);
		InitGunIconState ();
	}
	
	/// <summary>
	/// Only a result of "1" grants the reward, and the bool callback takes priority over the plain
	/// one. The bool callback is cleared on every result, but the plain callback stays registered
	/// until SetCallback replaces it. int.Parse throws on text that is not a number.
	/// </summary>
	public void handleResult (string result)
	{
		
		Debug.Log ("+++AdVedioCallBack handleResult: " + result);
		if (!string.IsNullOrEmpty (result)) {
			if (int.Parse (result) == 1) {
				Debug.Log ("+++AdVedioCallBack");
				if (callback_bool != null) {
					callback_bool (true);
				} else if (callback != null) {
					callback ();
				}

			}
		}
		callback_bool = null;
	}

	public void SetCallback (Action action)
	{
		callback = action;
	}

	public void SetCallback (Action<bool> action)
	{
		callback_bool = action;
	}


	//< --------- APS Pause Ad & Freeze Ad ---------->
	IEnumerator IEShowDelay (string adNumber)
	{
		Debug.Log ("+++ IEnumerator IEShowDelay()");
		// Placement "11" waits 3 s and every other placement 0.3 s. Using realtimeSinceStartup
		// keeps the wait running while Time.timeScale is 0.
		float delaytime = 0;
		if(adNumber == "11"){
			delaytime = 3.0f;
		}else{
			delaytime = 0.3f;
		}
	
		float endtimer = Time.realtimeSinceStartup + delaytime;
		while (Time.realtimeSinceStartup < endtimer) {
			yield return 0;
		}
		Adunion4Unity.Instance.ShowFullScreenAd (adNumber);
		Debug.Log ("+++ Show Delay Ad after " + delaytime + " seconds");
		
	}

	//显示延时插屏广告
	public void ShowDelayFullScreen (string adNumber)
	{
		// Stopping by name first leaves only the latest request able to fire. This works because
		// the coroutine is started by its string name.
		CancelPauseAd ();
		Debug.Log ("+++ void ShowDelayFullScreen(string adNumber)");
		StartCoroutine ("IEShowDelay",adNumber);
	}

	public void CancelPauseAd ()
	{
		Debug.Log ("+++ void CancelPauseAd()");
		StopCoroutine ("IEShowDelay");
	}


	/// <summary>
	/// Runs every frame. A touch that begins inside the shown icon plays a video whose placement
	/// depends on curIconName: for example "knifePop_Icon" uses "17", and a name not listed, such
	/// as a gun icon, uses "19".
	/// </summary>
	public void Update ()
	{
		if (Adunion4Unity.Instance.CheckInVideoIconArea ()) {
			switch (Adunion4Unity.Instance.curIconName) {
			case "Cashs5000Pop_Icon":
			case "ItemsPop_Icon":
			case "medikitPop_Icon":
			case "bombPop_Icon":
			case "knifePop_Icon":				
				Adunion4Unity.Instance.ShowVideoAd ("17");
				break;
			case "quintuplePop_Icon":
				Adunion4Unity.Instance.ShowVideoAd ("15");
				break;
			case "Cashs2000Pop_Icon":
				Adunion4Unity.Instance.ShowVideoAd ("20");
				break;
			case "doubleReward_Icon":
				Adunion4Unity.Instance.ShowVideoAd ("14");
				break;
			default:
				Adunion4Unity.Instance.ShowVideoAd ("19");
				break;
			}
		}

		// isShowPopIcon turns true only 0.4 s after a pop icon appears, so a touch outside before
		// then does not dismiss it. CheckNotInVideoIconArea also returns true when no icon is
		// shown.
		if (Adunion4Unity.Instance.isShowPopIcon && Adunion4Unity.Instance.CheckNotInVideoIconArea ()) {
			Adunion4Unity.Instance.HiddenVideoIcon ();
			Debug.Log ("+++ isShowPopIcon is false!!!");
		}
	}

	public void VideoReward_3Items ()
	{
		// Adds two of each kit, and refreshes the upgrades page only when that page exists.
		PlayerPrefs.SetInt (Upgradepage.Knifesavailable, PlayerPrefs.GetInt (Upgradepage.Knifesavailable) + 2);
		PlayerPrefs.SetInt (Upgradepage.Bombsavailable, PlayerPrefs.GetInt (Upgradepage.Bombsavailable) + 2);
		PlayerPrefs.SetInt (Upgradepage.Medikitavailable, PlayerPrefs.GetInt (Upgradepage.Medikitavailable) + 2);

		if (Currentupgradespage.Mee != null) {
			Currentupgradespage.Mee.SetAvailKitValues ();
		}

		Adunion4Unity.Instance.HiddenVideoIcon ();
	
		Adunion4Unity.Instance.Toast ("Congratulations! Get Ninja Stars x2,Granade x2,Medikit x2.");
	}

	public void VideoReward_5000Cash ()
	{

		PlayerPrefs.SetInt (Upgradepage.Earnedcash, PlayerPrefs.GetInt (Upgradepage.Earnedcash) + 5000);
		Upgradepage.Mee.Checkcash ();

		Adunion4Unity.Instance.HiddenVideoIcon ();
		Adunion4Unity.Instance.Toast ("Congratulations! Get Cash x5000.");	
	}

	public void VideoReward_2000Cash ()
	{
		
		PlayerPrefs.SetInt (Upgradepage.Earnedcash, PlayerPrefs.GetInt (Upgradepage.Earnedcash) + 2000);
		Upgradepage.Mee.Checkcash ();
		
		Adunion4Unity.Instance.HiddenVideoIcon ();
		Adunion4Unity.Instance.Toast ("Congratulations! Get Cash x2000.");
		
	}

	public void VideoReward_1Knife ()
	{
	
		
		// The single-item rewards refresh UIcontrol.Mee and do not call HiddenVideoIcon.
		PlayerPrefs.SetInt (Upgradepage.Knifesavailable, PlayerPrefs.GetInt (Upgradepage.Knifesavailable) + 1);
	
		UIcontrol.Mee.Checkvalues ();
		
	}

	public void VideoReward_1Bomb ()
	{
		
		PlayerPrefs.SetInt (Upgradepage.Bombsavailable, PlayerPrefs.GetInt (Upgradepage.Bombsavailable) + 1);
		
		UIcontrol.Mee.Checkvalues ();
		
	}

	public void VideoReward_1Medikit ()
	{
		
		PlayerPrefs.SetInt (Upgradepage.Medikitavailable, PlayerPrefs.GetInt (Upgradepage.Medikitavailable) + 1);
	
		UIcontrol.Mee.Checkvalues ();
		
	}

	public void VideoReward_Double ()
	{
		
		Adunion4Unity.Instance.HiddenVideoIcon ();

		// Adds levelReward once, while the toast reports twice that amount. For example,
		// levelReward 300 adds 300 and shows Cash x600.
		CallbacksController.AddCoinsNew (levelReward);
		Adunion4Unity.Instance.Toast ("Congratulations!Ger double reward,Cash x"+(levelReward*2)+".");
		
	}
	public void VideoReward_Quintuple(){
		
		Adunion4Unity.Instance.HiddenVideoIcon ();
	
		// Adds four times levelReward, while the toast reports five times. For example,
		// levelReward 300 adds 1200 and shows x1500.
		CallbacksController.AddCoinsNew (levelReward * 4);
		Adunion4Unity.Instance.Toast ("Congratulations!Ger quintuple reward,Cash x"+(levelReward*5)+".");
	}
	/// <summary>
	/// Counts one watched video toward the current gun: gun 0 needs 2, gun 1 needs 3 and gun 2
	/// needs 5. For example, CurState 1 with CurGunState 0 moves to 1 and shows "Watch the ADS 2
	/// more!". At 3 the gun unlocks, the count resets and CurState moves to 2.
	/// </summary>
	public void VideoReward_GetGun ()
	{
	
		Adunion4Unity.Instance.HiddenVideoIcon ();
		CurGunState++;
		string msg = "";
		switch (CurState) {
		case 0:
			if (CurGunState >= 2) {
				VideoReward_RexterGK5 ();
				CurGunState = 0;
				CurState++;
			} else {
				msg = "Watch the ADS " + (2 - CurGunState) + " more!";
				Adunion4Unity.Instance.Toast (msg);
			}
			break;
		case 1:
			if (CurGunState >= 3) {
				VideoReward_12GaugeDestyarevsk ();
				CurGunState = 0;
				CurState++;
			} else {
				msg = "Watch the ADS " + (3 - CurGunState) + " more!";
				Adunion4Unity.Instance.Toast (msg);
			}
			break;
		case 2:
			if (CurGunState >= 5) {
				VideoReward_Lkiv95 ();
				CurGunState = 0;
				CurState++;
			} else {
				msg = "Watch the ADS " + (5 - CurGunState) + " more!";
				Adunion4Unity.Instance.Toast (msg);
			}
			break;
		}
		
		// Progress is saved after every view so InitGunIconState can resume it. Once CurState is 3
		// there is no gun key left to write.
		PlayerPrefs.SetInt ("CurState", CurState);
		if (CurState < gunList.Length) {
			PlayerPrefs.SetInt (gunList [CurState], CurGunState);
		}
		
		// Shows the next gun icon in the same style as the one just used. Only names ending in
		// "_pop" contain lowercase "pop"; the "...Pop_Icon" names do not.
		if (CurState <= 2) {
			if (!Adunion4Unity.Instance.curIconName.Contains ("pop")) {
				Adunion4Unity.Instance.ShowVideoIcon (Adunion4Unity.IconType.getGun_Icon);
			} else {
				Adunion4Unity.Instance.ShowVideoIcon (Adunion4Unity.IconType.getGun_pop);
			}
		}
	}

	/// <summary>
	/// Writes '1' at index 1 of the stored sniper unlock string. The string must hold at least two
	/// characters, or the index throws.
	/// </summary>
	public void VideoReward_RexterGK5 ()
	{
		
		string unlocked = PlayerPrefs.GetString (Upgradepage.Snippergunsunlocked);
		char[] cs = unlocked.ToCharArray ();
		cs [1] = '1';
		unlocked = new string (cs);
		PlayerPrefs.SetString (Upgradepage.Snippergunsunlocked, unlocked);
		Adunion4Unity.Instance.Toast ("Congratulations!Get a sniper:Rexter GK-5.Enjoy it!!!");
	}

	/// <summary>
	/// Same scheme, at index 2 of the sniper unlock string.
	/// </summary>
	public void VideoReward_Lkiv95 ()
	{
	
		string unlocked = PlayerPrefs.GetString (Upgradepage.Snippergunsunlocked);
		char[] cs = unlocked.ToCharArray ();
		cs [2] = '1';
		unlocked = new string (cs);
		PlayerPrefs.SetString (Upgradepage.Snippergunsunlocked, unlocked);
		Adunion4Unity.Instance.Toast ("Congratulations!Get a sniper:9.75Lkiv 95.Enjoy it!!!");
	}

	/// <summary>
	/// Same scheme, at index 2 of the assault-gun unlock string.
	/// </summary>
	public void VideoReward_12GaugeDestyarevsk ()
	{
		string unlocked = PlayerPrefs.GetString (Upgradepage.Assaultgunsunlocked);
		char[] cs = unlocked.ToCharArray ();
		cs [2] = '1';
		unlocked = new string (cs);
		PlayerPrefs.SetString (Upgradepage.Assaultgunsunlocked, unlocked);
		Adunion4Unity.Instance.Toast ("Congratulations!Get a Assaultgun:12Gauge Destyarevsk.Enjoy it!!!");
	}


	public void BeginFreeze ()
	{
		StartCoroutine ("FreezeTimer");
	}

	/// <summary>
	/// Blocks the level-menu pop icon for 180 s. WaitForSeconds counts scaled time, so the wait
	/// pauses while Time.timeScale is 0.
	/// </summary>
	IEnumerator FreezeTimer ()
	{
		Debug.Log ("+++ Begin 180s freeze!");
		Adunion4Unity.Instance.isFreezeOk = false;
		yield return new WaitForSeconds (180f);
		Adunion4Unity.Instance.isFreezeOk = true;
		Debug.Log ("+++ Freezz is ok!");
	}

	/// <summary>
	/// Arms isShowPopIcon, after which Update may dismiss the pop when a touch lands outside it.
	/// </summary>
	IEnumerator SetPopIcon ()
	{
		yield return new WaitForSeconds (0.4f);
		Adunion4Unity.Instance.isShowPopIcon = true;
		Debug.Log ("+++ isShowPopIcon is true!!!");
	}

	public void StartIESetPopIcon ()
	{
		StartCoroutine ("SetPopIcon");
	}

	#region Knife 始化弹出方式
	/// <summary>
	/// Restores gun progress. The bound check skips reading a count once all guns are earned.
	/// </summary>
	public void InitGunIconState ()
	{
		CurState = PlayerPrefs.GetInt ("CurState", 0);
		if (CurState < gunList.Length) {
			CurGunState = PlayerPrefs.GetInt (gunList [CurState], 0);
		}

	}
	#endregion

}
