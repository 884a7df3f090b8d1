/*
 * Wraps the native Android ad and payment classes behind a lazily created singleton and holds the
 * video-icon state the rest of the game reads. The first access to Instance runs Init, which binds
 * the native classes and the current activity and initializes both. Init also creates the
 * AdVedioCallBack and PayCallback objects and gives their names to the native side; the singletons
 * of those components stay null until then. Show methods choose an icon image, placement and
 * reward callback, the native layer draws icons and plays videos, and results return through the
 * callback components. NoAds in PlayerPrefs suppresses banner and full-screen ads but not video
 * ads.
 */
using UnityEngine;

public class Adunion4Unity
{
	#region instance
	private static Adunion4Unity mInstance;
	
	/// <summary>
	/// Created on the first read and reused afterwards, so Init runs once.
	/// </summary>
	public static Adunion4Unity Instance {
		get {
			if (mInstance == null) {
				mInstance = new Adunion4Unity ();
				mInstance.Init ();
			}
			return mInstance;
		}
	}
	#endregion


	private  readonly string AdndroidAdPackageName = "com.sdkcallnov.UnityCallNovOnline";

	private  readonly string UnityPlayerName = "com.unity3d.player.UnityPlayer";

	private  readonly string AndroidPayClassName = "paycom.paynovnew.PayCallNovOnline";

	private AndroidJavaClass mAndroidAdClass;
	private AndroidJavaClass mAndroidPayClass;
	/// <summary>
	/// Unity activity passed to most native calls.
	/// </summary>
	private AndroidJavaObject mActivity;


	/// <summary>
	/// Each native handle is created only if it is null. init and onCreate run only when both the
	/// class and the activity were obtained.
	/// </summary>
	private void Init ()
	{
		
		if (null == mAndroidAdClass) {
			mAndroidAdClass = new AndroidJavaClass (AdndroidAdPackageName);
		}

		if (null == mAndroidPayClass) {
			mAndroidPayClass = new AndroidJavaClass (AndroidPayClassName);
		}
	
		if (null == mActivity) {
			using (AndroidJavaClass jcls = new AndroidJavaClass (UnityPlayerName)) {
				mActivity = jcls.GetStatic<AndroidJavaObject> ("currentActivity");
			}
		}
		
		if (mAndroidAdClass != null && mActivity != null) {
			mAndroidAdClass.CallStatic ("init", mActivity);
		}

		if (mAndroidPayClass != null && mActivity != null) {
			mAndroidPayClass.CallStatic ("onCreate", mActivity);
		}


		//< ---------- Video -------->
		GameObject container1 = new GameObject ();
		container1.name = "AdVedioCallBack";
		// The handle name is sent before AddComponent, whose Awake sets AdVedioCallBack.Instance
		// and restores gun progress.
		SetHandleName(container1.name);
		container1.AddComponent<AdVedioCallBack>();


		GameObject container2 = new GameObject ();
		container2.name = "PayCallback";
		// The pay object is named PayCallback even though its component is AdPayCallback; the
		// native pay class receives this name.
		if (mAndroidPayClass != null) {
			mAndroidPayClass.CallStatic("setHandleName",container2.name);
		}
		container2.AddComponent<AdPayCallback>();



	}

	private void SetHandleName (string name)
	{

		mAndroidAdClass.CallStatic ("setHandleName", mActivity,name);
	}	

	// 显示banner 广告
	public void ShowBanner (string position) {

		// Banner display is only logged, and the NoAds check skips even that once a purchase has
		// been made.
		int noAds = PlayerPrefs.GetInt("NoAds", 0);
		if (noAds != 0) {
			return;
		}

		Debug.Log ("+++ ShowBanner: " + position);



	}

	// 关闭Banner
	public void CloseBanner () {
		
		Debug.Log ("+++ CloseBanner: " );

	
	}
	// 显示插屏 横屏
	public void ShowFullScreenAd (string type)
	{
		// After a purchase sets NoAds, interstitials are skipped. ShowVideoAd has no such check.
		int noAds = PlayerPrefs.GetInt("NoAds", 0);
		if (noAds != 0) {
			return;
		}
			
		Debug.Log ("+++ ShowFullScreenAd: " + type);
		mAndroidAdClass.CallStatic ("showFullAd", mActivity,type);
	}

	
	//显示视频广告
	public void ShowVideoAd (string type)
	{
		Debug.Log ("+++ ShowVideoAd: " + type);
		mAndroidAdClass.CallStatic ("showVideo", mActivity, type);

	}

	//更多精彩游戏
	public void MoreGame ()
	{
		Debug.Log ("+++ MoreGame: ");
	}

	// 退出游戏
	public void ExitGame ()
	{
				if (mAndroidAdClass != null) {
			Debug.Log ("+++ ExitGame: ");
						mAndroidAdClass.CallStatic ("showExitDialog", mActivity, "Are you sure exit game?");
				}
	}

	//Android 提示
	public void Toast (string msg)
	{
		Debug.Log ("+++ Show Toast:" + msg);
		mAndroidAdClass.CallStatic ("showAlertDialog", msg); 
	}
	#region Pay

	public void Pay (string payStr)
	{
		// Maps an item string to its index in AdPayCallback.skuList and charges that index as the
		// payid; for example, the second entry charges payid 1. A string not in the list charges
		// nothing. AdPayCallback.Instance exists here because this method is reached through
		// Instance, whose Init created it.
		for (int i = 0; i < AdPayCallback.Instance.skuList.Length; i++) {
			if (payStr.Equals (AdPayCallback.Instance.skuList [i])) {
				Pay (i, payStr);
			}
		}
	}

	public void Pay (int payid, string payStr)
	{
		if (mAndroidPayClass != null) {
			Debug.Log ("+++ pay id: " + payid);
			Debug.Log ("+++ pay Str: " + payStr);
			mAndroidPayClass.CallStatic ("doCharge", payid, payStr);
		}

	}
	#endregion

	public void ShowVideoRewardDlg (int gold, int coin)
	{

		// Only displays the doubled amounts; nothing is stored.
		Toast (string.Format ("Congratulations! Get a double rewards, Gold: {0}, Cash: {1}", gold * 2, coin * 2));
	}


	#region Video Icon
	public bool isNeedMainPageIcon = false;
	/// <summary>
	/// Gates both click checks. ShowVideoIcon sets it and HiddenVideoIcon clears it.
	/// </summary>
	private bool isShowVideoIcon = false;
	public bool isShowPopIcon = false;
	/// <summary>
	/// Name of the last icon shown. Update uses it to pick the video placement, and
	/// VideoReward_GetGun uses it to pick the next icon style.
	/// </summary>
	public string curIconName = string.Empty;
	/// <summary>
	/// Its parity picks the level-menu reward: odd counts show cash and even counts show items.
	/// </summary>
	public int levelMenuPopCount = 0;
	/// <summary>
	/// False during the 180 s freeze that each level-menu pop starts.
	/// </summary>
	public bool isFreezeOk = true;

	/// <summary>
	/// Marks the icon as shown before the native call draws it. Names containing "Pop" or "pop"
	/// start the 0.4 s timer that arms isShowPopIcon.
	/// </summary>
	public void ShowVideoIcon (string imgName, string position, int x, int y, int w, int h, bool animation)
	{
		Debug.Log ("+++ ShowVideoIcon(): " + imgName);
		isShowVideoIcon = true;
		curIconName = imgName;
		mAndroidAdClass.CallStatic ("showVideoIcon", imgName, position, x, y, w, h, animation);

		if (imgName.Contains ("Pop") || imgName.Contains ("pop")) {
			AdVedioCallBack.Instance.StartIESetPopIcon ();
		}
	}

	/// <summary>
	/// Clears both flags so the click checks and Update stop reacting to the icon.
	/// </summary>
	public void HiddenVideoIcon ()
	{
		Debug.Log ("+++ HiddenVideoIcon()");
		isShowVideoIcon = false;
		isShowPopIcon = false;
		mAndroidAdClass.CallStatic ("hiddenVideoIcon");
	}

	/// <summary>
	/// Default icon: double reward with placement "14". Its callback is registered after the icon
	/// is shown.
	/// </summary>
	public void ShowVideoIcon ()
	{
		ShowVideoIcon ("doubleReward_Icon", "14", 0, 0, 0, 0, true);
		AdVedioCallBack.Instance.SetCallback (AdVedioCallBack.Instance.VideoReward_Double);
	}

	#endregion

	#region FB
	public void ShareFB ()
	{
		Debug.Log ("+++ ShareFB");
		mAndroidAdClass.CallStatic ("shareFb", mActivity);
	}
	#endregion


	#region Video Callback
	// 判断是否点击 Icon
	public bool CheckInVideoIconArea ()
	{
		// True only on the frame a first touch begins and the native hit test reports it inside
		// the icon.
		if (!isShowVideoIcon)
			return false;
		if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began) {
			float x = Input.GetTouch (0).position.x;
			float y = Input.GetTouch (0).position.y;
			bool iconClicked = mAndroidAdClass.CallStatic<bool> ("checkVideoIconClick", x, y);
			Debug.Log ("+++ CheckInVideoIconArea : x: " + x + " y: " + y + "flag: " + iconClicked);
			return iconClicked;
		} else {
			return false;
		}
	}


	/// <summary>
	/// Returns true when no icon is shown, false when no touch began this frame, and otherwise the
	/// inverse of the native hit test. It is therefore not simply !CheckInVideoIconArea().
	/// </summary>
	public bool CheckNotInVideoIconArea ()
	{
		if (!isShowVideoIcon)
			return true;
		if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began) {
			float x = Input.GetTouch (0).position.x;
			float y = Input.GetTouch (0).position.y;
			bool iconClicked = mAndroidAdClass.CallStatic<bool> ("checkVideoIconClick", x, y);
			Debug.Log ("+++ CheckInVideoIconArea : x: " + x + " y: " + y + "flag: " + iconClicked);
			return !iconClicked;
		} else {
			return false;
		}
	}
	#endregion

	/// <summary>
	/// Members without a case in ShowVideoIcon(IconType) fall to default and show nothing.
	/// </summary>
	public enum IconType
	{
		levelMenuPop_Icon,
		getGun_Icon,
		levelUpPop_Icon,
		cashPop_Icon,
		itemPop_Icon,
		skipLevel_Icon,
		timesRewardPop_Icon,
		knifePop_Icon,
		bombPop_Icon,
		medikitPop_Icon,
		getGun_pop,
		LEFT, MainPainIcon, mainpage, upgrad,
	}

	// 上层UI不是屏蔽层时 弹出图标
	public void ShowVideoIcon (IconType type)
	{
		// Each case pairs an icon image, a native position string and a rectangle with the reward
		// that SetCallback registers, replacing any earlier plain callback.
		switch (type) {
		case IconType.levelMenuPop_Icon:
			// While a freeze is running the level-menu pop is skipped entirely. Otherwise a new
			// 180 s freeze starts and the counter advances: the first call shows cash 5000 and the
			// second shows items.
			if (!isFreezeOk)
				return;
			AdVedioCallBack.Instance.BeginFreeze ();
			levelMenuPopCount++;
			if (levelMenuPopCount % 2 == 0) {
				ShowVideoIcon ("ItemsPop_Icon", "19", 50, 50, 952, 500, false);
				AdVedioCallBack.Instance.SetCallback (AdVedioCallBack.Instance.VideoReward_3Items);
			} else {
				ShowVideoIcon ("Cashs5000Pop_Icon", "19", 50, 50, 952, 500, false);
				AdVedioCallBack.Instance.SetCallback (AdVedioCallBack.Instance.VideoReward_5000Cash);
			}

			break;
		case IconType.cashPop_Icon:
			ShowVideoIcon ("Cashs2000Pop_Icon", "19", 50, 50, 500, 319, false);
			AdVedioCallBack.Instance.SetCallback (AdVedioCallBack.Instance.VideoReward_2000Cash);
			break;
		case IconType.knifePop_Icon:
			ShowVideoIcon ("knifePop_Icon", "19", 50, 50, 500, 319, false);
			AdVedioCallBack.Instance.SetCallback (AdVedioCallBack.Instance.VideoReward_1Knife);
			break;
		case IconType.bombPop_Icon:
			ShowVideoIcon ("bombPop_Icon", "19", 50, 50, 500, 319, false);
			AdVedioCallBack.Instance.SetCallback (AdVedioCallBack.Instance.VideoReward_1Bomb);
			break;
		case IconType.medikitPop_Icon:
			ShowVideoIcon ("medikitPop_Icon", "19", 50, 50, 500, 319, false);
			AdVedioCallBack.Instance.SetCallback (AdVedioCallBack.Instance.VideoReward_1Medikit);
			break;
		case IconType.timesRewardPop_Icon:
			// Shows the quintuple icon half the time; otherwise it shows the smaller, animated
			// double-reward icon.
			if (Random.Range (0f, 1f) < 0.5f) {
				ShowVideoIcon ("quintuplePop_Icon", "19", 50, 50, 952, 500, false);
				AdVedioCallBack.Instance.SetCallback (AdVedioCallBack.Instance.VideoReward_Quintuple);
			} else {
				ShowVideoIcon ("doubleReward_Icon", "19", 95, 95, 268, 272, true);
				AdVedioCallBack.Instance.SetCallback (AdVedioCallBack.Instance.VideoReward_Double);
			}
			break;
		case IconType.getGun_Icon:
			// CurState < 3 keeps the gunList index in range. The image name adds the progress
			// count: CurState 0 with CurGunState 1 gives "RexterGK1", or "RexterGK1_pop" in the
			// pop case below.
			if (AdVedioCallBack.Instance.CurState < 3) {
				ShowVideoIcon (AdVedioCallBack.Instance.gunList [AdVedioCallBack.Instance.CurState] + AdVedioCallBack.Instance.CurGunState, "19", 75, 80, 402, 210, false);
				AdVedioCallBack.Instance.SetCallback (AdVedioCallBack.Instance.VideoReward_GetGun);
			}
			break;
		case IconType.getGun_pop:
			if (AdVedioCallBack.Instance.CurState < 3) {
				ShowVideoIcon (AdVedioCallBack.Instance.gunList [AdVedioCallBack.Instance.CurState] + AdVedioCallBack.Instance.CurGunState + "_pop", "19", 50, 50,  830, 426, false);
				AdVedioCallBack.Instance.SetCallback (AdVedioCallBack.Instance.VideoReward_GetGun);
			}
			break;
		default:
			break;
		}
	}



}
