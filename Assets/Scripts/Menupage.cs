/*
 * Runs the main menu: on start it either plays a long intro (camera flies along "Path1" while the
 * menu buttons fade in) or, when returning from a level, skips straight to the level page or the
 * inventory. Update turns each mouse click into a raycast and dispatches on the name of the hit
 * object to open pages, popups, settings, sound toggles and ads. Menuup and Menudown animate the
 * menu in and out, and each one schedules the Presentscene switch and cancels the other's pending
 * timers. Most timing runs through Invoke with string method names, so renaming those methods
 * silently breaks the schedules.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menupage : MonoBehaviour
{
    /// <summary>
    /// Holds "Menu" while the menu is showing and "Notmenu" otherwise; Changetomenu and
    /// Changepresent set it two seconds after Menuup or Menudown.
    /// </summary>
    public string Presentscene = "Menu";
    public GameObject Menugroup;
    public GameObject Bg, Contract, Killingspree, Inventory, Store, Fbstatusbtn, Settingbtn, Headerbar, Loadingbg, Loadingsprite, Purchasesetup, Bgcam, Signinset, Gsigin, Gsignout, Settinggrp;
    public GameObject Settingbg, Settingspopupbg, Helpset, ABoutset, SettingsFb, Soundsbtn, Aboutbtn, Helpbtn, Settingsclose, Setgroup, Notificationbtn, Ontext, Offtext;
    public GameObject Titlepreview;
    public Sprite[] Randomsprites;
    public GameObject[] Loadingtexts;
    /// <summary>
    /// Set only by the first instance to run Awake; later instances leave it pointing at the first
    /// one.
    /// </summary>
    public static Menupage Mee;
    /// <summary>
    /// Gathered once in Awake, so AudioSources created afterwards are not muted or unmuted by the
    /// sound button.
    /// </summary>
    AudioSource[] Allaudio;
    /// <summary>
    /// Records where the menu was left from: "Menu" after the Contract button or a completed level,
    /// "Levelselection" when returning to the inventory.
    /// </summary>
    public static string Previousscene = "Menu";
    public bool Isloading, Issettingsopen, Ishelpclicked, Isaboutclicked;

    public GameObject[] Points;
    public GameObject Normalcam;
    int Pointcount;
    float Dist;
    int layerMasknew;
    Ray ray;
    RaycastHit hit;
    public GameObject Quitset, Quitbg, Quitpopupbg, Quityes, Quitno, Exitimage;
    public GameObject Freegameset, Freegamebg, Freepopupbg, Fregameimage, Freedownloadbtn, Freeclosebtn;
    public bool Isquitshowing, Isfreegamepopup;

    /// <summary>
    /// Not read or written anywhere in this class.
    /// </summary>
    private static AdManager.RewardVideoCallback qr;
    private void Awake()
    {
        // GameObject.Find only returns active objects, so "Achievement" and "Leaderboard" must be
        // active here or SetActive throws on null. While they stay inactive, raycasts in Update
        // can't hit them.
        Adunion4Unity.Instance.CloseBanner();
        GameObject.Find("Achievement").SetActive(false);
        GameObject.Find("Leaderboard").SetActive(false);
        // Only the first instance becomes Mee and resets the player's starting health to 100.
        if (Mee == null)
        {
            Mee = this;
            Player.Availableinitialhealth = 100;
        }
        Allaudio = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts muted; 0 means
        // muted and 1 means sound on. Ontext is the object shown while muted.
        if (PlayerPrefs.GetInt(Upgradepage.Issoundmute) == 0)
        {
            Pausescreen.Ismute = true;
            Offtext.SetActive(false);
            Ontext.SetActive(true);
        }
        if (Pausescreen.Ismute)
        {
            for (int i = 0; i < Allaudio.Length; i++)
            {
                Allaudio[i].mute = true;
            }
        }

    }
    // Use this for initialization
    void Start()
    {
        // Pointcount is reset and the time scale restored to 1 in case the previous scene left the
        // game paused.
        Pointcount = 0;
        Time.timeScale = 1;
        // Returning from a level skips the intro. Bgcam renders nothing until Showbgnow turns it
        // on two seconds later, and the main camera is snapped to the end of Path1 with a
        // zero-time move.
        if (Upgradepage.Isfromlevel)
        {
            Invoke("Showbgnow", 2);
            Bgcam.GetComponent<Camera>().cullingMask = 0;
            // After a completed level the menu hides at 1s and the level page opens at 1.5s,
            // hidden behind the loading screen. Any other return hides the menu at once and opens
            // the inventory at 1s.
            if (Checklevelstatus.Showgroup == "Levelcomplete")
            {
                Invoke("Menudown", 1);
                Showloading();
                Invoke("Showlevelpageanim", 1.5f);
                iTween.MoveTo(GameObject.FindWithTag("MainCamera"), iTween.Hash("Path", iTweenPath.GetPath("Path1"), "time", 0, "easetype", "Linear"));
                Previousscene = "Menu";
                Invoke("Moveleft", 2);
            }
            else
            {
                Menudown();
                Showloading();
                Invoke("Showinventroy", 1);
                iTween.MoveTo(GameObject.FindWithTag("MainCamera"), iTween.Hash("Path", iTweenPath.GetPath("Path1"), "time", 0, "easetype", "Linear"));
                Previousscene = "Levelselection";
                // With no lives left, the energy popup is raised two seconds in, after the
                // inventory has appeared.
                if (PlayerPrefs.GetInt("GameLifes") < 1)
                {
                    Invoke("Makeenergyup", 2);
                }
            }
            Energuypage.Mee.Invoke("Checkenergiesnow", 2);
            iTween.FadeTo(Titlepreview, iTween.Hash("a", 0, "time", 0.01));
            iTween.FadeTo(Titlepreview, iTween.Hash("a", 1, "time", 0.15, "delay", 1));
        }
        else
        {
            // Fresh start: the menu children are made transparent at once and the whole group
            // slides to y 0 after 5 seconds, in step with the 6-second camera flight along Path1.
            // The icon appears at 6s and the camera sway starts at 8s.
            foreach (Transform Tm1 in Menugroup.transform)
            {
                iTween.FadeTo(Tm1.gameObject, iTween.Hash("a", 0, "time", 0.01));
            }
            foreach (Transform Tm1 in Signinset.transform)
            {
                iTween.FadeTo(Tm1.gameObject, iTween.Hash("a", 1, "time", 0.01));
            }
            iTween.MoveTo(Menugroup, iTween.Hash("y", 0, "time", 1, "delay", 5, "easetype", "Linear"));
            iTween.FadeTo(Bg, iTween.Hash("a", 1, "time", 0.5, "delay", 5, "easetype", "Linear"));
            iTween.FadeTo(Contract, iTween.Hash("a", 1, "time", 0.5, "delay", 0.5, "easetype", "Linear"));
            iTween.FadeTo(Killingspree, iTween.Hash("a", 1, "time", 0.5, "delay", 0.5, "easetype", "Linear"));
            iTween.FadeTo(Inventory, iTween.Hash("a", 1, "time", 0.5, "delay", 0.5, "easetype", "Linear"));
            iTween.FadeTo(Store, iTween.Hash("a", 1, "time", 0.5, "delay", 0.5, "easetype", "Linear"));
            iTween.FadeTo(Fbstatusbtn, iTween.Hash("a", 1, "time", 0.5, "delay", 0.5, "easetype", "Linear"));
            iTween.FadeTo(Settingbtn, iTween.Hash("a", 1, "time", 0.5, "delay", 0.5, "easetype", "Linear"));
            iTween.MoveTo(Signinset, iTween.Hash("y", 3.64, "time", 1, "delay", 5, "easetype", "Linear", "islocal", true));
            iTween.FadeTo(Headerbar, iTween.Hash("a", 1, "time", 0.01, "delay", 5));
            iTween.MoveTo(Headerbar, iTween.Hash("y", 3.66, "time", 1, "delay", 5, "easetype", "Linear"));
            iTween.MoveTo(GameObject.FindWithTag("MainCamera"), iTween.Hash("Path", iTweenPath.GetPath("Path1"), "time", 6, "easetype", "Linear"));
            Invoke("Showgplus", 6);
            Previousscene = Presentscene = "Menu";
            Invoke("Moveleft", 8);
            Energuypage.Mee.Invoke("Checkenergiesnow", 6);
            iTween.FadeTo(Loadingbg, iTween.Hash("a", 0, "time", 0.01));
            iTween.FadeTo(Titlepreview, iTween.Hash("a", 0, "time", 0.01));
            iTween.FadeTo(Titlepreview, iTween.Hash("a", 1, "time", 0.15, "delay", 6));
        }
        // Cleared here so the next load of this scene plays the intro unless the flag is set again
        // before then.
        Upgradepage.Isfromlevel = false;
        Levelselection.Mee.Isfromnavigated = "Menu";
        layerMasknew = 16384;
        layerMasknew = ~layerMasknew;
        Purchasesetup.SetActive(false);
        // Children of the quit popup start fully transparent.
        foreach (Transform Tm1 in Quitset.transform)
        {
            iTween.FadeTo(Tm1.gameObject, iTween.Hash("a", 0, "time", 0.01, "delay", 0.01));
        }
        iTween.FadeTo(GiftsPopUp.Instance.giftsBtn, iTween.Hash("a", 1, "time", 0.01, "delay", 0.5f));
        // Repeats every 5 seconds from 1 second on; the target method currently has an empty body.
        InvokeRepeating("CheckGoogleSignStatus", 1f, 5f);
        Invoke("runActionss", 6f);
        // The bonus popup opens at 4 seconds and its text is set to the same coin count that was
        // tested. CheckDailyCoins is called a second time to build the text.
        if (DailyBonus.CheckDailyCoins() > 0 && !DailyBonus_BM.dailyBonusOpened)
        {
            DailyBonus_BM.Instance.Invoke("Open", 4f);
            DailyBonus_BM.Instance.rewardTxt.text = string.Empty + DailyBonus.CheckDailyCoins();
            
        }
    }
    void Makeenergyup()
    {
        Energuypage.Mee.Energyup();
    }
    /// <summary>
    /// Turns on the video icon of the MainPainIcon type; Menuup does the same and Menudown hides
    /// it.
    /// </summary>
    void Showgplus()
    {
        Debug.Log("+++ Menupage.Showgplus");
        Adunion4Unity.Instance.isNeedMainPageIcon = true;
        Adunion4Unity.Instance.ShowVideoIcon(Adunion4Unity.IconType.MainPainIcon);
    }
    /// <summary>
    /// Asks AdManager to run its Menu-page actions for the current selected level; nothing happens
    /// without an AdManager instance.
    /// </summary>
    void runActionss()
    {
        if (AdManager.instance)
            AdManager.instance.RunActions(AdManager.PageType.Menu, Levelselection.Selectedlevel, 0);
    }
    public void CheckGoogleSignStatus()
    {
    }
    /// <summary>
    /// Runs each time this component is enabled, not only on the first load.
    /// </summary>
    private void OnEnable()
    {
        AdVedioCallBack.Instance.ShowDelayFullScreen("10");
    }
    void HandleauthenticationFailedEvent(string obj)
    {
        Debug.Log("Authentication failed :: " + obj);
    }

    void OnDisable()
    {
        Debug.Log("+++ Menupage.OnDisable");
    }

    void HandleauthenticationSucceededEvent(string obj)
    {
        CheckGoogleSignStatus();
    }
    /// <summary>
    /// A culling mask of 1 &lt;&lt; 4 makes Bgcam render only layer 4, undoing the mask of 0 set in
    /// Start.
    /// </summary>
    void Showbgnow()
    {
        Debug.Log("+++ Menupage.Showbgnow");
        Bgcam.GetComponent<Camera>().cullingMask = (1 << 4);
    }
    private void Update()
    {
        // Clicks are handled only on the frame the left button goes down, and only while a
        // Storepage exists and is not showing. A click over a canvas object returns early so it
        // doesn't also hit a world object behind it.
        if (Input.GetMouseButtonDown(0))
        {
            if (Storepage.Mee && !Storepage.Mee.Isshowing)
            {
                if (Checkforcanvasobjects.CheckForCanvasObjectsfunc())
                {
                    return;
                }
                // Requires a Camera on this same GameObject; the ray reaches up to 1000 units.
                ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit, 1000))
                {
                    Debug.Log("Hit transform ::: " + hit.transform.name);
                    // Dispatch compares the exact GameObject names in the scene, spaces included
                    // ("Gsign in"), so renaming an object disconnects its button.
                    if (hit.transform.name == "Contract")
                    {
                        // Hiding, the loading screen and the level page are staggered so the level
                        // page opens at 1.25s while the loading background still covers it.
                        Invoke("Menudown", 0.25f);
                        Invoke("Showloading", .25f);
                        Invoke("Showlevelpageanim", 1.25f);
                        Menusounds.Mee.Stopall(2);
                        Menusounds.Mee.Levelselectionsound();
                        Menusounds.Mee.Playbuttonsound(0);
                        Previousscene = "Menu";
                        Buttonanim(hit.transform.gameObject);
                    }
                    else if (hit.transform.name == "Inventory")
                    {
                        Invoke("Menudown", 0.25f);
                        Invoke("Showloading", 0.25f);
                        Invoke("Showinventroy", 1);
                        Currentupgradespage.Mee.Isinupgrade = "Menu";
                        // Picks the theme of the highest unlocked level, using 25 levels per
                        // cycle. For example level 27 gives 27 % 25 = 2, so index 1; level 25
                        // gives 0, which maps to index 24, the last slot. Level 1 gives index 0.
                        Levelselection.Selectedlevel = PlayerPrefs.GetInt(Upgradepage.Levelsunlocked);
                        int tempselectedlevel = Levelselection.Selectedlevel % 25;
                        if (tempselectedlevel != 0)
                        {
                            tempselectedlevel -= 1;
                        }
                        else
                            tempselectedlevel = 24;
                        Levelselection.Selectedthemenumber = Mathf.RoundToInt(Levelselection.Mee.Selectedtheme[tempselectedlevel]);
                        Menusounds.Mee.Stopall(2);
                        Menusounds.Mee.Levelselectionsound();
                        Menusounds.Mee.Playbuttonsound(0);
                        Previousscene = "Menu";
                        Presentscene = "Notmenu";
                        Buttonanim(hit.transform.gameObject);
                    }
                    else if (hit.transform.name == "Store")
                    {
                        Storepage.Mee.Storeup();
                        Menusounds.Mee.Playbuttonsound(0);
                        Buttonanim(hit.transform.gameObject);
                    }
                    // Runs after the branch above, so these three buttons get a second punch
                    // animation and button sound.
                    if (hit.transform.name == "Contract" || hit.transform.name == "Inventory" || hit.transform.name == "Store")
                    {
                        Buttonanim(hit.transform.gameObject);
                        Menusounds.Mee.Playbuttonsound(0);
                    }
                    if (hit.transform.name == "Yesbutton")
                    {
                        Application.Quit();
                    }
                    if (hit.transform.name == "Freedownloadclose")
                    {
                        Freegamepopupdown();
                        Menusounds.Mee.Playbuttonsound(3);
                    }
                    if (hit.transform.name == "Nobutton")
                    {
                        Buttonanim(hit.transform.gameObject);
                        Quitdown();
                        Application.CancelQuit();
                        Menusounds.Mee.Playbuttonsound(0);
                    }
                    if (hit.transform.name == "Gsign in")
                    {
                        Buttonanim(hit.transform.gameObject);
                        CheckGoogleSignStatus();
                    }
                    if (hit.transform.name == "Gsign out")
                    {
                        Buttonanim(hit.transform.gameObject);
                        Invoke("waitAndCheckImage", 1);
                        CheckGoogleSignStatus();
                    }
                    if (hit.transform.name == "Achievement")
                    {
                        AdManager.instance.ShowAchievements();
                        Buttonanim(hit.transform.gameObject);
                    }
                    if (hit.transform.name == "Leaderboard")
                    {
                        AdManager.instance.ShowLeaderBoards();
                        Buttonanim(hit.transform.gameObject);
                    }
                    if (hit.transform.name == "Buyfull")
                    {
                        AdManager.instance.BuyItem(6, false, null);
                        Buttonanim(hit.transform.gameObject);
                        Menusounds.Mee.Playbuttonsound(3);
                    }
                    // About and Help hide the main settings group and show their own panel. The
                    // flags tell a later Settingsclose to step back to the settings group instead
                    // of closing the popup.
                    if (hit.transform.name == "About")
                    {
                        Setgroup.SetActive(false);
                        ABoutset.SetActive(true);
                        Isaboutclicked = true;
                        Ishelpclicked = false;
                        Menusounds.Mee.Playbuttonsound(3);
                    }
                    if (hit.transform.name == "Help")
                    {
                        Setgroup.SetActive(false);
                        Helpset.SetActive(true);
                        Ishelpclicked = true;
                        Isaboutclicked = false;
                        Menusounds.Mee.Playbuttonsound(3);
                    }
                    else if (hit.transform.name == "Settingsclose" && Isaboutclicked)
                    {
                        if (ABoutset.activeSelf)
                        {
                            ABoutset.SetActive(false);
                            Setgroup.SetActive(true);
                        }
                        else
                        {
                            SettingsPopupdown();
                        }
                        Menusounds.Mee.Playbuttonsound(3);
                    }
                    else if (hit.transform.name == "Settingsclose" && Ishelpclicked)
                    {
                        if (Helpset.activeSelf)
                        {
                            Helpset.SetActive(false);
                            Setgroup.SetActive(true);
                        }
                        else
                        {
                            SettingsPopupdown();
                        }
                        Menusounds.Mee.Playbuttonsound(3);
                    }
                    else if (hit.transform.name == "Settingsclose")
                    {
                        SettingsPopupdown();
                        Menusounds.Mee.Playbuttonsound(3);
                    }
                    // Opening settings always resets to the main settings group with About and
                    // Help hidden.
                    if (hit.transform.name == "Settings")
                    {
                        Buttonanim(hit.transform.gameObject);
                        Settingspopupopen();
                        ABoutset.SetActive(false);
                        Helpset.SetActive(false);
                        Setgroup.SetActive(true);
                        Menusounds.Mee.Playbuttonsound(3);
                    }
                    if (hit.transform.name == "Notification_Off")
                    {
                        // Clearing both flags makes the next Settingsclose close the whole popup.
                        Ishelpclicked = Isaboutclicked = false;
                        Menusounds.Mee.Playbuttonsound(3);
                    }
                    if (hit.transform.name == "Notification_On")
                    {
                        Ishelpclicked = Isaboutclicked = false;
                        Menusounds.Mee.Playbuttonsound(3);
                    }
                    if (hit.transform.name == "Soundbtn")
                    {
                        Ishelpclicked = Isaboutclicked = false;
                        // Ontext active means sound is currently off. The click unmutes, stores 1
                        // and shows Offtext; otherwise it mutes, stores 0 and shows Ontext. The
                        // pref is written only when the mute flag actually changes.
                        if (Ontext.activeSelf)
                        {
                            if (Pausescreen.Ismute)
                            {
                                Pausescreen.Ismute = false;
                                PlayerPrefs.SetInt(Upgradepage.Issoundmute, 1);
                            }
                            for (int i = 0; i < Allaudio.Length; i++)
                            {
                                Allaudio[i].mute = false;
                            }
                            Ontext.SetActive(false);
                            Offtext.SetActive(true);
                        }
                        else
                        {
                            if (!Pausescreen.Ismute)
                            {
                                Pausescreen.Ismute = true;
                                PlayerPrefs.SetInt(Upgradepage.Issoundmute, 0);
                            }
                            for (int i = 0; i < Allaudio.Length; i++)
                            {
                                Allaudio[i].mute = true;
                                
                            }
                            Ontext.SetActive(true);
                            Offtext.SetActive(false);
                        }
                        Menusounds.Mee.Playbuttonsound(3);
                    }

                    if (hit.transform.name == "GiftsBtn")
                    {
                        GiftsPopUp.Instance.Show();
                    }
                    if (hit.transform.name == "GiftsClose")
                    {
                        GiftsPopUp.Instance.Close();
                    }

                    if(hit.transform.name == "VideoBtn")
                    {
                        Addenergyafterwatchingvideo();
                    }

                }
            }
        }
    }

    /// <summary>
    /// A life is added only when the ad callback reports true. Nothing is shown when no AdManager
    /// instance exists.
    /// </summary>
    private void Addenergyafterwatchingvideo()
    {
        if (AdManager.instance)
            AdManager.instance.ShowRewardVideoWithCallback(
                delegate (bool result)
                {
                    if (result)
                        CountTimer.Instance.AddLives(1);
                }
            );
    }

    void waitAndCheckImage()
    {
        Debug.Log("+++ Menupage.waitAndCheckImage");
    }
    /// <summary>
    /// Reverse of Menudown: children are made transparent and the group snaps back to y 0 in 0.02s,
    /// then the items fade in from 0.5s. Presentscene becomes "Menu" after 2s, a pending
    /// Changepresent is cancelled, and the camera sway restarts at 4s.
    /// </summary>
    public void Menuup()
    {
        Debug.Log("+++ Menupage.Menuup");
        Adunion4Unity.Instance.isNeedMainPageIcon = true;
        Adunion4Unity.Instance.ShowVideoIcon(Adunion4Unity.IconType.MainPainIcon);
        foreach (Transform Tm1 in Menugroup.transform)
        {
            iTween.FadeTo(Tm1.gameObject, iTween.Hash("a", 0, "time", 0.01));
        }
        iTween.MoveTo(Menugroup, iTween.Hash("y", 0, "time", 0.02));
        iTween.FadeTo(Bg, iTween.Hash("a", 1, "time", 0.5, "delay", 0.5, "easetype", "Linear"));
        iTween.FadeTo(Contract, iTween.Hash("a", 1, "time", 0.5, "delay", 0.65, "easetype", "Linear"));
        iTween.FadeTo(Killingspree, iTween.Hash("a", 1, "time", 0.5, "delay", 0.5, "easetype", "Linear"));
        iTween.FadeTo(Inventory, iTween.Hash("a", 1, "time", 0.5, "delay", 0.5, "easetype", "Linear"));
        iTween.FadeTo(Store, iTween.Hash("a", 1, "time", 0.5, "delay", 0.5, "easetype", "Linear"));
        iTween.FadeTo(Fbstatusbtn, iTween.Hash("a", 1, "time", 0.5, "delay", 0.5, "easetype", "Linear"));
        iTween.FadeTo(Settingbtn, iTween.Hash("a", 1, "time", 0.5, "delay", 0.5, "easetype", "Linear"));
        foreach (Transform Tm1 in Signinset.transform)
        {
            iTween.FadeTo(Tm1.gameObject, iTween.Hash("a", 1, "time", 0.01));
        }
        iTween.MoveTo(Signinset, iTween.Hash("y", 3.64, "time", 1, "delay", 0.0, "easetype", "Linear", "islocal", true));
        iTween.MoveTo(Upgradepage.Mee.Storebtn, iTween.Hash("y", 3.67, "time", 0.15, "delay", 1, "easetype", "Linear"));
        Invoke("Changetomenu", 2);
        CancelInvoke("Changepresent");
        Invoke("Moveright", 4);
        // After 4 seconds, stops any pending Hideautopopup call on Levelselection.
        Invoke("Cancelhide", 4);
        CheckGoogleSignStatus();
    }
    void Cancelhide()
    {
        Levelselection.Mee.CancelInvoke("Hideautopopup");
    }
    /// <summary>
    /// The group drops to y -10 at once while the items fade out staggered: Store at 0.2s,
    /// Inventory 0.3s, Killingspree 0.4s, Contract 0.5s, Bg 0.55s. The header bar stays at y 3.66
    /// and fades in.
    /// </summary>
    public void Menudown()
    {
        Debug.Log("+++ Menupage.Menudown");
        Adunion4Unity.Instance.isNeedMainPageIcon = false;
        Adunion4Unity.Instance.HiddenVideoIcon();
        iTween.MoveTo(Menugroup, iTween.Hash("y", -10, "time", 0.02, "delay", 0.02));
        iTween.FadeTo(Bg, iTween.Hash("a", 0, "time", 0.15, "delay", 0.55, "easetype", "Linear"));
        iTween.FadeTo(Contract, iTween.Hash("a", 0, "time", 0.15, "delay", 0.5, "easetype", "Linear"));
        iTween.FadeTo(Killingspree, iTween.Hash("a", 0, "time", 0.15, "delay", 0.4, "easetype", "Linear"));
        iTween.FadeTo(Inventory, iTween.Hash("a", 0, "time", 0.15, "delay", 0.3, "easetype", "Linear"));
        iTween.FadeTo(Store, iTween.Hash("a", 0, "time", 0.15, "delay", 0.2, "easetype", "Linear"));
        iTween.MoveTo(Signinset, iTween.Hash("y", 50, "time", 0.015, "delay", 0.02, "easetype", "Linear"));
        iTween.MoveTo(Headerbar, iTween.Hash("y", 3.66, "time", 0.01, "delay", 0.0, "easetype", "easeoutback"));
        iTween.FadeTo(Headerbar, iTween.Hash("a", 1, "time", 0.25, "delay", 0.2, "easetype", "easeoutback"));
        iTween.MoveTo(Upgradepage.Mee.Storebtn, iTween.Hash("y", 15, "time", 0.15, "delay", 0.4, "easetype", "Linear"));
        // Cancelling Changetomenu lets the later of Menuup and Menudown decide Presentscene.
        // Cancelling both sway timers stops the camera ping-pong until Menuup restarts it.
        CancelInvoke("Changetomenu");
        Invoke("Changepresent", 2);
        CancelInvoke("Moveleft");
        CancelInvoke("Moveright");
    }
    public void Quitup()
    {
        // Sets the flag only; no movement or fade happens here.
        Isquitshowing = true;
    }
    public void Quitdown()
    {
    }
    #region Freegamepopup
    /// <summary>
    /// Slides the popup to y 0 after 0.25s, then fades its background, panel, download button and
    /// close button in between 0.5s and 0.7s.
    /// </summary>
    public void Freegamepopupopen()
    {
        Isfreegamepopup = true;
        iTween.MoveTo(Freegameset, iTween.Hash("y", 0, "time", 0.15, "delay", 0.25));
        iTween.FadeTo(Freegamebg, iTween.Hash("a", 1, "time", 0.15, "delay", 0.5, "easetype", "Linear"));
        iTween.FadeTo(Freepopupbg, iTween.Hash("a", 1, "time", 0.15, "delay", 0.5, "easetype", "Linear"));
        iTween.FadeTo(Freedownloadbtn, iTween.Hash("a", 1, "time", 0.15, "delay", 0.6, "easetype", "Linear"));
        iTween.FadeTo(Freeclosebtn, iTween.Hash("a", 1, "time", 0.15, "delay", 0.7, "easetype", "Linear"));
    }
    public void Freegamepopupdown()
    {
        Isfreegamepopup = false;
        // The popup moves back to y 50 only after 0.5s, so the fades starting at 0.3s to 0.5s
        // mostly finish before it leaves.
        iTween.MoveTo(Freegameset, iTween.Hash("y", 50, "time", 0.15, "delay", 0.5));
        iTween.FadeTo(Freegamebg, iTween.Hash("a", 0, "time", 0.15, "delay", 0.3, "easetype", "Linear"));
        iTween.FadeTo(Freepopupbg, iTween.Hash("a", 0, "time", 0.15, "delay", 0.3, "easetype", "Linear"));
        iTween.FadeTo(Freedownloadbtn, iTween.Hash("a", 0, "time", 0.15, "delay", 0.4, "easetype", "Linear"));
        iTween.FadeTo(Freeclosebtn, iTween.Hash("a", 0, "time", 0.15, "delay", 0.5, "easetype", "Linear"));
    }
    #endregion
    void Changepresent()
    {
        Presentscene = "Notmenu";
    }
    void Changetomenu()
    {
        Presentscene = "Menu";
    }
    /// <summary>
    /// Uses one random index both for the sprite and for which loading text is shown, so
    /// Loadingtexts should line up with Randomsprites. Randomsprites must not be empty, or the
    /// index 0 returned by Random.Range(0, 0) is out of range.
    /// </summary>
    public void Showloading()
    {
        int randomint = Random.Range(0, Randomsprites.Length);
        Loadingsprite.GetComponent<SpriteRenderer>().sprite = Randomsprites[randomint];
        for (int i = 0; i < Loadingtexts.Length; i++)
        {
            if (i == randomint)
            {
                Loadingtexts[i].SetActive(true);
                iTween.MoveTo(Loadingtexts[i].gameObject, iTween.Hash("y", -3.12, "time", 0.05, "delay", 0.25, "islocal", true));
            }
            else
            {
                Loadingtexts[i].SetActive(false);
                iTween.MoveTo(Loadingtexts[i].gameObject, iTween.Hash("y", -10, "time", 0.01, "islocal", true));
            }
        }
        // The background fades in at 0.25s and back out at 2.25s, matching when Isloading is
        // cleared.
        iTween.FadeTo(Loadingbg, iTween.Hash("a", 1, "time", 0.05, "delay", 0.25, "easetype", "Linear"));
        iTween.FadeTo(Loadingbg, iTween.Hash("a", 0, "time", 0.25, "delay", 2.25, "easetype", "Linear"));
        Isloading = true;
        // The pending clear is cancelled first, so each call restarts the 2.25s window instead of
        // an earlier call clearing Isloading too soon.
        CancelInvoke("Makeloadingfalse");
        Invoke("Makeloadingfalse", 2.25f);
        print("Showloading");
        Debug.Log("+++ Menupage.Showloading()");
    }
    /// <summary>
    /// Runs the same loading sequence as Showloading, without the print call.
    /// </summary>
    void Showloading1()
    {
        int randomint = Random.Range(0, Randomsprites.Length);
        Loadingsprite.GetComponent<SpriteRenderer>().sprite = Randomsprites[randomint];
        for (int i = 0; i < Loadingtexts.Length; i++)
        {

            if (i == randomint)
            {
                Loadingtexts[i].SetActive(true);
                iTween.MoveTo(Loadingtexts[i].gameObject, iTween.Hash("y", -3.12, "time", 0.05, "delay", 0.25, "islocal", true));
            }
            else
            {
                Loadingtexts[i].SetActive(false);
                iTween.MoveTo(Loadingtexts[i].gameObject, iTween.Hash("y", -10, "time", 0.01, "islocal", true));
            }
        }
        iTween.FadeTo(Loadingbg, iTween.Hash("a", 1, "time", 0.05, "delay", 0.25, "easetype", "Linear"));
        iTween.FadeTo(Loadingbg, iTween.Hash("a", 0, "time", 0.25, "delay", 2.25, "easetype", "Linear"));
        Isloading = true;
        CancelInvoke("Makeloadingfalse");
        Invoke("Makeloadingfalse", 2.25f);
        Debug.Log("+++ Menupage.Showloading1()");
    }
    void Makeloadingfalse()
    {
        Isloading = false;
        Debug.Log("+++ Menupage.Makeloadingfalse : " + Presentscene + " | " + Previousscene);
    }
    void Showlevelpageanim()
    {
        Debug.Log("+++ Menupage.Showlevelpageanim()");
        Levelselection.Mee.Showlevelpage();
    }
    void Showinventroy()
    {
        Debug.Log("+++ Menupage.Showinventroy");
        Levelselection.Mee.Gotoupgradepage();
    }
    void Purchasegunsetupstatus()
    {
        Debug.Log("+++ Menupage.Purchasegunsetupstatus");
        // Reads index 1 of the stored unlock strings, so each string must be at least two
        // characters long. With 2 levels unlocked it offers the assault gun, with 3 the sniper,
        // each only when that character isn't '1'.
        if (PlayerPrefs.GetInt(Upgradepage.Levelsunlocked) == 2 && PlayerPrefs.GetString(Upgradepage.Assaultgunsunlocked).ToCharArray()[1] != '1')
        {
            Purchasesetup.SetActive(true);
            Purchasegun.Mee.Issniper = false;
            if (Purchasegun.Mee && !Purchasegun.Mee.Issniper)
            {
                Purchasegun.Mee.Purchaseassault(0);
            }
        }
        if (PlayerPrefs.GetInt(Upgradepage.Levelsunlocked) == 3 && PlayerPrefs.GetString(Upgradepage.Snippergunsunlocked).ToCharArray()[1] != '1')
        {
            Purchasesetup.SetActive(true);
            Purchasegun.Mee.Issniper = true;
            if (Purchasegun.Mee && Purchasegun.Mee.Issniper)
            {
                Purchasegun.Mee.Purchasesniper(0);
            }
        }
    }
    /// <summary>
    /// Hides the video icon while settings are open; SettingsPopupdown shows it again and moves the
    /// group back to y 30.
    /// </summary>
    void Settingspopupopen()
    {
        Debug.Log("+++ Menupage.Settingspopupopen");
        Adunion4Unity.Instance.HiddenVideoIcon();
        Issettingsopen = true;
        iTween.MoveTo(Settinggrp, iTween.Hash("y", 0, "time", 0.15, "delay", 0.15));
    }
    void SettingsPopupdown()
    {

        Debug.Log("+++ Menupage.SettingsPopupdown");
        Adunion4Unity.Instance.ShowVideoIcon(Adunion4Unity.IconType.MainPainIcon);
        Issettingsopen = false;
        iTween.MoveTo(Settinggrp, iTween.Hash("y", 30, "time", 0.25, "delay", 0.15));
    }
    /// <summary>
    /// A negative punch squashes the button on x and y for 0.75s before it springs back.
    /// </summary>
    void Buttonanim(GameObject obj)
    {
        iTween.PunchScale(obj, iTween.Hash("x", -0.1, "y", -0.1, "time", 0.75, "easetype", "Linear"));
    }
    /// <summary>
    /// Moveleft and Moveright schedule each other every 10 seconds, swaying Normalcam between local
    /// x 0 and 0.05 until Menudown cancels both.
    /// </summary>
    void Moveleft()
    {
        iTween.MoveTo(Normalcam, iTween.Hash("x", 0f, "time", 10, "easetype", "easeinoutback", "islocal", true));
        Invoke("Moveright", 10);
    }
    void Moveright()
    {
        iTween.MoveTo(Normalcam, iTween.Hash("x", 0.05f, "time", 10, "easetype", "easeinoutback", "islocal", true));
        Invoke("Moveleft", 10);
    }
}
