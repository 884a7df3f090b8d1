/*
 * Runs the end-of-level screen. On Start it reads the static Showgroup flag and plays one of two
 * sequences. A win plays a victory page and then a reward and statistics panel. A loss plays a
 * failure panel with continue, skip and quit choices. Match results come in through static fields
 * (kills, headshots, remaining duration) that are set before this scene loads. Lasting progress
 * (cash, unlocked levels, fail count) is read and written through PlayerPrefs keys held by
 * Upgradepage. Nearly all the presentation is iTween fades, scales and moves with staggered
 * delays, plus sounds scheduled with Invoke. Update turns clicks into collider-name matches by
 * raycasting from this object's camera, and the clicks that leave the screen all end in Gotolevel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Must sit on a GameObject that has a Camera, because Awake, Enablecammask and Update all fetch
/// that component from this object.
/// </summary>
public class Checklevelstatus : MonoBehaviour
{
    #region Instance Field Declarations
    /// <summary>
    /// Chosen before the scene loads. The exact value "Levelcomplete" selects the victory path, and
    /// any other value, including this default, runs the fail path. The Skip handler sets it to
    /// "Levelcomplete" before leaving.
    /// </summary>
    public static string Showgroup = "Level";
    public GameObject Cam;
    public GameObject Completegroup;
    public GameObject Failgroup;
    public GameObject Cashbtn;
    public GameObject Bg;
    public GameObject Showbg;
    public GameObject Pop2;
    public GameObject Reward;
    public GameObject Bonus;
    public GameObject Character;
    public GameObject Eliminatedimg;
    public GameObject Continue;
    public GameObject Fbshare;
    public GameObject Fbconnectbtn;
    public GameObject Fbconnectbtn1;
    public GameObject Killedstar;
    public GameObject Durationstar;
    public GameObject Accuracystar;
    public GameObject Timebonusstar;
    public GameObject Headshotstar;
    public GameObject Mr1;
    public GameObject Mr2;
    public GameObject Patch1;
    public GameObject Patch2;
    public GameObject Patch3;
    public GameObject Patch4;
    public GameObject Patch5;
    public GameObject Stampsound;
    public GameObject Typesound;
    public GameObject Moneysound1;
    public GameObject Moneysound2;
    public TextMesh Completetext;
    public TextMesh Rewardstitle;
    public TextMesh Bonustitle;
    public TextMesh Statisticstitle;
    public TextMesh Killedtext;
    public TextMesh Durationtext;
    public TextMesh Accuracytext;
    public TextMesh Headshottext;
    public TextMesh Timebonustext;
    public TextMesh Assignkilledtext;
    public TextMesh Assigndurationtext;
    public TextMesh Assignaccuracytext;
    public TextMesh Assignheadshottext;
    public TextMesh Assigntimebonustext;
    public TextMesh Assignrewardtext;
    public TextMesh Assignbonustext;
    public string Complete = "******************";
    public TextMesh Missiontext;
    public GameObject FBg;
    public GameObject FShowbg;
    public GameObject FCharacter;
    public GameObject FContinue;
    public GameObject FMr1;
    public GameObject FMr2;
    public GameObject FPatch1;
    public GameObject FPatch2;
    public GameObject FPatch3;
    public GameObject FPatch4;
    public GameObject Fskip;
    public GameObject Fpendingimg;
    public GameObject Fquit;
    public TextMesh FCompletetext;
    public string Fail = "*********************";
    public TextMesh FStatisticstitle;
    public TextMesh FKilledtext;
    public TextMesh FDurationtext;
    public TextMesh FAccuracytext;
    public TextMesh FHeadshottext;
    public TextMesh FAssignkilledtext;
    public TextMesh FAssigndurationtext;
    public TextMesh FAssignaccuracytext;
    public TextMesh FAssignheadshottext;
    public TextMesh Assignamounttoskip;
    public TextMesh Fmissiontext;
    /// <summary>
    /// Static match results that gameplay code fills before this screen starts. They are only read
    /// here and are shown as plain numbers in the statistics rows.
    /// </summary>
    public static int Noofheadshots;
    public static int Noofkilled;
    /// <summary>
    /// Seconds left when the level ended. The duration rows split it into minutes and seconds, and
    /// Showcomplete scales it into Scoretoshow.
    /// </summary>
    public static Int32 remainingDuration;
    public static int Totalaccuracy;
    public static int Totaltimebonus;
    public static int Totallevelscore;
    /// <summary>
    /// Rewardalloted, Bonusalloted and Timebonusalloted are read at Indexvalue (level minus one).
    /// Skipcostalloted is read at Selectedlevel itself, so for level 1 the skip cost comes from
    /// element 1.
    /// </summary>
    public float[] Rewardalloted;
    public float[] Bonusalloted;
    public float[] Skipcostalloted;
    public float[] Timebonusalloted;
    /// <summary>
    /// Read at index (Selectedlevel % 25) - 1, with multiples of 25 mapped to 24. The victory and
    /// fail pages therefore need at least 25 sprites here.
    /// </summary>
    public Sprite[] Levelobjectiveimg;
    /// <summary>
    /// Chosen by Checkeliminateimg, which produces indexes 0 to 3, so this array needs at least
    /// four sprites.
    /// </summary>
    public Sprite[] Eliminateimgsgrp;
    /// <summary>
    /// Set in Start to Selectedlevel - 1. For example, level 12 reads element 11 of the reward,
    /// bonus and time-bonus arrays.
    /// </summary>
    int Indexvalue;
    int Imageindex;
    AudioSource[] Allaudio;
	
    /// <summary>
    /// Mirrors which share checkbox sprite is visible. Start, the two checkbox clicks and
    /// shareTickFunctonSetup always change it together with shareTickMark and shareUnTickMark.
    /// </summary>
    public bool shareOnNextBtn = false;

    public GameObject shareTickMark = null, shareUnTickMark = null;
    /// <summary>
    /// Static handle to the most recently woken instance, assigned in Awake.
    /// </summary>
    public static Checklevelstatus Obj;
    #endregion

    /// <summary>
    /// Makes every child of the victory, complete and fail groups transparent almost at once, so
    /// the later fade-ins start from alpha 0. The camera's far clip plane is shrunk to 1 for the
    /// first 0.25 s, the span in which those fades are applied, and Enablecammask then restores it.
    /// </summary>
    void Awake()
    {
        Checklevelstatus.Obj = this;
        foreach (Transform i in Victoryset.transform)
        {
            iTween.FadeTo(i.gameObject, iTween.Hash("a", 0, "time", 0.001));
        }
        foreach (Transform i in Completegroup.transform)
        {
            iTween.FadeTo(i.gameObject, iTween.Hash("a", 0, "time", 0.001));
        }
        foreach (Transform i in Failgroup.transform)
        {
            iTween.FadeTo(i.gameObject, iTween.Hash("a", 0, "time", 0.001));
        }
        GetComponent<Camera>().farClipPlane = 1;
        Invoke("Enablecammask", 0.25f);
    }
    void Enablecammask()
    {
        GetComponent<Camera>().farClipPlane = 1000;
    }
    /// <summary>
    /// Sets up one of the two result sequences from Showgroup and records the outcome in
    /// PlayerPrefs. It also applies the mute setting and refreshes the cash label and the unlock
    /// buttons.
    /// </summary>
    void Start()
    {
        Upgradepage.Isfromlevel = true;
        // Invoke and iTween run on scaled time, so a timeScale left at 0 would stop every delayed
        // animation and sound on this screen.
        Time.timeScale = 1;
        Completegroup.SetActive(false);
        Failgroup.SetActive(false);
        // The static Cash is cleared on each entry and filled again only when Showcomplete pays
        // out.
        Cash=0;
        Indexvalue = Levelselection.Selectedlevel - 1;
        if (Showgroup == "Levelcomplete")
        {
			shareOnNextBtn = false;
			shareTickMark.SetActive(false);shareUnTickMark.SetActive(true);
			// Every fifth level starts with the share box ticked. Showcomplete later resets the
			// tick by a different rule (multiples of 10), so level 15 starts ticked and ends
			// unticked, while level 20 stays ticked.
			if(Levelselection.Selectedlevel%5==0)
			{
				shareTickMark.SetActive(true);shareUnTickMark.SetActive(false);
				shareOnNextBtn = true;
			}
            Victoryset.SetActive(true);
            Showvictorypage();
            Completegroup.SetActive(true);
            // A win resets the consecutive-fail counter, and the else branch raises it by one on
            // each loss. For example, three straight losses leave it at 3.
            PlayerPrefs.SetInt(Upgradepage.Failcount,0);
            if (Victoryset.GetComponent<AudioSource>() && !Pausescreen.Ismute)
            {
                Victoryset.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            Failgroup.SetActive(true);
            PlayerPrefs.SetInt(Upgradepage.Failcount, PlayerPrefs.GetInt(Upgradepage.Failcount) + 1);
            Showfail();
        }

        // Mutes only the AudioSources that exist and are active when Start runs. Sources created
        // later are not touched by this loop.
        if (Pausescreen.Ismute)
        {
            Allaudio = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
            for (int i = 0; i < Allaudio.Length; i++)
            {
                Allaudio[i].mute = true;
            }
        }
        // Shows the saved balance before any payout. Showcomplete and Skiplevel rewrite this label
        // after they change the balance.
        Cashbtn.transform.FindChild("Cashtext").GetComponent<TextMesh>().text = string.Empty + PlayerPrefs.GetInt(Upgradepage.Earnedcash);
        CheckUnlockallbuttons();
    }
    void Delayaddcomplete()
    {
    }
    void Delayaddfail()
    {
    }

    /// <summary>
    /// Builds the victory page. It picks the sprites for the current level and theme, then
    /// schedules the pop-in timeline: background at 0.25 s, guns sliding outward from 0.7 to 0.9 s,
    /// the eliminated stamp at 1.5 to 1.85 s, a camera shake at 2 s and the continue button at 2.15
    /// to 2.5 s. Isvictoryshow stays true until Hidevictorypage.
    /// </summary>
    void Showvictorypage()
    {

        Isvictoryshow = true;
        Checkeliminateimg();
		Eliminatedimg.GetComponent<SpriteRenderer>().sprite = Eliminateimgsgrp[Imageindex];
		Vicortylevelbg.GetComponent<SpriteRenderer>().sprite = Levelthemes[Levelselection.Selectedthemenumber];
        // Wraps levels into 25 objective images. Level 27 gives 27 % 25 = 2 and so index 1, while
        // levels 25 and 50 give remainder 0 and use index 24.
        int objectiveIndex=1;
        if (Levelselection.Selectedlevel % 25 != 0)
            objectiveIndex = Levelselection.Selectedlevel % 25 - 1;
        else
            objectiveIndex = 24;
		Character.GetComponent<SpriteRenderer>().sprite = Levelobjectiveimg[objectiveIndex];
        // A 0.01 s scale to 7x sets the start size. The next tween then shrinks it to 1x after
        // 0.35 s, which gives a stamped-down entrance.
        iTween.ScaleTo(Victorypopupbg.gameObject, iTween.Hash("x", 7, "y", 7, "time", 0.01, "delay", 0, "easetype", "easeoutbounce"));

        iTween.ScaleTo(Victorypopupbg.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25, "delay", 0.35, "easetype", "easeoutbounce"));
        iTween.FadeTo(Victorypopupbg, iTween.Hash("a", 1, "time", 0.25, "delay", 0.25));
        iTween.FadeTo(Gun1, iTween.Hash("a", 1, "time", 0.25, "delay", 0.35));
        iTween.FadeTo(Gun2, iTween.Hash("a", 1, "time", 0.25, "delay", 0.35));
        iTween.FadeTo(Gun3, iTween.Hash("a", 1, "time", 0.25, "delay", 0.35));
        iTween.FadeTo(Gun4, iTween.Hash("a", 1, "time", 0.25, "delay", 0.35));
        iTween.FadeTo(Gun5, iTween.Hash("a", 1, "time", 0.25, "delay", 0.35));
        iTween.FadeTo(Gun6, iTween.Hash("a", 1, "time", 0.25, "delay", 0.35));

        iTween.FadeTo(Levelcontinue, iTween.Hash("a", 1, "time", 0.5, "delay", 2.5));
        // The button snaps to y = -1 at 2.15 s and only becomes visible at 2.5 s, so it is in
        // place before it fades in.
        iTween.MoveTo(Levelcontinue, iTween.Hash("y", -1f, "time", 0.05, "delay", 2.15));
        // Guns 1 to 3 move to negative x and guns 4 to 6 to matching positive x, each pair 0.1 s
        // apart, so the two sides open out in step.
        iTween.MoveTo(Gun1, iTween.Hash("x", -2.79f, "time", 0.25, "delay", 0.7, "easetype", iTween.EaseType.easeInBounce));
        iTween.MoveTo(Gun2, iTween.Hash("x", -2.95f, "time", 0.25, "delay", 0.8, "easetype", iTween.EaseType.easeInBounce));
        iTween.MoveTo(Gun3, iTween.Hash("x", -3.08f, "time", 0.25, "delay", 0.9, "easetype", iTween.EaseType.easeInBounce));
        iTween.MoveTo(Gun4, iTween.Hash("x", 2.79f, "time", 0.25, "delay", 0.7, "easetype", iTween.EaseType.easeInBounce));
        iTween.MoveTo(Gun5, iTween.Hash("x", 2.95f, "time", 0.25, "delay", 0.8, "easetype", iTween.EaseType.easeInBounce));
        iTween.MoveTo(Gun6, iTween.Hash("x", 3.08f, "time", 0.25, "delay", 0.9, "easetype", iTween.EaseType.easeInBounce));
        iTween.FadeTo(Victorypopupbg, iTween.Hash("a", 1, "time", 0.25, "delay", 0.25));

        // Shakes this camera object itself, timed to land as the eliminated stamp finishes
        // scaling.
        iTween.ShakePosition(gameObject, iTween.Hash("x", 0.25, "y", 0.25, "time", 0.5, "delay", 2, "easetype", "easeoutbounce"));

        iTween.FadeTo(Character.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 0.5, "easetype", "Linear"));
        // Starts the stamp at 7x, fades it in at 1.5 s, then bounces it down to 0.7x at 1.85 s.
        iTween.ScaleTo(Eliminatedimg.gameObject, iTween.Hash("x", 7, "y", 7, "time", 0.01, "delay", 0, "easetype", "easeoutbounce"));
        iTween.FadeTo(Eliminatedimg.gameObject, iTween.Hash("a", 1, "time", 0.5, "delay", 1.5, "easetype", "Linear"));
        iTween.ScaleTo(Eliminatedimg.gameObject, iTween.Hash("x", 0.7, "y", 0.7, "time", 0.5, "delay", 1.85, "easetype", "easeoutbounce"));
    }

    /// <summary>
    /// Reverses the victory page. It clears Isvictoryshow, fades the pieces out by about 0.3 s,
    /// then moves the whole set up to y = 30 and the continue button down to y = -10, out of the
    /// raycast's way.
    /// </summary>
    void Hidevictorypage()
    {
        Isvictoryshow = false;
        iTween.MoveTo(Victoryset, iTween.Hash("y", 30f, "time", 0.15, "delay", 0.25));
        iTween.FadeTo(Victorypopupbg, iTween.Hash("a", 0, "time", 0.15, "delay", 0.15));
        iTween.FadeTo(Gun1, iTween.Hash("a", 0, "time", 0.15, "delay", 0.15));
        iTween.FadeTo(Gun2, iTween.Hash("a", 0, "time", 0.15, "delay", 0.15));
        iTween.FadeTo(Gun3, iTween.Hash("a", 0, "time", 0.15, "delay", 0.15));
        iTween.FadeTo(Gun4, iTween.Hash("a", 0, "time", 0.15, "delay", 0.15));
        iTween.FadeTo(Gun5, iTween.Hash("a", 0, "time", 0.15, "delay", 0.15));
        iTween.FadeTo(Gun6, iTween.Hash("a", 0, "time", 0.15, "delay", 0.15));

        iTween.FadeTo(Character, iTween.Hash("a", 0, "time", 0.15, "delay", 0.15));
        iTween.FadeTo(Eliminatedimg, iTween.Hash("a", 0, "time", 0.15, "delay", 0.15));


        iTween.FadeTo(Levelcontinue, iTween.Hash("a", 0, "time", 0.15, "delay", 0.15));
        iTween.MoveTo(Levelcontinue, iTween.Hash("y", -10f, "time", 0.15, "delay", 0.15));
    }
	/// <summary>
	/// Victory-page objects animated by Showvictorypage and Hidevictorypage. Vicortylevelbg takes
	/// its sprite from Levelthemes at the selected theme number.
	/// </summary>
	public GameObject Victoryset,Victorypopupbg,Gun1,Gun2,Gun3,Gun4,Gun5,Gun6,Levelcontinue,Vicortylevelbg;
	public Sprite[] Levelthemes;
	/// <summary>
	/// Gates the Levelcontinue click so that the complete panel opens only while the victory page
	/// is up.
	/// </summary>
	public bool Isvictoryshow;
	/// <summary>
	/// Kept as fields so that CloseBeat can read the object hit by the last click.
	/// </summary>
	private Ray ray1;
	private RaycastHit hit;
    void Update()
    {
        // Keyboard keys step the selected level and refresh the victory sprites. Here the sprite
        // is indexed with Selectedlevel - 1 directly, without the 25-level wrap used elsewhere, so
        // the keys step only within the array.
        if (Input.GetKeyUp(KeyCode.UpArrow) && Levelselection.Selectedlevel < Levelobjectiveimg.Length)
		{
			Levelselection.Selectedlevel++;
			Character.GetComponent<SpriteRenderer>().sprite = Levelobjectiveimg[Levelselection.Selectedlevel - 1];
			Checkeliminateimg();
			Eliminatedimg.GetComponent<SpriteRenderer>().sprite = Eliminateimgsgrp[Imageindex];
        }
        if (Input.GetKeyDown(KeyCode.DownArrow) && Levelselection.Selectedlevel > 1)
		{
			Levelselection.Selectedlevel--;
			Character.GetComponent<SpriteRenderer>().sprite = Levelobjectiveimg[Levelselection.Selectedlevel - 1];
			Checkeliminateimg();
			Eliminatedimg.GetComponent<SpriteRenderer>().sprite = Eliminateimgsgrp[Imageindex];
        }
        // The space key opens the beat-score popup straight away.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Beatpopupopen();
        }

        if (Input.GetMouseButtonDown(0))
        {
			// When this check returns true, the click is dropped before any raycast, so nothing in
			// the scene reacts to it.
			if(Checkforcanvasobjects.CheckForCanvasObjectsfunc())return;
			ray1 = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			// Casts up to 1000 units from the click point. The handlers below match the hit
			// collider's GameObject name exactly, so renaming a scene object silently disconnects
			// its button.
			if (Physics.Raycast(ray1, out hit,1000f)) 
			{
				Debug.Log("+++ click : " + hit.transform.name);
				if (hit.transform.name == "Continue")
                {
                    // Each exit waits 1 s before Gotolevel, which leaves room for the 0.75 s
                    // button punch where one is played. Repeated clicks queue more calls, but the
                    // first Gotolevel cancels the rest through CancelInvoke.
                    Invoke("Gotolevel", 1f);
                }
                if (hit.transform.name == "FContinue")
                {
                    Buttonanim(hit.transform.gameObject);
                    Invoke("Gotolevel", 1f);
                }
                if (hit.transform.name == "Skip")
                {
                    // While the label holds a cost, the click tries to buy the skip. Once the
                    // label reads exactly "Next", the click instead marks the result as a
                    // completion and leaves for the menu.
                    if (Assignamounttoskip.text!="Next")
                    {
                        Skiplevel();
                    }
					else{Showgroup="Levelcomplete";Invoke("Gotolevel", 1f);}
                }
                if (hit.transform.name == "Quit")
                {
                    Buttonanim(hit.transform.gameObject);
                    // Cleared here after Start set it to true, so a quit leaves with the flag
                    // false while every other exit leaves with it true.
                    Upgradepage.Isfromlevel = false;
                    Invoke("Gotolevel", 1f);
                }
                if (hit.transform.name == "Beatclose")
                {
                    CloseBeat();
                }
                if (hit.transform.name == "Discountclose")
                {
                    Discountpopupdown();
                    Buttonanim(hit.transform.gameObject);
                }
				if (hit.transform.name == "Levelcontinue" && Isvictoryshow)
				{
					Hidevictorypage();
					// Shows the statistics panel once the victory page starts hiding.
					// Isvictoryshow is already false by then, so repeated clicks on this name are
					// ignored.
					Completegroup.SetActive(true);
					Showcomplete();
				}
				// Clicking the empty box shows the tick and arms sharing. The instant fade to
				// alpha 1 undoes the alpha-0 state these sprites may hold from Awake.
				if (hit.transform.name == "untickShareBox") {
					shareTickMark.SetActive(true);shareUnTickMark.SetActive(false);shareOnNextBtn = true;
					iTween.FadeTo(shareTickMark,iTween.Hash("a",1,"time",0.01));
				}
				if (hit.transform.name == "tickShareBox") {
					shareTickMark.SetActive(false);shareUnTickMark.SetActive(true);shareOnNextBtn =false;
					iTween.FadeTo(shareUnTickMark,iTween.Hash("a",1,"time",0.01));
				}
                if (hit.transform.name == "Unlockalllevls")
                {
					// Buy requests are passed to AdManager: item 0 from the unlock-all-levels
					// button, item 1 from the unlock-all-guns button.
					AdManager.instance.BuyItem(0,true);
                }
				if (hit.transform.name == "Unlockallguns")
				{
					AdManager.instance.BuyItem(1,true);
				}
               
				if (hit.transform.name == "shareFact") {
					AdManager.instance.FacebookShare(0);
					// After asking AdManager to share, the share button's label text is replaced.
					Fbshare.GetComponentInChildren<TextMesh>().text = "ADS GET!";
				}
				if (hit.transform.name == "IappAlertclose" && InappAlert.Instance) {
					InappAlert.Instance.Close();
				}
            }
        }
    }
	/// <summary>
	/// Punches whatever object the last raycast hit, then leaves after 1 s. It depends on hit
	/// having been set by a click in Update.
	/// </summary>
	public void CloseBeat()
	{
		Buttonanim(hit.transform.gameObject);
		Invoke("Gotolevel", 1f);
	}
    /// <summary>
    /// Leaves the result screen. It hides the video icon, cancels every pending Invoke on this
    /// component (sounds and duplicate Gotolevel calls included), then names "Menu" as the target
    /// and loads the "Loading" scene asynchronously.
    /// </summary>
    void Gotolevel()
    {
		print("+++ Checklevelstatus.Gotolevel()");
		Adunion4Unity.Instance.HiddenVideoIcon();
        CancelInvoke();
        Loading.Levelname = "Menu";
        Application.LoadLevelAsync("Loading");
    }
    /// <summary>
    /// Pays out and animates the success statistics. The payout writes to PlayerPrefs each time
    /// this runs, so each call credits the reward again; Levelcontinue runs it once, while the
    /// victory page shows.
    /// </summary>
    void Showcomplete()
    {
		AdVedioCallBack.Instance.ShowDelayFullScreen("12");
		Adunion4Unity.Instance.ShowVideoIcon (Adunion4Unity.IconType.timesRewardPop_Icon);
		// Pays the reward and the bonus as one whole sum, rounded up. For example, 150.5 + 20.2 =
		// 170.7 is credited as 171, while the two rows below show 150.5 and 20.2 separately.
		int reward = Mathf.CeilToInt(Rewardalloted[Indexvalue] + Bonusalloted[Indexvalue]);
		AdVedioCallBack.Instance.levelReward = reward;
		// Reads, adds and writes the saved balance, keeping the static Cash equal to the new
		// total.
		Cash = PlayerPrefs.GetInt(Upgradepage.Earnedcash);
		Cash += reward ;
        PlayerPrefs.SetInt(Upgradepage.Earnedcash, Cash);
        // The score row is 100 points per remaining second plus 100. For example, 45 seconds left
        // shows 4600.
        Scoretoshow = 100 * remainingDuration + 100;
		if(Cashbtn.transform.FindChild("Cashtext"))
        	Cashbtn.transform.FindChild("Cashtext").GetComponent<TextMesh>().text = string.Empty + PlayerPrefs.GetInt(Upgradepage.Earnedcash);

        Assignrewardtext.text = string.Empty + Rewardalloted[Indexvalue];
        Assignbonustext.text = string.Empty + Bonusalloted[Indexvalue];
        Assignheadshottext.text = string.Empty + Noofheadshots;
        Assignkilledtext.text = string.Empty + Noofkilled;
        Assigntimebonustext.text = string.Empty + Timebonusalloted[Indexvalue];
        Assignaccuracytext.text = string.Empty + Scoretoshow;

        // Minutes and seconds come from integer division and remainder, with no zero padding. For
        // example, 125 shows "2 : 5" and -125 also shows "2 : 5".
        Assigndurationtext.text = string.Empty + Mathf.Abs(remainingDuration / 60) + " : " + Mathf.Abs(remainingDuration % 60);


        // Puts the complete group at y = 0 at once. All later reveals are offsets from this call,
        // from the background at 0.5 s to the share buttons at 3 s.
        iTween.MoveTo(Completegroup, iTween.Hash("y", 0f, "time", 0.01));
        iTween.FadeTo(Bg, iTween.Hash("a", 1, "time", 0.01, "delay", 0.5, "easetype", "Linear"));
        iTween.FadeTo(Mr1.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 0.65, "easetype", "Linear"));
        iTween.FadeTo(Mr2.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 0.65, "easetype", "Linear"));
        iTween.FadeTo(Completetext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 0.6, "easetype", "Linear"));
        iTween.FadeTo(Pop2, iTween.Hash("a", 1, "time", 0.01, "delay", 0.8, "easetype", "Linear"));
        iTween.FadeTo(Rewardstitle.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 0.85, "easetype", "Linear"));
        iTween.FadeTo(Bonustitle.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 0.85, "easetype", "Linear"));
        // Reward and bonus start at 3x and settle to 1x while fading in at 0.95 s, the same
        // drop-in used for the stamps.
        iTween.ScaleTo(Reward.gameObject, iTween.Hash("x", 3, "y", 3, "time", 0.01, "delay", 0, "easetype", "easeoutbounce"));
        iTween.ScaleTo(Bonus.gameObject, iTween.Hash("x", 3, "y", 3, "time", 0.01, "delay", 0, "easetype", "easeoutbounce"));

        iTween.FadeTo(Reward.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 0.95, "easetype", "Linear"));
        iTween.ScaleTo(Reward.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2, "delay", 0.95, "easetype", "Linear"));

        iTween.FadeTo(Bonus.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 0.95, "easetype", "Linear"));
        iTween.ScaleTo(Bonus.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2, "delay", 0.95, "easetype", "Linear"));



        iTween.FadeTo(Assignrewardtext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1, "easetype", "Linear"));
        iTween.FadeTo(Assignbonustext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1, "easetype", "Linear"));
        iTween.FadeTo(Statisticstitle.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.2, "easetype", "Linear"));
        iTween.FadeTo(Showbg, iTween.Hash("a", 1, "time", 0.2, "delay", 1.25, "easetype", "Linear"));

        iTween.FadeTo(Patch1.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.3, "easetype", "Linear"));
        iTween.FadeTo(Patch2.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.45, "easetype", "Linear"));
        iTween.FadeTo(Patch3.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.6, "easetype", "Linear"));
        iTween.FadeTo(Patch4.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.75, "easetype", "Linear"));
        iTween.FadeTo(Patch5.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 2, "easetype", "Linear"));


        iTween.FadeTo(Headshottext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.5, "easetype", "Linear"));
        iTween.FadeTo(Killedtext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.65, "easetype", "Linear"));
        iTween.FadeTo(Durationtext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.8, "easetype", "Linear"));
        iTween.FadeTo(Accuracytext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.95, "easetype", "Linear"));
        iTween.FadeTo(Timebonustext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 2.1f, "easetype", "Linear"));

        iTween.FadeTo(Assignheadshottext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.55, "easetype", "Linear"));
        iTween.FadeTo(Assignkilledtext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.7, "easetype", "Linear"));
        iTween.FadeTo(Assigndurationtext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.85, "easetype", "Linear"));
        iTween.FadeTo(Assignaccuracytext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 2, "easetype", "Linear"));
        iTween.FadeTo(Assigntimebonustext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 2.15, "easetype", "Linear"));


        // Each row's star starts at 10x, then shrinks to 1x, fades in and spins one full turn
        // backward. The stars are staggered from 1.6 s to 2.2 s so they land just after their
        // row's value text.
        iTween.ScaleTo(Headshotstar.gameObject, iTween.Hash("x", 10, "y", 10, "time", 0.01, "delay", 0, "easetype", "Linear"));
        iTween.ScaleTo(Killedstar.gameObject, iTween.Hash("x", 10, "y", 10, "time", 0.01, "delay", 0, "easetype", "Linear"));
        iTween.ScaleTo(Durationstar.gameObject, iTween.Hash("x", 10, "y", 10, "time", 0.01, "delay", 0, "easetype", "Linear"));
        iTween.ScaleTo(Accuracystar.gameObject, iTween.Hash("x", 10, "y", 10, "time", 0.01, "delay", 0, "easetype", "Linear"));
        iTween.ScaleTo(Timebonusstar.gameObject, iTween.Hash("x", 10, "y", 10, "time", 0.01, "delay", 0, "easetype", "Linear"));

        iTween.ScaleTo(Headshotstar.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5, "delay", 1.6, "easetype", "easeoutbounce"));
        iTween.ScaleTo(Killedstar.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5, "delay", 1.7, "easetype", "easeoutbounce"));
        iTween.ScaleTo(Durationstar.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5, "delay", 1.85, "easetype", "easeoutbounce"));
        iTween.ScaleTo(Accuracystar.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5, "delay", 2, "easetype", "easeoutbounce"));
        iTween.ScaleTo(Timebonusstar.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5, "delay", 2.15, "easetype", "easeoutbounce"));

        iTween.FadeTo(Headshotstar.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.6, "easetype", "Linear"));
        iTween.FadeTo(Killedstar.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.7, "easetype", "Linear"));
        iTween.FadeTo(Durationstar.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.85, "easetype", "Linear"));
        iTween.FadeTo(Accuracystar.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 2, "easetype", "Linear"));
        iTween.FadeTo(Timebonusstar.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 2.15, "easetype", "Linear"));

        iTween.RotateAdd(Headshotstar, iTween.Hash("z", -360, "time", 0.5, "delay", 1.65, "easetype", "Linear"));
        iTween.RotateAdd(Killedstar, iTween.Hash("z", -360, "time", 0.5, "delay", 1.75, "easetype", "Linear"));
        iTween.RotateAdd(Durationstar, iTween.Hash("z", -360, "time", 0.5, "delay", 1.9, "easetype", "Linear"));
        iTween.RotateAdd(Accuracystar, iTween.Hash("z", -360, "time", 0.5, "delay", 2.05, "easetype", "Linear"));
        iTween.RotateAdd(Timebonusstar, iTween.Hash("z", -360, "time", 0.5, "delay", 2.2, "easetype", "Linear"));



        iTween.FadeTo(Missiontext.gameObject, iTween.Hash("a", 1, "time", 0.5, "delay", 2, "easetype", "Linear"));

        iTween.FadeTo(Continue, iTween.Hash("a", 1, "time", 0.25, "delay", 2.5, "easetype", "Linear"));
        iTween.FadeTo(Unlockalllevels, iTween.Hash("a", 1, "time", 0.25, "delay", 2.5, "easetype", "Linear"));
        iTween.FadeTo(Unlockallguns, iTween.Hash("a", 1, "time", 0.25, "delay", 2.5, "easetype", "Linear"));

        // Each child of the share button is collapsed to scale 0 first, then faded in at 2.75 s
        // and bounced to full size at 3 s.
        foreach (Transform i in Fbshare.transform)
        {
            iTween.ScaleTo(i.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.05, "delay", 0, "easetype", "easeoutbounce"));

            iTween.FadeTo(i.gameObject, iTween.Hash("a", 1, "time", 0.5, "delay", 2.75, "easetype", "Linear"));
            iTween.ScaleTo(i.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5, "delay", 3f, "easetype", "easeoutbounce"));
        }

        iTween.FadeTo(Fbconnectbtn.gameObject, iTween.Hash("a", 1, "time", 0.5, "delay", 2.75, "easetype", "Linear"));
        iTween.ScaleTo(Fbconnectbtn.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.05, "delay", 0, "easetype", "easeoutbounce"));
        iTween.ScaleTo(Fbconnectbtn.gameObject, iTween.Hash("x", 0.7, "y", 0.7, "time", 0.5, "delay", 3f, "easetype", "easeoutbounce"));
        // Slides the cash button to an x position computed by UIResolutionSet.newPosX once the
        // panel has settled.
        iTween.MoveTo(Cashbtn, iTween.Hash("x", UIResolutionSet.newPosX(4.61f), "time", 0.5, "delay", 3, "easetype", "Linear"));

        if (Completegroup.GetComponent<AudioSource>())
        {
            Completegroup.GetComponent<AudioSource>().Play();
        }
        // The sounds are offset from the panel's own clip: the money sounds at 0.15 and 0.2 s, the
        // typing sound at 0.75 s.
        Invoke("Playtypesound", 0.75f);
        Invoke("Moneysoundfunc1", 0.15f);
        Invoke("Moneyfunc2", 0.2f);
		// Each completed run grants one extra life through CountTimer.
		CountTimer.Instance.AddLives(1);
        // Unlocks the next level only when the current level is at or beyond the unlocked count.
        // For example, finishing level 7 with 7 unlocked raises the count to 8, while replaying
        // level 3 changes nothing.
        if (Levelselection.Selectedlevel >= PlayerPrefs.GetInt(Upgradepage.Levelsunlocked))
        {
            PlayerPrefs.SetInt(Upgradepage.Levelsunlocked, PlayerPrefs.GetInt(Upgradepage.Levelsunlocked) + 1);
        }
        // These lifetime totals are only read here. The kill total is passed to AdManager, and the
        // rest are only printed.
        int tempkills = PlayerPrefs.GetInt (Upgradepage.Totalkills);
        int tempheadshot = PlayerPrefs.GetInt (Upgradepage.Totalheadshots);
        int tempsilent = PlayerPrefs.GetInt (Upgradepage.Totalsilentkills);
        int tempbombkill = PlayerPrefs.GetInt (Upgradepage.Totalbombkills);
        int tempmeleekill = PlayerPrefs.GetInt (Upgradepage.Totalmeleeunlocked);

        print ("Totalcount " + tempkills + " " + tempheadshot + " " + tempsilent + " " + tempbombkill);

		if(AdManager.instance)
		{
			AdManager.instance.RunActions(AdManager.PageType.LC, Levelselection.Selectedlevel, tempkills);
		}
        // Ticks the share box on every tenth level and unticks it otherwise. This replaces the
        // every-fifth-level tick set in Start.
        if (Levelselection.Selectedlevel % 10 == 0)
		{
			shareTickFunctonSetup(true);
		}
		else
		{
			shareTickFunctonSetup(false);
		}
    }

    /// <summary>
    /// Builds the failure panel. It fills the statistics, picks the objective sprite and schedules
    /// fades from 0.5 s to 2.75 s. It offers a skip only on the newest unlocked level, shows a
    /// hint, reports the page to AdManager and counts fail visits for the in-app alert.
    /// </summary>
    void Showfail()
    {
		UnityEngine.Debug.Log("Devtag Levefail");
		AdVedioCallBack.Instance.ShowDelayFullScreen("12");
        Assignrewardtext.text = string.Empty + Rewardalloted[Indexvalue]+UIcontrol.Extrabonus;
        Assignbonustext.text = string.Empty + Bonusalloted[Indexvalue];
        FAssignheadshottext.text = string.Empty + Noofheadshots;
        FAssignkilledtext.text = string.Empty + Noofkilled;
        // The accuracy shown on failure is a random whole percentage from 55 to 69, since
        // Random.Range with ints excludes the upper bound. It is not taken from play.
        FAssignaccuracytext.text = string.Empty + UnityEngine.Random.Range(55, 70)+"%";
        FAssigndurationtext.text = string.Empty + Mathf.Abs(remainingDuration / 60) + " : " + Mathf.Abs(remainingDuration % 60);
        int objectiveIndex;
        // Uses the same 25-level wrap as the victory page. For example, level 40 gives index 14.
        if (Levelselection.Selectedlevel % 25 != 0)
            objectiveIndex = Levelselection.Selectedlevel % 25 - 1;
        else
            objectiveIndex = 24;
		FCharacter.GetComponent<SpriteRenderer>().sprite = Levelobjectiveimg[objectiveIndex];

        iTween.FadeTo(FBg, iTween.Hash("a", 1, "time", 0.01, "delay", 0.5, "easetype", "Linear"));
        iTween.FadeTo(FMr1.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 0.65, "easetype", "Linear"));
        iTween.FadeTo(FMr2.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 0.65, "easetype", "Linear"));
        iTween.FadeTo(FCompletetext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 0.6, "easetype", "Linear"));
        iTween.FadeTo(FCharacter.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 0.8, "easetype", "Linear"));
        iTween.FadeTo(FStatisticstitle.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1, "easetype", "Linear"));
        iTween.FadeTo(FShowbg, iTween.Hash("a", 1, "time", 0.2, "delay", 1.1, "easetype", "Linear"));

        iTween.FadeTo(FPatch1.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.15, "easetype", "Linear"));
        iTween.FadeTo(FPatch2.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.3, "easetype", "Linear"));
        iTween.FadeTo(FPatch3.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.45, "easetype", "Linear"));
        iTween.FadeTo(FPatch4.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.6, "easetype", "Linear"));

        iTween.FadeTo(FHeadshottext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.2, "easetype", "Linear"));
        iTween.FadeTo(FKilledtext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.35, "easetype", "Linear"));
        iTween.FadeTo(FDurationtext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.5, "easetype", "Linear"));
        iTween.FadeTo(FAccuracytext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.65, "easetype", "Linear"));

        iTween.FadeTo(FAssignheadshottext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.25, "easetype", "Linear"));
        iTween.FadeTo(FAssignkilledtext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.5, "easetype", "Linear"));
        iTween.FadeTo(FAssigndurationtext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.65, "easetype", "Linear"));
        iTween.FadeTo(FAssignaccuracytext.gameObject, iTween.Hash("a", 1, "time", 0.2, "delay", 1.8, "easetype", "Linear"));


        iTween.FadeTo(FContinue, iTween.Hash("a", 1, "time", 0.25, "delay", 2f, "easetype", "Linear"));
        iTween.FadeTo(Fskip, iTween.Hash("a", 1, "time", 0.25, "delay", 2.25, "easetype", "Linear"));
        iTween.FadeTo(Fquit, iTween.Hash("a", 1, "time", 0.25, "delay", 2.25, "easetype", "Linear"));
        iTween.ScaleTo(Fpendingimg.gameObject, iTween.Hash("x", 4, "y", 4, "time", 0.01, "delay", 0, "easetype", "easeoutbounce"));
        iTween.FadeTo(Fpendingimg.gameObject, iTween.Hash("a", 1, "time", 0.5, "delay", 1.25, "easetype", "Linear"));
        iTween.ScaleTo(Fpendingimg.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5, "delay", 1.5, "easetype", "easeoutbounce"));
        iTween.FadeTo(Fmissiontext.gameObject, iTween.Hash("a", 1, "time", 0.5, "delay", 1.5, "easetype", "Linear"));


        iTween.FadeTo(Unlockalllevels, iTween.Hash("a", 1, "time", 0.25, "delay", 2.5, "easetype", "Linear"));
        iTween.FadeTo(Unlockallguns, iTween.Hash("a", 1, "time", 0.25, "delay", 2.5, "easetype", "Linear"));

        iTween.FadeTo(Fbconnectbtn1.gameObject, iTween.Hash("a", 1, "time", 0.5, "delay", 2.75, "easetype", "Linear"));
        iTween.ScaleTo(Fbconnectbtn1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.05, "delay", 0, "easetype", "easeoutbounce"));
        iTween.ScaleTo(Fbconnectbtn1.gameObject, iTween.Hash("x", 0.7, "y", 0.7, "time", 0.5, "delay", 2f, "easetype", "easeoutbounce"));

        iTween.MoveTo(Cashbtn, iTween.Hash("x", UIResolutionSet.newPosX(4.61f), "time", 0.5, "delay", 2, "easetype", "Linear"));
        // Skipping is offered only when the failed level is the newest unlocked one. A replayed
        // older level has its skip button deactivated instead.
        if (Levelselection.Selectedlevel == PlayerPrefs.GetInt(Upgradepage.Levelsunlocked))
        {
            iTween.FadeTo(Fskip, iTween.Hash("a", 1, "time", 0.5, "delay", 0.95, "easetype", "Linear"));
            // The label reads the same Skipcostalloted element, indexed by level number, that
            // Skiplevel later charges, so the cost shown matches the cost taken.
            Assignamounttoskip.text = string.Empty + Skipcostalloted[Levelselection.Selectedlevel] + " to skip this mission.";
        }
        else
        {
            Fskip.SetActive(false);
        }

        if (Failgroup.GetComponent<AudioSource>())
        {
            Failgroup.GetComponent<AudioSource>().Play();
        }
		Invoke("Playstampsound", 1.7f);
		Invoke("Playtypesound", 0.35f);
		CheckForLevelSugession();
		if(AdManager.instance)
		{
			AdManager.instance.RunActions(AdManager.PageType.LF, Levelselection.Selectedlevel, 0);
		}
		// Counts failure screens in a static, so the count carries across scene loads within the
		// session. From the third failure onward the alert opens on every failure screen.
		InappAlert.levelFailVisits++;
		UnityEngine.Debug.Log("--LFVisits " + InappAlert.levelFailVisits);
		if(InappAlert.levelFailVisits >= 3)
		{
			if (InappAlert.Instance)
				InappAlert.Instance.Show();
		}
    }
	/// <summary>
	/// Levels that get the silencer hint and levels that get the bomb-barrel hint. The two lists
	/// share no level; all other levels fall back to the armour hint.
	/// </summary>
	static List<int> silencerLvls = new List<int>(){4,8,19,25}, bombBarelLvls = new List<int>(){5,7};
	public SpriteRenderer hintImage;
	public TextMesh hintTxt;

	/// <summary>
	/// Sets the failure hint. The armour sprite and description 1 are the default, then the
	/// silencer entry (description 0) or the bomb-barrel entry (description 2) replaces them for
	/// listed levels. It matches the raw level number, so level 29 gets the armour hint even though
	/// 29 % 25 = 4.
	/// </summary>
	void CheckForLevelSugession()
    {
		UnityEngine.Debug.Log("Selectedlevel.. "+Levelselection.Selectedlevel);
		iTween.FadeTo(hintImage.transform.parent.gameObject, iTween.Hash("a", 1, "time", 0.25, "delay", 2.5, "easetype", "Linear"));
		hintImage.sprite = LCHint.Instance.armour;
		hintTxt.text = LCHint.discriptions [1];
		if (silencerLvls.Contains (Levelselection.Selectedlevel)) {
			hintImage.sprite = LCHint.Instance.silencer;
			hintTxt.text = LCHint.discriptions [0];
		}
		if (bombBarelLvls.Contains (Levelselection.Selectedlevel)) {
			hintImage.sprite = LCHint.Instance.bombBarel;
			hintTxt.text = LCHint.discriptions [2];
		}
		// The hint image pulses between its current scale and 1.2 times that scale, ping-ponging
		// every second with no end.
		iTween.ScaleTo(hintImage.gameObject,iTween.Hash("scale",hintImage.transform.localScale*1.2f,"time",1,"loopType",iTween.LoopType.pingPong,"easeType",iTween.EaseType.linear));
    }
    /// <summary>
    /// Hold the saved balance and the cost of the current skip attempt.
    /// </summary>
    int Availableamount;
    int Skipcost;
    /// <summary>
    /// Buys a skip with saved cash. On success it deducts the cost, greys out and disables the skip
    /// button so it cannot be charged twice, raises the unlocked-level count by one and refreshes
    /// the cash label. If the balance is short it asks Storepage to show a coin pack, when
    /// Storepage.Mee exists.
    /// </summary>
    void Skiplevel()
    {
		Availableamount = UnityEngine.PlayerPrefs.GetInt(Upgradepage.Earnedcash);
		// The float cost is formatted as text and then parsed as an int, so the array entries must
		// be whole numbers for the parse to succeed.
		Skipcost = int.Parse(Skipcostalloted[Levelselection.Selectedlevel].ToString());
		// An exact balance is enough: 500 cash buys a 500 skip and leaves 0.
		if (Availableamount >= Skipcost)
		{
			Availableamount -= Skipcost;
			PlayerPrefs.SetInt(Upgradepage.Earnedcash, Availableamount);
			iTween.FadeTo(Fskip, iTween.Hash("a", 0.3f, "time", 0.3f, "easetype", "Linear"));
			Fskip.GetComponent<BoxCollider>().enabled = false;
			int var = UnityEngine.PlayerPrefs.GetInt(Upgradepage.Levelsunlocked);
			var++;
			UnityEngine.PlayerPrefs.SetInt(Upgradepage.Levelsunlocked,var);
			Cashbtn.transform.FindChild("Cashtext").GetComponent<TextMesh>().text = string.Empty + PlayerPrefs.GetInt(Upgradepage.Earnedcash);
		}
		else
		{
			if (Storepage.Mee)
			{
				Storepage.Mee.ShowHighestcoinpack();
			}
		}
    }
    /// <summary>
    /// Maps the level's position within each block of 25 to one of four eliminated-stamp images.
    /// For example, level 30 gives 30 % 25 = 5 and so image 1, and level 25 gives 0, which falls to
    /// the default image 0.
    /// </summary>
    void Checkeliminateimg()
    {
        switch (Levelselection.Selectedlevel % 25)
        {
            case 5:
            case 9:
            case 14:
            case 24:
                Imageindex = 1;
                break;
            case 16:
            case 23:
                Imageindex = 2;
                break;
            case 11:
            case 18:
                Imageindex = 3;
                break;
            default:
                Imageindex = 0;
                break;
        }
    }
    /// <summary>
    /// Shrinks the pressed object by a quarter and springs it back over 0.75 s, which is shorter
    /// than the 1 s delay before Gotolevel.
    /// </summary>
    void Buttonanim(GameObject obj)
    {
        iTween.PunchScale(obj, iTween.Hash("x", -0.25f, "y", -0.25f, "time", 0.75f, "easetype", "Linear"));
    }
	/// <summary>
	/// Sets the share flag and keeps exactly one of the two checkbox sprites active to match it.
	/// </summary>
	void shareTickFunctonSetup(bool isTick = true) {
		shareOnNextBtn = isTick;
		shareTickMark.SetActive(isTick);
		shareUnTickMark.SetActive(!isTick);
	}
    public GameObject Beatset,Beatbg,Beatpopupbg,User1,User2,Sharebtn,Beatclose;
    public GameObject Unlockallguns,Unlockalllevels;
	public TextMesh user1name,User1score,User2name,User2score;
    /// <summary>
    /// Static so the last payout total and score stay readable after this screen is gone.
    /// </summary>
    public static int Cash,Scoretoshow;
    /// <summary>
    /// Slides the beat-score set down to y = 0, fades its parts in from 0.3 to 0.5 s, and fades the
    /// complete group out so the two panels don't overlap.
    /// </summary>
    void Beatpopupopen()
    {
        Isbeatscoreopen = true;
		iTween.MoveTo(Beatset, iTween.Hash("y", 0f, "time", 0.5, "delay", 0.25, "easetype", "Linear"));
        iTween.FadeTo(Beatbg, iTween.Hash("a", 1f, "time", 0.25, "delay", 0.3f));
        iTween.FadeTo(Beatpopupbg, iTween.Hash("a", 1f, "time", 0.25, "delay", 0.35f));
        iTween.FadeTo(User1, iTween.Hash("a", 1f, "time", 0.25, "delay", 0.4f));
        iTween.FadeTo(User2, iTween.Hash("a", 1f, "time", 0.25, "delay", 0.45f));
        iTween.FadeTo(Sharebtn, iTween.Hash("a", 1f, "time", 0.25, "delay", 0.5f));
        iTween.FadeTo(Beatclose, iTween.Hash("a", 1f, "time", 0.25, "delay", 0.5f));
        iTween.FadeTo(Completegroup, iTween.Hash("a", 0f, "time", 0.25, "delay", 0.15f));
    }
    /// <summary>
    /// Reverses Beatpopupopen. It fades the parts out, restores the complete group's alpha and
    /// moves the set back up to y = 50.
    /// </summary>
    void Beatpopupclose()
    {
        Isbeatscoreopen = false;
		iTween.MoveTo(Beatset, iTween.Hash("y", 50f, "time", 0.25, "delay", 0.5f, "easetype", "Linear"));
        iTween.FadeTo(Beatbg, iTween.Hash("a", 0f, "time", 0.15f, "delay", 0.15f));
        iTween.FadeTo(Beatpopupbg, iTween.Hash("a", 0f, "time", 0.15f, "delay", 0.15f));
        iTween.FadeTo(User1, iTween.Hash("a", 0f, "time", 0.15f, "delay", 0.05f));
        iTween.FadeTo(User2, iTween.Hash("a", 0f, "time", 0.15f, "delay", 0.05f));
        iTween.FadeTo(Sharebtn, iTween.Hash("a", 0f, "time", 0.15f, "delay", 0.15f));
        iTween.FadeTo(Beatclose, iTween.Hash("a", 0f, "time", 0.15f, "delay", 0.15f));
        iTween.FadeTo(Completegroup, iTween.Hash("a", 1f, "time", 0.15f, "delay", 0.15f));
    }
    
    void Showfriends()
    {
        InvokeRepeating("Checkfbbeated", 1f, 1);
    }
    void Checkfbbeated()
    {
    }
    /// <summary>
    /// Each sound helper plays its object's AudioSource only if one is attached, so a missing
    /// component skips the sound without error.
    /// </summary>
    void Playstampsound()
    {
        if (Stampsound.GetComponent<AudioSource>())
        {
            Stampsound.GetComponent<AudioSource>().Play();
        }
    }
    void Playtypesound()
    {
        if (Typesound.GetComponent<AudioSource>())
        {
            Typesound.GetComponent<AudioSource>().Play();
        }
    }
    void Moneysoundfunc1()
    {
        if (Moneysound1.GetComponent<AudioSource>())
        {
            Moneysound1.GetComponent<AudioSource>().Play();
        }
    }
    void Moneyfunc2()
    {
        if (Moneysound2.GetComponent<AudioSource>())
        {
            Moneysound2.GetComponent<AudioSource>().Play();
        }
    }

    public GameObject Discountset, Discountbg, Disountpopupbg, Discountgunimg, Buydiscount, Discountclose;
    public bool Isdiscountopen,Isbeatscoreopen;
    /// <summary>
    /// Resets every child of the discount set to alpha 0 first, so repeated openings always fade in
    /// from transparent. The set itself only moves onto the screen at 1.25 s, after its parts have
    /// begun fading.
    /// </summary>
    void Discountpopupopen()
    {
        Isdiscountopen = true;
        foreach (Transform i in Discountset.transform)
        {
            iTween.FadeTo(i.gameObject, iTween.Hash("a", 0f, "time", 0.01f));
        }
        iTween.MoveTo(Discountset, iTween.Hash("y", 0f, "time", 0.05f, "delay", 1.25f));
        iTween.FadeTo(Discountbg, iTween.Hash("a", 1f, "time", 0.25f, "delay", 0.25f));
        iTween.FadeTo(Disountpopupbg, iTween.Hash("a", 1f, "time", 0.25f, "delay", 0.3f));
        iTween.FadeTo(Discountgunimg, iTween.Hash("a", 1f, "time", 0.25f, "delay", 0.4f));
        iTween.FadeTo(Buydiscount, iTween.Hash("a", 1f, "time", 0.25f, "delay", 0.45f));
        iTween.FadeTo(Discountclose, iTween.Hash("a", 1f, "time", 0.25f, "delay", 0.5f));
    }
    /// <summary>
    /// Fades the discount parts out at 0.25 s and lifts the set to y = 30 at 0.5 s, after they have
    /// gone.
    /// </summary>
    void Discountpopupdown()
    {
        Isdiscountopen = false;
        iTween.MoveTo(Discountset, iTween.Hash("y", 30f, "time", 0.15f, "delay", 0.5f));
        iTween.FadeTo(Discountbg, iTween.Hash("a", 0f, "time", 0.15f, "delay", 0.25f));
        iTween.FadeTo(Disountpopupbg, iTween.Hash("a", 0f, "time", 0.15f, "delay", 0.25f));
        iTween.FadeTo(Discountgunimg, iTween.Hash("a", 0f, "time", 0.15f, "delay", 0.25f));
        iTween.FadeTo(Buydiscount, iTween.Hash("a", 0f, "time", 0.15f, "delay", 0.25f));
        iTween.FadeTo(Discountclose, iTween.Hash("a", 0f, "time", 0.15f, "delay", 0.25f));
    }

    /// <summary>
    /// Hides each unlock-all button once it has nothing left to sell. It also runs from Start,
    /// before any payout or skip on this screen.
    /// </summary>
    public void CheckUnlockallbuttons()
    {
        // The levels button goes away once 100 or more levels are unlocked, or when the saved
        // purchase string is exactly "true".
        if (PlayerPrefs.GetInt(Upgradepage.Levelsunlocked) >= 100||PlayerPrefs.GetString(Upgradepage.Puchasealllevels)=="true")
        {
            Unlockalllevels.SetActive(false);
        }
        // Counts the '1' characters across both saved gun strings. For example, "1101" and
        // "11100000" count 3 + 3 = 6, below the 12 that hides the guns button.
        int tempint = 0;
        foreach (char i in PlayerPrefs.GetString(Upgradepage.Snippergunsunlocked).ToCharArray())
        {
            if (i == '1')
            {
                tempint++;
            }
        }
        foreach (char i in PlayerPrefs.GetString(Upgradepage.Assaultgunsunlocked).ToCharArray())
        {
            if (i == '1')
            {
                
                tempint++;
            }
        }
        if(tempint >= 12 || PlayerPrefs.GetString(Upgradepage.Puchaseallguns) == "true")
        {
            Unlockallguns.SetActive(false);
        }
    }
}
