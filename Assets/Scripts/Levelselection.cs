/*
 * Runs the level-selection map: a strip of level buttons that can be dragged sideways, a details
 * popup for the chosen level, a rating popup, and looping background animations. Showlevelpage
 * brings the map in, turns input on one second later, scrolls toward the highest unlocked level,
 * walks a marker icon there and, if no popup is open, opens that level's popup. Hidelevelpage
 * takes the map away again. Update turns each press into either a drag of Levelset or a tap, and
 * taps go to Clickcontrol, which acts on the hit object's name. Exits to the menu or upgrade
 * screens are chained through timed Invoke calls, with showcount telling Shownow where to go, and
 * the unlocked count is read from PlayerPrefs under Upgradepage.Levelsunlocked.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.Advertisements;
using Facebook.Unity;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms;

public class Levelselection : MonoBehaviour {
    public GameObject Levels;
    public GameObject Levelset;
    /// <summary>
    /// Checklevels puts one of these two sprites on each level button, depending on whether its
    /// number is at most the unlocked count.
    /// </summary>
    public Sprite Locked;
    public Sprite Unlocked;
    /// <summary>
    /// Root of the level details popup. Levelselpopup moves it to y 0 to show it, and
    /// Levelselpopdown moves it to y 20 to hide it.
    /// </summary>
    public GameObject Levelselpopupobj;
    public GameObject Bg;
    public GameObject Character1;
    public GameObject Character2;
    public GameObject Popupclosebtn;
    public GameObject Location;
    public GameObject Textbg;
    public GameObject Cashicon;
    public GameObject Skillicon;
    public GameObject Snipergun;
    public GameObject Assaultgun;
    public GameObject Playbtn;
    public GameObject Locationicon;
    public GameObject Upgradebtn1;
    public GameObject Upgradebbtn2;
    public GameObject Backbtn;
    public GameObject Energy;
    public GameObject Levelnumberset;
    public GameObject Storebtn;
    public GameObject Levelsbackground;
    /// <summary>
    /// Marker placed 0.31 units below the chosen button. Start records its starting position so
    /// Levelselpopdown can put it back, and its children Levelselected1 and Levelselected2 are the
    /// two pulsing rings.
    /// </summary>
    public GameObject Levelselected;
    /// <summary>
    /// Activated over the chosen button. Smoothvalue drives its orthographic size during the zoom
    /// tween, and Levelselpopdown deactivates it.
    /// </summary>
    public GameObject Highlighcamera;
    public GameObject Levelbarobj;
    public GameObject Leveldotlinces;
    public GameObject Leveldotlincesvertical;
    public GameObject Leveldot2;
    public GameObject LeveldotV2;
    public GameObject Helicopter1;
    public GameObject Helicopter2;
    public GameObject Profilepic;
    public GameObject Cloudsimg;

    public GameObject Ratepopupset;
    public GameObject Rateblackbg;
    public GameObject Ratepopup;
    public GameObject Ratecharacter;
    public GameObject Ratepatch1;
    public GameObject Ratepatch2;
    public GameObject Ratestar1;
    public GameObject Ratestar2;
    public GameObject Ratestar3;
    public GameObject Ratestar4;
    public GameObject Ratestar5;
    public GameObject Ratego;
    public GameObject Rateclose;
    public GameObject Unlockalllevelsbtn;
    public GameObject Unlockalllevelspopup;

    public TextMesh Locationtext1;
    public TextMesh Locationtext2;
    public TextMesh Killtarget;
    public TextMesh Findtext;
    public TextMesh Cashtext;
    public TextMesh Skilltext;
    public TextMesh Rewardtext;
    public TextMesh Ratetext;


    /// <summary>
    /// True while the details popup is shown. Update skips drag scrolling while it is set, so the
    /// map stays still under the popup.
    /// </summary>
    bool Isopened = false;
    /// <summary>
    /// Gates all input in Update. Showtrue sets it one second after Showlevelpage, and
    /// Hidelevelpage clears it at once.
    /// </summary>
    bool Isshowing = false;
    /// <summary>
    /// Holds the number of the last tapped level button. Showlevelpage overwrites it with the
    /// unlocked count, and Shownowpopup sets it again before opening that level.
    /// </summary>
    public int Levelnumber = 0;
    public string Levelselectpopup = "****************"; 

    /// <summary>
    /// Static, so other classes can read it. It is set when a popup opens, indexes
    /// Assignrewardamount as level minus one, and is passed to AdManager.
    /// </summary>
    public static int Selectedlevel;
    /// <summary>
    /// Rounded from Selectedtheme at Showlevelnumber. Selectedtheme therefore needs an entry for
    /// each of the 25 slots 0 to 24.
    /// </summary>
    public static int Selectedthemenumber;
    public float[] Selectedtheme;
    /// <summary>
    /// These arrays are indexed by Showlevelnumber (0 to 24), just like the icon and location
    /// arrays below. Assignfindtext and Assignkilltext are indexed by Assigntextnumber (0 to 49),
    /// and Assignrewardamount by level number minus one.
    /// </summary>
    public Vector3[] Enemyiconpositions1;

    public Vector3[] Enemyiconpositions2;
    public Sprite[] Assingememyicon1;
    public Sprite[] Assingenemyicon2;
    public Sprite[] Assignlocationicon;
    public string[] Assignlocationname;
    public string[] Assignkilltext;
    public string[] Assignfindtext;
    public string[] Assignrewardamount;
    /// <summary>
    /// Original position of Levelselected, captured in Start.
    /// </summary>
    Vector3 Startpos;

    /// <summary>
    /// Static instance, set in Awake, through which other classes reach this component.
    /// </summary>
    public static Levelselection Mee;
    public string Isfromnavigated = "Menu";
    /// <summary>
    /// The two pulse rings found under Levelselected in Start. Scalein and Scaleout animate them in
    /// turn.
    /// </summary>
    GameObject Levelsel1;
    GameObject Levelsel2;
    public GameObject Discountset;




    /// <summary>
    /// Mee is assigned here rather than in Start, so that other components can reach it during
    /// their own Start.
    /// </summary>
    private void Awake()
    {
        Mee = this;
    }

    void Start()
    {
        // Gives the buttons their locked or unlocked sprites right away. Showlevelpage repeats
        // this three seconds after each opening.
        Checklevels();
        // Horizontal range, in world x, that the dragged Levelset is clamped to in Update.
        Minlimit = -185;
        Maxlimit = 0;

        // Must run before any popup moves the marker, because Levelselpopdown restores this exact
        // value.
        Startpos = Levelselected.transform.position;

        // All popup parts start at zero alpha, so they stay invisible until Levelselpopup fades
        // them in.
        iTween.ColorTo(Bg, iTween.Hash("a", 0, "time", 0.01f));
        iTween.ColorTo(Character1, iTween.Hash("a", 0, "time", 0.01f));
        iTween.ColorTo(Character2, iTween.Hash("a", 0, "time", 0.01f));
        iTween.ColorTo(Popupclosebtn, iTween.Hash("a", 0, "time", 0.01f));
        iTween.ColorTo(Locationicon, iTween.Hash("a", 0, "time", 0.01f));
        iTween.ColorTo(Location, iTween.Hash("a", 0, "time", 0.01f));
        iTween.ColorTo(Killtarget.gameObject, iTween.Hash("a", 0, "time", 0.01f));
        iTween.ColorTo(Findtext.gameObject, iTween.Hash("a", 0, "time", 0.01f));
        iTween.ColorTo(Cashicon, iTween.Hash("a", 0, "time", 0.01f));
        iTween.ColorTo(Skillicon, iTween.Hash("a", 0, "time", 0.01f));
        iTween.ColorTo(Upgradebtn1, iTween.Hash("a", 0, "time", 0.01f));
        iTween.ColorTo(Upgradebbtn2, iTween.Hash("a", 0, "time", 0.01f));
        iTween.ColorTo(Snipergun, iTween.Hash("a", 0, "time", 0.01f));
        iTween.ColorTo(Assaultgun, iTween.Hash("a", 0, "time", 0.01f));
        iTween.ColorTo(Rewardtext.gameObject, iTween.Hash("a", 0, "time", 0.01f));
        iTween.ColorTo(Playbtn, iTween.Hash("a", 0, "time", 0.01f));
        iTween.ColorTo(Textbg, iTween.Hash("a", 0, "time", 0.01f));

        // The top bar slides in after 5.5 s on a normal start, or after 0.5 s when
        // Upgradepage.Isfromlevel is set.
        if (!Upgradepage.Isfromlevel)
        {
            iTween.MoveTo(Energy, iTween.Hash("y", 3.67f, "time", 0.5f, "delay", 5.5f, "easetype", "Linear"));
            iTween.MoveTo(Levelnumberset, iTween.Hash("y", 3.63f, "time", 0.5f, "delay", 5.5f, "easetype", "Linear"));
            iTween.MoveTo(Storebtn, iTween.Hash("y", 3.67f, "time", 0.5f, "delay", 5.5f, "easetype", "Linear"));
        }
        else
        {
            iTween.MoveTo(Energy, iTween.Hash("y", 3.67f, "time", 0.5f, "delay", 0.5f, "easetype", "Linear"));
            iTween.MoveTo(Levelnumberset, iTween.Hash("y", 3.63f, "time", 0.5f, "delay", 0.5f, "easetype", "Linear"));
            iTween.MoveTo(Storebtn, iTween.Hash("y", 3.67f, "time", 0.5f, "delay", 0.5f, "easetype", "Linear"));
        }


        // The map starts hidden. This call also leaves Isshowing false, so Update ignores input
        // until Showlevelpage runs.
        Hidelevelpage();

        // The mask hits every layer except layer 14. Only the mouse-down raycast for the back
        // button uses it; the tap raycast on release uses no mask.
        layerMasknew = 1 << 14;
        layerMasknew = ~layerMasknew;

        // Both children must exist, because .gameObject on a missing child throws.
        Levelsel1 = Levelselected.transform.FindChild("Levelselected1").gameObject;
        Levelsel2 = Levelselected.transform.FindChild("Levelselected2").gameObject;

        iTween.ColorTo(Levelsel1, iTween.Hash("a", 0, "time", 0, "easetype", "Linear"));
        iTween.ColorTo(Levelsel2, iTween.Hash("a", 0, "time", 0, "easetype", "Linear"));

        Upgradepage.Mee.Levelnumtext.text = "" + PlayerPrefs.GetInt(Upgradepage.Levelsunlocked);
        Showlevelnumber = PlayerPrefs.GetInt(Upgradepage.Levelsunlocked);

        // Takes the unlocked count minus one, or 24 when the count is a multiple of 25. For
        // example, 30 gives 29 and 50 gives 24. Showlevelpopup recomputes this value before
        // Assignvalues indexes with it.
        if (Showlevelnumber % 25 != 0)
        {
            Showlevelnumber -= 1;
        }
        else
        {
            Showlevelnumber = 24;
        }
        // Stays hidden until CheckUnlockallbutton decides, three seconds after Showlevelpage.
        Unlockalllevelsbtn.SetActive(false);

    }







    /// <summary>
    /// Each frame this decides between drag and tap. A press records the start x, a held press
    /// measures Diff, and the release either keeps the drag scrolling for one more second or
    /// raycasts a tap. While the strip is free, it eases toward its target.
    /// </summary>
    void Update()
    {

        #region testing
        // Keyboard shortcuts for opening and closing the rating popup.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Ratepopupopen();
        }

        if (Input.GetKeyDown(KeyCode.C))
        {
            Ratepopupdown();
        }
        #endregion

        // Nothing below runs while the map is hidden or during its first second on screen.
        if (!Isshowing)
            return;

        // Presses are ignored while the store page or the unlock-all popup is up.
        if (Input.GetMouseButtonDown(0) && Storepage.Mee && !Storepage.Mee.Isshowing && !Unlockalllevelspopup.activeSelf)
        {
            #region checkForCanvasObjects
            // Presses that land on a canvas UI element are left to that UI.
            if (Checkforcanvasobjects.CheckForCanvasObjectsfunc())
            {
                return;
            }
            #endregion

            // Pos1 and Initialpos are the drag origin. Isreleased starts true, so a plain tap does
            // not scroll the strip.
            Pos1 = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition).x;
            Initialpos = Levelset.transform.position;
            Isreleased = true;
            ray = this.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            // Only the back button reacts on press. Every other button reacts on release through
            // Clickcontrol.
            if (Physics.Raycast(ray, out hit, 1000.0f, layerMasknew))
            {
                if (hit.transform.name == "Backbtn")
                {
                    Debug.Log("+++++ click Backbtn");
                    // Timed exit: the popup closes at 0.25 s, the map hides at 0.75 s, loading
                    // shows now, and Shownow runs at 1.5 s. Because showcount is 2, Shownow brings
                    // up the menu page.
                    Invoke("Levelselpopdown", 0.25f);
                    Invoke("Hidelevelpage", 0.75f);
                    showcount = 2;
                    Invoke("Showloadingnow", 0.0f);
                    Invoke("Shownow", 1.5f);
                    Buttonanim(hit.transform.gameObject);

                    // Swaps to the menu music and plays the back-button sound.
                    Menusounds.Mee.Stopall(2);
                    Menusounds.Mee.Menu2();
                    Menusounds.Mee.Playbuttonsound(3);
                    Upgradepage.Mee.Levelnumtext.text = "" + PlayerPrefs.GetInt(Upgradepage.Levelsunlocked);

                }
            }
        }

        // Runs on the press frame as well, so Diff is always fresh before the release check below.
        if (Input.GetMouseButton(0) && Storepage.Mee && !Storepage.Mee.Isshowing)
        {

            Pos2 = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition).x;
            Diff = Pos2 - Pos1;


            // A finger movement beyond 0.1 world units counts as a drag. A pending Maleisrelase is
            // cancelled so the strip keeps following the finger.
            if (Mathf.Abs(Diff) > 0.1f)
            {
                Isreleased = false;
                CancelInvoke("Maleisrelase");
            }


        }

        // The same store, popup and canvas guards as on press.
        if (Input.GetMouseButtonUp(0) && Storepage.Mee && !Storepage.Mee.Isshowing && !Unlockalllevelspopup.activeSelf)
        {
            #region checkForCanvasObjects
            if (Checkforcanvasobjects.CheckForCanvasObjectsfunc())
            {
                return;
            }
            #endregion

            // After a drag, the strip keeps easing for one more second before Maleisrelase stops
            // it.
            if (Mathf.Abs(Diff) > 0.1f)
            {
                Invoke("Maleisrelase", 1.0f);
            }
            else
            {
                // A tap raycasts with no layer mask and stores the result in the hit field, which
                // Clickcontrol then reads.
                ray = this.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit, 1000.0f))
                {
                    Clickcontrol(hit.transform.gameObject);
                }
            }
        }


        // Scrolling runs only while dragging, or during the one second after a drag, and never
        // while the popup is open.
        if (!Isreleased && !Isopened)
        {
            // If the strip is already outside the allowed range, it is snapped back to the edge
            // before easing.
            Currentpos = Levelset.transform.position;
            if (Currentpos.x < Minlimit)
            {
                Currentpos.x = Minlimit;
                Levelset.transform.position = Currentpos;
            }
            if (Currentpos.x > Maxlimit)
            {
                Currentpos.x = Maxlimit;
                Levelset.transform.position = Currentpos;
            }

            // The target is the drag start plus twice the finger movement, clamped to the range.
            // For example, a start x of -40 with Diff 3 gives -34; at 50 fps, Lerp then closes 10%
            // of the remaining gap each frame.
            float x = Initialpos.x + Diff * 2.0f;
            x = Mathf.Clamp(x, Minlimit, Maxlimit);
            Levelset.transform.position = Vector3.Lerp(Levelset.transform.position, new Vector3(x, Initialpos.y, Initialpos.z), Time.deltaTime * 5.0f);
        }

    }

    void Storeclose()
    {
        Storepage.Mee.Storedown();
    }

    /// <summary>
    /// Ends the eased scrolling. It is scheduled one second after a drag is released and cancelled
    /// if a new drag begins.
    /// </summary>
    void Maleisrelase()
    {
        Isreleased = true;
    }

    /// <summary>
    /// Acts on a tapped object by its name. The first chain handles closing, level buttons and the
    /// exit buttons. The later checks read the shared hit field, which holds the same object, to
    /// add button animation and sound and to handle the rating and discount buttons.
    /// </summary>
    void Clickcontrol(GameObject obj)
    {

        // Background, close, energy and cash taps all close the details popup.
        if (obj.name == "Bg" || obj.name == "Popclose" || obj.name == "Energybtn" || obj.name == "Cashbtn")
        {
            Islevelopened = false;
            Levelselpopdown();

        }
        else if (obj.transform.name.Contains("Level") && obj.transform.parent.name == Levels.name)
        {
            // Tapping any level button while a popup is open only closes that popup; a second tap
            // is needed to open another level.
            if (Islevelopened)
            {
                Levelselpopdown();
                Islevelopened = false;

            }
            else
            {

                // The number comes from the text after the first five characters of the name, so
                // "Level12" gives 12. A name in any other form throws.
                Levelnumber = int.Parse(obj.transform.name.Substring(5));
                // Unlocked levels open their popup and cancel the pending automatic popup. Locked
                // levels send the player to the store's unlock-all offer instead.
                if (Levelnumber <= PlayerPrefs.GetInt(Upgradepage.Levelsunlocked))
                {
                    CancelInvoke("Shownowpopup");
                    Showlevelpopup(obj);
                }
                else
                {
                    if (Storepage.Mee)
                    {
                        Storepage.Mee.Unlockalllevls();
                    }
                }
            }

        }
        else if (obj.name == "Play")
        {
            // Play first goes to the upgrade screen. Because showcount is 1, Shownow calls
            // Gotoupgradepage, which sets showcount to 3 and schedules Shownow again.
            Invoke("Levelselpopdown", 0.25f);
            Invoke("Hidelevelpage", .75f);
            showcount = 1;
            Invoke("Showloadingnow", 0.5f);
            Invoke("Shownow", 1.25f);
            // Marks where to return: Currentupgradespage goes back to the menu, and Menupage
            // remembers this screen.
            Currentupgradespage.Mee.Isinupgrade = "Menu";
            Menupage.Previousscene = "Levelselection";


        }
        else if (obj.name == "Upgradesniper")
        {
            // Sniper upgrade exit. Shownow with showcount 3 opens the upgrade page on the sniper
            // section.
            Invoke("Levelselpopdown", 0.25f);
            Invoke("Hidelevelpage", .75f);
            showcount = 3;
            Invoke("Showloadingnow", 0.5f);
            Invoke("Shownow", 1.25f);
            Menupage.Previousscene = "Levelselection";
            Menusounds.Mee.Playbuttonsound(1);
        }
        else if (obj.name == "Upgradeassault")
        {
            // Assault upgrade exit. Shownow with showcount 4 opens the upgrade page on the assault
            // section.
            Invoke("Levelselpopdown", 0.25f);
            Invoke("Hidelevelpage", .75f);
            showcount = 4;
            Invoke("Showloadingnow", 0.5f);
            Invoke("Shownow", 1.25f);
            Menupage.Previousscene = "Levelselection";
            Menusounds.Mee.Playbuttonsound(2);
        }


        // Background taps get no button feedback. Close, play and upgrade taps get a punch-scale
        // animation and click sound 0.
        if (hit.transform.name == "Bg" || hit.transform.name == "Levelpopupbg")
        {

        }
        else if (hit.transform.name == "Popclose" || hit.transform.name == "Play" || hit.transform.name == "Upgradeassault" || hit.transform.name == "Upgradesniper")
        {
            Buttonanim(hit.transform.gameObject);
            Menusounds.Mee.Playbuttonsound(0);
        }

        if (hit.transform.name == "Rateclose")
        {
            Ratepopupdown();
            Buttonanim(hit.transform.gameObject);
        }

        if (hit.transform.name == "Ratego")
        {
            // The rated flag is saved before the 0.6 s delay, so it stays stored even if the popup
            // is left in another way.
            PlayerPrefs.SetString("rated", "true");
            Invoke("AddReward", 0.6f);
        }
        // Closing the discount popup also stops the repeating Hideautopopup. Discountclose runs
        // only when a Discountpage component is attached.
        if (hit.transform.name == "Discountclose")
        {
            CancelInvoke("Hideautopopup");
            if (Discountset.GetComponent<Discountpage>())
            {
                Discountset.GetComponent<Discountpage>().Discountclose();
            }
        }
    }

    /// <summary>
    /// Refreshes the cash label from the stored Earnedcash value and then closes the rating popup;
    /// no amount is added here.
    /// </summary>
    void AddReward()
    {
        if (Upgradepage.Mee.Totalcash)
        {
            Upgradepage.Mee.Totalcash.text = PlayerPrefs.GetInt(Upgradepage.Earnedcash).ToString();
        }
        Ratepopupdown();
    }

    float projectionvalue;
    /// <summary>
    /// iTween onupdate callback. The ValueTo in Showlevelpopup calls it each frame with a value
    /// going from 3.0 to 2.5, which becomes the highlight camera's orthographic size.
    /// </summary>
    void Smoothvalue(float value)
    {
        projectionvalue = value;
        Highlighcamera.GetComponent<Camera>().orthographicSize = projectionvalue;
    }
    /// <summary>
    /// Target picked by Shownow: 1 goes through Gotoupgradepage, 2 is the menu, 3 is the sniper
    /// upgrade and 4 is the assault upgrade. It is set just before each Shownow is scheduled.
    /// </summary>
    int showcount = 0;

    void Showloadingnow()
    {

        Menupage.Mee.Showloading();
    }

    /// <summary>
    /// Called by Invoke once the level page has hidden. It opens the screen chosen by showcount.
    /// </summary>
    void Shownow()
    {
        if (showcount == 1)
        {
            // The play route shows loading again and then goes through Gotoupgradepage, which
            // schedules another Shownow with showcount 3.
            Invoke("Showloadingnow", 0.5f);
            Gotoupgradepage();
        }
        else if (showcount == 2)
        {
            // Back-button route to the main menu.
            Menupage.Mee.Menuup();
        }
        else if (showcount == 3)
        {
            // Opens the upgrade page on the sniper section: the side button highlight at y 2.33,
            // the second background and both boxes shown.
            Upgradepage.Mee.Upgradeup();
            Upgradepage.Mee.Sniperupgradeup();
            Upgradepage.Mee.clickedposy = 2.33f;
            Upgradepage.Mee.Sidebuttonsup();
            Upgradepage.Mee.Bg.GetComponent<SpriteRenderer>().sprite = Currentupgradespage.Mee.Bgs[1];
            Currentupgradespage.Mee.Box1.SetActive(true);
            Currentupgradespage.Mee.Box2.SetActive(true);
        }
        else if (showcount == 4)
        {
            // Same as the sniper route, but on the assault section with the highlight at y 1.369.
            Upgradepage.Mee.Upgradeup();
            Upgradepage.Mee.Assaultup();
            Upgradepage.Mee.clickedposy = 1.369f;
            Upgradepage.Mee.Sidebuttonsup();
            Upgradepage.Mee.Bg.GetComponent<SpriteRenderer>().sprite = Currentupgradespage.Mee.Bgs[1];
            Currentupgradespage.Mee.Box1.SetActive(true);
            Currentupgradespage.Mee.Box2.SetActive(true);

        }
    }

    /// <summary>
    /// Closes the popup and map on the same 0.25 and 0.75 s timings and opens the sniper upgrade
    /// page at 1.25 s. It also counts upgrade visits for the in-app alert and swaps the video icon
    /// to the upgrade one.
    /// </summary>
    public void Gotoupgradepage()
    {
        Debug.Log("+++ Levelselection.Gotoupgradepage()");
        Invoke("Levelselpopdown", 0.25f);
        Invoke("Hidelevelpage", .75f);
        showcount = 3;
        Invoke("Shownow", 1.25f);
        Menupage.Previousscene = "Levelselection";
        Menusounds.Mee.Playbuttonsound(1);

        // The counter is never reset here, so from the third visit on, every call shows the alert
        // when an InappAlert instance exists.
        InappAlert.upgradeVisits++;
        Debug.Log("--upgradeVisits " + InappAlert.upgradeVisits);
        if (InappAlert.upgradeVisits >= 3 && InappAlert.Instance)
        {
            InappAlert.Instance.Show();
        }

        // Moves the gifts popup to its upgrade-screen position.
        GiftsPopUp.Instance.SetInUpgradePos();

        // Hides the current video icon before showing the upgrade-screen one.
        Adunion4Unity.Instance.HiddenVideoIcon();
        Adunion4Unity.Instance.ShowVideoIcon(Adunion4Unity.IconType.upgrad);
    }

    /// <summary>
    /// Runs once for each child of Levels. Every child needs a name of the form "Level" plus a
    /// number and a SpriteRenderer, or this throws.
    /// </summary>
    public void Checklevels()
    {
        foreach (Transform tem in Levels.transform)
        {
            if (int.Parse(tem.name.Substring(5)) <= PlayerPrefs.GetInt(Upgradepage.Levelsunlocked))
            {
                tem.GetComponent<SpriteRenderer>().sprite = Unlocked;
            }
            else
            {
                tem.GetComponent<SpriteRenderer>().sprite = Locked;
            }
        }
    }

    /// <summary>
    /// Fills the popup from the lookup arrays. Showlevelpopup must set Showlevelnumber,
    /// Assigntextnumber and Selectedlevel before this runs.
    /// </summary>
    void Assignvalues(int Levelnum)
    {
        Levelnum = Levelnum - 1;
        // The text entries cycle every 50 levels. Location, icon and enemy data cycle every 25.
        Findtext.text = Assignfindtext[Assigntextnumber];
        Locationtext2.text = Assignlocationname[Showlevelnumber];
        // The reward is the only lookup per level, so Assignrewardamount needs one entry for each
        // level that can be selected.
        Cashtext.text = Assignrewardamount[Selectedlevel - 1];
        Location.GetComponent<SpriteRenderer>().sprite = Assignlocationicon[Showlevelnumber];
        Killtarget.text = Assignkilltext[Assigntextnumber];
        Character1.transform.localPosition = Enemyiconpositions1[Showlevelnumber];
        Character2.transform.localPosition = Enemyiconpositions2[Showlevelnumber];
        // A missing sprite clears the renderer instead of leaving the previous level's enemy on
        // screen.
        if (Assingememyicon1[Showlevelnumber])
        {
            Character1.GetComponent<SpriteRenderer>().sprite = Assingememyicon1[Showlevelnumber];
        }
        else
        {
            Character1.GetComponent<SpriteRenderer>().sprite = null;
        }

        if (Assingenemyicon2[Showlevelnumber])
        {
            Character2.GetComponent<SpriteRenderer>().sprite = Assingenemyicon2[Showlevelnumber];
        }
        else
        {
            Character2.GetComponent<SpriteRenderer>().sprite = null;
        }

    }

    /// <summary>
    /// Opens the popup for one level button. It places the marker and avatar there, works out the
    /// cyclic lookup slots, publishes the selection, fills and shows the popup, and zooms the
    /// highlight camera onto the button.
    /// </summary>
    void Showlevelpopup(GameObject obj)
    {
        // The ring marker sits 0.31 units below the button's centre.
        Vector3 temppos = obj.transform.position;
        temppos.y -= 0.31f;

        Levelselected.transform.position = temppos;


        // Maps the level to a 0 to 24 slot that repeats every 25 levels. Level 26 gives 0, level
        // 37 gives 11, and level 50 gives 24.
        Showlevelnumber = Levelnumber % 25;
        if (Showlevelnumber != 0)
        {
            Showlevelnumber -= 1;
        }
        else
        {
            Showlevelnumber = 24;
        }

        // The same idea over 50 levels: level 51 gives 0 and level 100 gives 49.
        Assigntextnumber = Levelnumber % 50;
        if (Assigntextnumber != 0)
        {
            Assigntextnumber -= 1;
        }
        else
        {
            Assigntextnumber = 49;
        }

        // Sets the name of the level to load and the static selection read by other screens.
        Loading.Levelname = "LEVEL" + Levelnumber;
        Selectedlevel = Levelnumber;
        // Selectedtheme holds floats, rounded here to a whole theme number.
        Selectedthemenumber = Mathf.RoundToInt(Selectedtheme[Showlevelnumber]);
        Assignvalues(Showlevelnumber);
        Levelselpopup();


        temppos = obj.transform.position;


        // The camera keeps its own z and takes the button's x, adjusted for resolution through
        // UIResolutionSet, and y.
        Vector3 temppos2 = Highlighcamera.transform.position;
        temppos2.x = temppos.x;
        temppos2.y = temppos.y;
        Highlighcamera.SetActive(true);
        projectionvalue = 3.95f;
        // Zooms from size 3.0 to 2.5 over 0.5 s through Smoothvalue. The 3.95 stored just above is
        // replaced on the first update.
        iTween.ValueTo(Highlighcamera, iTween.Hash("from", 3.0f, "to", 2.5f, "time", 0.5f, "onupdatetarget", this.gameObject, "onupdate", "Smoothvalue", "easetype", "Linear"));
        iTween.MoveTo(Highlighcamera, iTween.Hash("x", UIResolutionSet.checkPosition(new Vector3(temppos2.x, 1f, 1f)).x, "y", temppos2.y, "time", .5f, "easetype", iTween.EaseType.easeOutExpo));
        Islevelopened = true;

        Vector3 temppos1 = obj.transform.position;
        // The avatar sits 0.5 units above the chosen button.
        Profilepic.transform.position = new Vector3(temppos1.x, temppos1.y + 0.5f, temppos1.z);


        Menusounds.Mee.Levelpopupopen.GetComponent<AudioSource>().Play();


        // The shared level label shows the chosen level, not the unlocked count.
        Upgradepage.Mee.Levelnumtext.text = "" + Selectedlevel;

    }

    /// <summary>
    /// Shows the map. It fades in the background and buttons, collects the level buttons into
    /// allButtons, moves the side buttons on screen, starts the background loops, scrolls toward
    /// the highest unlocked level and walks the marker icon there. Input turns on after one second
    /// through Showtrue.
    /// </summary>
    public void Showlevelpage()
    {
        iTween.MoveTo(Upgradepage.Mee.Storebtn, iTween.Hash("y", 3.67f, "time", 0.15f, "delay", 0.6f, "easetype", "Linear"));

        // Each element is set almost transparent first, so the fade-in starts from nothing even if
        // it was visible.
        iTween.FadeTo(Levelsbackground, iTween.Hash("a", 0, "time", 0.01f));
        iTween.FadeTo(Levelsbackground, iTween.Hash("a", 1, "time", 0.5f, "delay", 0.25f));
        int buttonIndex = 0;
        // Iterates the children of Levelset, one of which must be named "Levels".
        foreach (Transform tem in Levelset.transform)
        {
            iTween.FadeTo(tem.gameObject, iTween.Hash("a", 0.01f, "time", 0.01f));
            iTween.FadeTo(tem.gameObject, iTween.Hash("a", 1, "time", 0.5f, "delay", 1));


            // allButtons follows the hierarchy order, and MoveIcon indexes it by level minus one.
            // The button children must therefore be ordered by level.
            if (tem.gameObject.name == "Levels")
            {
                allButtons = new GameObject[tem.transform.childCount];

                foreach (Transform levelButton in tem.transform)
                {
                    allButtons[buttonIndex] = levelButton.gameObject;
                    buttonIndex++;
                }
            }

        }






        // Brings the strip down to y 0 after 0.25 s. Hidelevelpage parks it at y 10.
        iTween.MoveTo(Levelset, iTween.Hash("y", 0, "time", 0.01f, "delay", 0.25f));


        // Back button at x -6.26 and unlock-all button at x 5, both adjusted for resolution
        // through UIResolutionSet.newPosX.
        Vector3 temppos;
        temppos = UIResolutionSet.checkPosition(new Vector3(-6, 1, 1));
        temppos.x = UIResolutionSet.newPosX(-6.26f);
        iTween.ScaleTo(Backbtn, iTween.Hash("x", 1, "y", 1, "time", 0.01f, "delay", 0, "easetype", "Linear"));
        iTween.MoveTo(Backbtn, iTween.Hash("x", temppos.x, "time", 0.01f, "delay", 0.5f, "easetype", "Linear"));

        temppos.x = UIResolutionSet.newPosX(5);
        iTween.MoveTo(Unlockalllevelsbtn, iTween.Hash("x", temppos.x, "time", 0.01f, "delay", 0.5f, "easetype", "Linear"));

        // Input waits one second, so taps during the fade-in do nothing.
        Invoke("Showtrue", 1.0f);

        // Decorations that Hidelevelpage turns off again.
        Levelbarobj.SetActive(true);
        Leveldotlinces.SetActive(true);
        Leveldotlincesvertical.SetActive(true);
        Leveldot2.SetActive(true);
        LeveldotV2.SetActive(true);
        Helicopter1.SetActive(true);
        Helicopter2.SetActive(true);

        // Starts the looping animations. Hidelevelpage cancels the scheduled Movebar, Moveline and
        // helicopter invokes.
        Moveline();
        Invoke("Movebar", 5.0f);
        Movehelicopter1();
        Invoke("Movehelicopter2", 7.0f);

        temppos = Levelset.transform.position;
        // Levelnumber here is the highest unlocked level, which StandOnLevel below uses.
        Levelnumber = PlayerPrefs.GetInt(Upgradepage.Levelsunlocked);
        Localunloked = PlayerPrefs.GetInt(Upgradepage.Levelsunlocked);
        Cloudsimg.SetActive(true);
        // The map scrolls 1.65 units left for each unlocked level once more than 7 are unlocked.
        // For example, 20 unlocked gives x -33, while 7 or fewer keep the map at 0.
        float mapX = -(Localunloked * 1.65f);
        if (Localunloked > 7)
        {
            Initialpos.x = mapX;
        }
        else
        {
            mapX = 0;
        }
        Levelset.transform.position = new Vector3(mapX, temppos.y, temppos.z);


        Presenscene = "Levelselection";
        // The lock sprites and the unlock-all button are refreshed after three seconds, once the
        // fade-in is done.
        Invoke("Checklevels", 3f);

        Invoke("CheckUnlockallbutton", 3f);

        Debug.Log("FB pic move leveNumber=" + Levelnumber);
        // Walks the marker icon from the previous level to the highest unlocked level. This can
        // also schedule the automatic popup.
        StandOnLevel(Levelnumber);

        Invoke("Discountopen", 1.5f);
        // Counts openings of this page. CheckUnlockallbutton resets the count.
        Levelcount++;


        Debug.Log("+++ Levelselection.Showlevelpage()");
        Adunion4Unity.Instance.ShowVideoIcon(Adunion4Unity.IconType.levelMenuPop_Icon);
    }


    /// <summary>
    /// Static counter of level-page openings. It is reset to 0 once it reaches 4 while the
    /// unlock-all button is showing.
    /// </summary>
    public static int Levelcount = 0; //ads
    /// <summary>
    /// Runs three seconds after Showlevelpage. It settles whether the unlock-all button shows,
    /// closes its popup, runs ad actions for this page and hides the upgrade page's unlock-all-guns
    /// button.
    /// </summary>
    void CheckUnlockallbutton()
    {
        Debug.Log("+++++ Levelselection.CheckUnlockallbutton");
        Unlockalllevelsbtn.SetActive(true);
        // The button stays visible only while the stored purchase value is exactly "false" and
        // fewer than 100 levels are unlocked.
        if (PlayerPrefs.GetString(Upgradepage.Puchasealllevels) != "false" || PlayerPrefs.GetInt(Upgradepage.Levelsunlocked) >= 100)
        {
            Unlockalllevelsbtn.SetActive(false);
        }
        Unlockalllevelspopup.SetActive(false);

        if (Unlockalllevelsbtn.activeSelf && Levelcount >= 4)
        {
            Levelcount = 0;
        }
        // Passes this page type and the selected level to AdManager when an AdManager exists.
        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.LvlSelection, Selectedlevel, 0);
        }
        if (Upgradepage.Mee)
        {
            Upgradepage.Mee.Unlockallguns.SetActive(false);
        }
    }

    public void CloseUnlockalllevelspopup()
    {
        Unlockalllevelspopup.SetActive(false);
    }

    #region standOn
    /// <summary>
    /// Level buttons in hierarchy order, filled by Showlevelpage. MoveIcon reads entry n-1 for
    /// level n.
    /// </summary>
    public GameObject[] allButtons;
    public GameObject MovingIcon1;

    /// <summary>
    /// Moves the icon from the button before level no to the button for level no. For level 1, both
    /// indexes are clamped to the first button.
    /// </summary>
    public void StandOnLevel(int no)
    {
        Debug.Log("-- standOnLevel" + no);
        MoveIcon(MovingIcon1, no - 1, no, 0.5f);
    }



    /// <summary>
    /// Puts obj on button frm_no at once, then eases it over 2 s, after a 1 s delay, to 0.45 units
    /// left of and 0.25 units above button to_lno, in local space. Both numbers are 1-based and
    /// must not exceed the length of allButtons.
    /// </summary>
    public void MoveIcon(GameObject obj, int frm_no, int to_lno, float _space)
    {
        // Values below 1 are raised to 1, so level 0 or 1 uses the first button and index 0 is
        // never passed as -1.
        if (frm_no < 1)
        {
            frm_no = 1;
        }
        if (to_lno < 1)
        {
            to_lno = 1;
        }

        obj.transform.localPosition = allButtons[(frm_no) - 1].transform.localPosition;


        Vector3 targtPos = allButtons[to_lno - 1].transform.localPosition;
        Debug.Log("targtPos" + targtPos + "-name" + allButtons[frm_no - 1].name);
        iTween.MoveTo(obj, iTween.Hash("x", targtPos.x - 0.45f, "y", targtPos.y + 0.25f, "time", 2f, "delay", 1, "easeType", iTween.EaseType.easeOutSine, "isLocal", true));

        // The automatic popup fires at 3 s, when the icon arrives. It is skipped if a popup is
        // already open, and tapping an unlocked level cancels it.
        if (!Islevelopened)
            Invoke("Shownowpopup", 3f);
    }



    /// <summary>
    /// Opens the popup for the highest unlocked level once the marker icon has arrived.
    /// </summary>
    void Shownowpopup()
    {
        // This needs a child named "Level" plus the unlocked count. Localunloked is a float, so
        // the concatenation only matches while it holds a whole number.
        // A tap on a locked level meanwhile leaves that number in Levelnumber, so it is set back.
        Levelnumber = (int)Localunloked;
        Showlevelpopup(Levels.transform.FindChild("Level" + Localunloked).gameObject);
    }
    #endregion

    /// <summary>
    /// Called one second after Showlevelpage to let Update accept input.
    /// </summary>
    void Showtrue()
    {
        Isshowing = true;
    }

    /// <summary>
    /// Hides the map. It turns input off at once, fades the map and moves it away, sends the side
    /// buttons off screen, stops the looping animations and turns their objects off.
    /// </summary>
    public void Hidelevelpage()
    {
        Debug.Log("+++ Levelselection.Hidelevelpage()");
        Isshowing = false;
        iTween.FadeTo(Levelsbackground, iTween.Hash("a", 0, "time", 0.5f, "delay", 1f));
        foreach (Transform tem in Levelset.transform)
        {
            iTween.FadeTo(tem.gameObject, iTween.Hash("a", 0, "time", 0.5f, "delay", 0.5f));
        }
        // The strip is parked at y 10, from which Showlevelpage brings it back to 0.
        iTween.MoveTo(Levelset, iTween.Hash("y", 10, "time", 0.1f, "delay", 0.5f));



        Vector3 temppos;
        temppos = UIResolutionSet.checkPosition(new Vector3(-10, 1, 1));
        iTween.MoveTo(Backbtn, iTween.Hash("x", temppos.x, "time", 0.01f, "delay", 0.3f, "easetype", "Linear"));

        iTween.MoveTo(Unlockalllevelsbtn, iTween.Hash("x", 10, "time", 0.01f, "delay", 0.3f, "easetype", "Linear"));

        iTween.MoveTo(Upgradepage.Mee.Storebtn, iTween.Hash("y", 15, "time", 0.15f, "delay", 0.4f, "easetype", "Linear"));




        // Stops the rescheduling loops so that they do not run while the map is hidden.
        CancelInvoke("Movebar");
        CancelInvoke("Moveline");
        CancelInvoke("Movehelicopter1");
        CancelInvoke("Movehelicopter2");


        Levelbarobj.SetActive(false);
        Leveldotlinces.SetActive(false);
        Leveldot2.SetActive(false);
        LeveldotV2.SetActive(false);
        Leveldotlincesvertical.SetActive(false);
        Helicopter1.SetActive(false);
        Helicopter2.SetActive(false);
        Cloudsimg.SetActive(false);

        Presenscene = "Notlevelselection";
        Unlockalllevelsbtn.SetActive(false);
    }

    /// <summary>
    /// Prepares and shows the details popup. It wraps long find text, blocks scrolling, fades in
    /// the popup parts in waves from 0.15 s to 0.35 s and starts the ring pulse.
    /// </summary>
    void Levelselpopup()
    {
        // Only text longer than 60 characters is wrapped. The first space at or after index 50
        // becomes a newline, and then the loop stops. For example, with spaces at 48 and 55, the
        // break goes at 55.
        if (Findtext.text.Length > 60)
        {
            for (int i = 0; i < Findtext.text.Length; i++)
            {
                if (i >= 50)
                {
                    if (Findtext.text[i] == ' ')
                    {
                        char[] chars = Findtext.text.ToCharArray();
                        chars[i] = '\n';
                        Findtext.text = new string(chars);
                        break;
                    }
                }
            }
        }

        // Setting Isopened here stops Update's drag scrolling while the popup is shown.
        Isopened = true;
        iTween.MoveTo(Levelselpopupobj, iTween.Hash("y", 0, "time", 0.01f, "delay", 0.01f));
        iTween.ColorTo(Bg, iTween.Hash("a", 1, "time", 0.1f, "delay", 0.15f, "easetype", "easeoutback"));
        iTween.ColorTo(Character1, iTween.Hash("a", 1, "time", 0.1f, "delay", 0.15f, "easetype", "easeoutback"));
        iTween.ColorTo(Character2, iTween.Hash("a", 1, "time", 0.1f, "delay", 0.15f, "easetype", "easeoutback"));
        iTween.ColorTo(Popupclosebtn, iTween.Hash("a", 1, "time", 0.1f, "delay", 0.2f, "easetype", "easeoutback"));
        iTween.ColorTo(Locationicon, iTween.Hash("a", 1, "time", 0.1f, "delay", 0.2f, "easetype", "easeoutback"));
        iTween.ColorTo(Location, iTween.Hash("a", 1, "time", 0.1f, "delay", 0.2f, "easetype", "easeoutback"));
        iTween.ColorTo(Killtarget.gameObject, iTween.Hash("a", 1, "time", 0.1f, "delay", 0.25f, "easetype", "easeoutback"));
        iTween.ColorTo(Textbg.gameObject, iTween.Hash("a", 1, "time", 0.1f, "delay", 0.25f, "easetype", "easeoutback"));
        iTween.ColorTo(Findtext.gameObject, iTween.Hash("a", 1, "time", 0.1f, "delay", 0.25f, "easetype", "easeoutback"));
        iTween.ColorTo(Cashicon, iTween.Hash("a", 1, "time", 0.1f, "delay", 0.3f, "easetype", "easeoutback"));
        iTween.ColorTo(Skillicon, iTween.Hash("a", 1, "time", 0.1f, "delay", 0.3f, "easetype", "easeoutback"));
        iTween.ColorTo(Rewardtext.gameObject, iTween.Hash("a", 1, "time", 0.1f, "delay", 0.3f, "easetype", "easeoutback"));
        iTween.ColorTo(Snipergun, iTween.Hash("a", 1, "time", 0.1f, "delay", 0.35f, "easetype", "easeoutback"));
        iTween.ColorTo(Assaultgun, iTween.Hash("a", 1, "time", 0.1f, "delay", 0.35f, "easetype", "easeoutback"));
        iTween.ColorTo(Upgradebtn1, iTween.Hash("a", 1, "time", 0.1f, "delay", 0.35f, "easetype", "easeoutback"));
        iTween.ColorTo(Upgradebbtn2, iTween.Hash("a", 1, "time", 0.1f, "delay", 0.35f, "easetype", "easeoutback"));
        iTween.ColorTo(Playbtn, iTween.Hash("a", 1, "time", 0.1f, "delay", 0.35f, "easetype", "easeoutback"));

        // Starts the alternating Scalein and Scaleout pulse, which Levelselpopdown cancels.
        Scalein();

    }

    /// <summary>
    /// Closes the details popup: it clears both open flags, moves the popup up, fades its parts
    /// out, puts the marker back, turns off the highlight camera and stops the ring pulse.
    /// </summary>
    public void Levelselpopdown()
    {
        Isopened = false;
        Islevelopened = false;
        // The popup waits 0.3 s before leaving, so the 0.15 to 0.24 s fades run first.
        iTween.MoveTo(Levelselpopupobj, iTween.Hash("y", 20, "time", 0.25f, "delay", 0.3f));

        iTween.ColorTo(Bg, iTween.Hash("a", 0, "time", 0.25f, "delay", 0.24f, "easetype", "easeoutback"));
        iTween.ColorTo(Character1, iTween.Hash("a", 0, "time", 0.25f, "delay", 0.24f, "easetype", "easeoutback"));
        iTween.ColorTo(Character2, iTween.Hash("a", 0, "time", 0.25f, "delay", 0.24f, "easetype", "easeoutback"));
        iTween.ColorTo(Popupclosebtn, iTween.Hash("a", 0, "time", 0.25f, "delay", 0.24f, "easetype", "easeoutback"));
        iTween.ColorTo(Locationicon, iTween.Hash("a", 0, "time", 0.25f, "delay", 0.23f, "easetype", "easeoutback"));
        iTween.ColorTo(Location, iTween.Hash("a", 0, "time", 0.25f, "delay", 0.23f, "easetype", "easeoutback"));
        iTween.ColorTo(Killtarget.gameObject, iTween.Hash("a", 0, "time", 0.25f, "delay", 0.22f, "easetype", "easeoutback"));
        iTween.ColorTo(Findtext.gameObject, iTween.Hash("a", 0, "time", 0.25f, "delay", 0.22f, "easetype", "easeoutback"));
        iTween.ColorTo(Cashicon, iTween.Hash("a", 0, "time", 0.25f, "delay", 0.22f, "easetype", "easeoutback"));
        iTween.ColorTo(Skillicon, iTween.Hash("a", 0, "time", 0.25f, "delay", 0.22f, "easetype", "easeoutback"));
        iTween.ColorTo(Rewardtext.gameObject, iTween.Hash("a", 0, "time", 0.25f, "delay", 0.21f, "easetype", "easeoutback"));
        iTween.ColorTo(Textbg, iTween.Hash("a", 0, "time", 0.25f, "delay", 0.20f, "easetype", "easeoutback"));
        iTween.ColorTo(Snipergun, iTween.Hash("a", 0, "time", 0.25f, "delay", 0.2f, "easetype", "easeoutback"));
        iTween.ColorTo(Assaultgun, iTween.Hash("a", 0, "time", 0.25f, "delay", 0.2f, "easetype", "easeoutback"));
        iTween.ColorTo(Upgradebtn1, iTween.Hash("a", 0, "time", 0.25f, "delay", 0.17f, "easetype", "easeoutback"));
        iTween.ColorTo(Upgradebbtn2, iTween.Hash("a", 0, "time", 0.25f, "delay", 0.17f, "easetype", "easeoutback"));
        iTween.ColorTo(Playbtn, iTween.Hash("a", 0, "time", 0.25f, "delay", 0.15f, "easetype", "easeoutback"));


        Levelselected.transform.position = Startpos;
        Highlighcamera.SetActive(false);


        // Both pulse invokes are cancelled, because each one schedules the other.
        CancelInvoke("Scalein");
        CancelInvoke("Scaleout");

    }

    /// <summary>
    /// Repeated every 0.5 s while the rating popup is open. It keeps the level popup closed and
    /// stops the automatic popup from appearing over the rating popup.
    /// </summary>
    void Hideautopopup()
    {
        CancelInvoke("Shownowpopup");
        Levelselpopdown();
    }

    /// <summary>
    /// Shows the rating popup. It cancels the discount popup, starts the repeating Hideautopopup,
    /// slides the set in and fades its parts in 0.05 s apart. The close button appears only after 5
    /// s.
    /// </summary>
    public void Ratepopupopen()
    {
        CancelInvoke("Discountopen");
        // Repeats until Ratepopupdown or the discount close cancels it.
        InvokeRepeating("Hideautopopup", 0f, 0.5f);
        Israteopen = true;

        // All children are made transparent at once, so each one fades in from nothing.
        foreach (Transform tem in Ratepopupset.transform)
        {
            iTween.FadeTo(tem.gameObject, iTween.Hash("a", 0, "time", 0.0f));
        }
        iTween.MoveTo(Ratepopupset, iTween.Hash("y", 0, "time", 0.15f, "delay", 0.25f, "islocal", true, "easetype", "Linear"));
        iTween.FadeTo(Rateblackbg, iTween.Hash("a", 1, "time", 0.5f, "delay", 0.25f, "easetype", "Linear"));
        iTween.FadeTo(Ratepopup, iTween.Hash("a", 1, "time", 0.5f, "delay", 0.35f, "easetype", "Linear"));
        iTween.FadeTo(Ratecharacter, iTween.Hash("a", 1, "time", 0.5f, "delay", 0.4f, "easetype", "Linear"));
        iTween.FadeTo(Ratepatch1, iTween.Hash("a", 1, "time", 0.5f, "delay", 0.45f, "easetype", "Linear"));
        iTween.FadeTo(Ratepatch2, iTween.Hash("a", 1, "time", 0.5f, "delay", 0.5f, "easetype", "Linear"));
        iTween.FadeTo(Ratestar1, iTween.Hash("a", 1, "time", 0.5f, "delay", 0.55f, "easetype", "Linear"));
        iTween.FadeTo(Ratestar2, iTween.Hash("a", 1, "time", 0.5f, "delay", 0.6f, "easetype", "Linear"));
        iTween.FadeTo(Ratestar3, iTween.Hash("a", 1, "time", 0.5f, "delay", 0.65f, "easetype", "Linear"));
        iTween.FadeTo(Ratestar4, iTween.Hash("a", 1, "time", 0.5f, "delay", 0.7f, "easetype", "Linear"));
        iTween.FadeTo(Ratestar5, iTween.Hash("a", 1, "time", 0.5f, "delay", 0.75f, "easetype", "Linear"));
        iTween.FadeTo(Ratetext.gameObject, iTween.Hash("a", 1, "time", 0.5f, "delay", 0.8f, "easetype", "Linear"));
        iTween.FadeTo(Ratego, iTween.Hash("a", 1, "time", 0.5f, "delay", 0.85f, "easetype", "Linear"));


        // The close button starts at zero width and gets its width back, fading in, after 5 s.
        iTween.ScaleTo(Rateclose, iTween.Hash("x", 0, "time", 0.01f));
        iTween.ScaleTo(Rateclose, iTween.Hash("x", 1, "time", 0.01f, "delay", 5f));
        iTween.FadeTo(Rateclose, iTween.Hash("a", 1, "time", 0.5f, "delay", 5, "easetype", "Linear"));

        // Static flag recording that the rating popup has been shown.
        Isratepopupshowned = true;
    }

    /// <summary>
    /// Hides the rating popup. It stops the repeating Hideautopopup, slides the set up to y 30 and
    /// fades every part out.
    /// </summary>
    public void Ratepopupdown()
    {
        CancelInvoke("Hideautopopup");
        Israteopen = false;

        iTween.MoveTo(Ratepopupset, iTween.Hash("y", 30, "time", 0.5f, "delay", 0.15f, "islocal", true, "easetype", "Linear"));
        iTween.FadeTo(Rateblackbg, iTween.Hash("a", 0, "time", 0.5f, "delay", 0.15f, "easetype", "Linear"));
        iTween.FadeTo(Ratepopup, iTween.Hash("a", 0, "time", 0.5f, "delay", 0.15f, "easetype", "Linear"));
        iTween.FadeTo(Ratecharacter, iTween.Hash("a", 0, "time", 0.5f, "delay", 0.15f, "easetype", "Linear"));
        iTween.FadeTo(Ratepatch1, iTween.Hash("a", 0, "time", 0.5f, "delay", 0.15f, "easetype", "Linear"));
        iTween.FadeTo(Ratepatch2, iTween.Hash("a", 0, "time", 0.5f, "delay", 0.15f, "easetype", "Linear"));
        iTween.FadeTo(Ratestar1, iTween.Hash("a", 0, "time", 0.5f, "delay", 0.15f, "easetype", "Linear"));
        iTween.FadeTo(Ratestar2, iTween.Hash("a", 0, "time", 0.5f, "delay", 0.15f, "easetype", "Linear"));
        iTween.FadeTo(Ratestar3, iTween.Hash("a", 0, "time", 0.5f, "delay", 0.15f, "easetype", "Linear"));
        iTween.FadeTo(Ratestar4, iTween.Hash("a", 0, "time", 0.5f, "delay", 0.15f, "easetype", "Linear"));
        iTween.FadeTo(Ratestar5, iTween.Hash("a", 0, "time", 0.5f, "delay", 0.15f, "easetype", "Linear"));
        iTween.FadeTo(Ratetext.gameObject, iTween.Hash("a", 0, "time", 0.5f, "delay", 0.15f, "easetype", "Linear"));


        iTween.FadeTo(Ratego, iTween.Hash("a", 0, "time", 0.5f, "delay", 0.15f, "easetype", "Linear"));


        // The close button goes to zero width at once. After 15 s it gets its width back and fades
        // to zero.
        iTween.ScaleTo(Rateclose, iTween.Hash("x", 0, "time", 0.01f));
        iTween.ScaleTo(Rateclose, iTween.Hash("x", 1, "time", 0.01f, "delay", 15f));
        iTween.FadeTo(Rateclose, iTween.Hash("a", 0, "time", 0.5f, "delay", 15, "easetype", "Linear"));
    }

    /// <summary>
    /// First half of a loop that repeats every 16.5 s. Over 8 s the horizontal dot line slides to y
    /// -15 and the vertical one to x 10, then both snap back at 8.15 s. MovelineVertical starts at
    /// 8.25 s.
    /// </summary>
    private void Moveline()
    {
        iTween.MoveTo(Leveldotlinces, iTween.Hash("y", -15, "time", 8, "islocal", true, "easetype", "Linear"));
        iTween.MoveTo(Leveldotlinces, iTween.Hash("y", 0, "time", 0.01f, "delay", 8.15f, "islocal", true, "easetype", "Linear"));

        iTween.MoveTo(Leveldotlincesvertical, iTween.Hash("x", 10, "time", 8, "islocal", true, "easetype", "Linear"));
        iTween.MoveTo(Leveldotlincesvertical, iTween.Hash("x", -10, "time", 0.01f, "delay", 8.15f, "islocal", true, "easetype", "Linear"));

        Invoke("MovelineVertical", 8.25f);
    }

    /// <summary>
    /// Second half of the loop, moving the second dot lines in the opposite direction. It schedules
    /// Moveline again at 8.25 s.
    /// </summary>
    private void MovelineVertical()
    {
        iTween.MoveTo(Leveldot2, iTween.Hash("y", 0, "time", 8, "islocal", true, "easetype", "Linear"));
        iTween.MoveTo(Leveldot2, iTween.Hash("y", -15, "time", 0.01f, "delay", 8.15f, "islocal", true, "easetype", "Linear"));

        iTween.MoveTo(LeveldotV2, iTween.Hash("x", -10, "time", 8, "islocal", true, "easetype", "Linear"));
        iTween.MoveTo(LeveldotV2, iTween.Hash("x", 10, "time", 0.01f, "delay", 8.15f, "islocal", true, "easetype", "Linear"));

        Invoke("Moveline", 8.25f);
    }

    /// <summary>
    /// Slides the level bar to x -20 over 5 s and snaps it back to 0 at 5.5 s.
    /// </summary>
    private void Movebar()
    {
        iTween.MoveTo(Levelbarobj, iTween.Hash("x", -20, "time", 5, "islocal", true, "easetype", "Linear"));
        iTween.MoveTo(Levelbarobj, iTween.Hash("x", 0, "time", 0.01f, "delay", 5.5f, "islocal", true, "easetype", "Linear"));

        // The int overload of Random.Range excludes its maximum, so the next run comes after 10 or
        // 11 s.
        Invoke("Movebar", Random.Range(10, 12));

    }

    /// <summary>
    /// Puts the first helicopter at a random whole-number height, flies it to x -10 over 8 s at a
    /// random height from -5 to 4, and snaps it to x 10 at 8.5 s.
    /// </summary>
    private void Movehelicopter1()
    {
        Vector3 temppos = Helicopter1.transform.localPosition;
        temppos.y = Random.Range(-4, -9);
        Helicopter1.transform.localPosition = temppos;

        iTween.MoveTo(Helicopter1, iTween.Hash("x", -10, "y", Random.Range(-5, 5), "time", 8, "islocal", true, "easetype", "Linear"));
        iTween.MoveTo(Helicopter1, iTween.Hash("x", 10, "time", 0.01f, "delay", 8.5f, "islocal", true, "easetype", "Linear"));

        // Runs again after 12 to 15 whole seconds.
        Invoke("Movehelicopter1", Random.Range(12, 16));

    }

    /// <summary>
    /// Mirror of Movehelicopter1: the second helicopter flies toward x 10 and snaps back to x -10,
    /// repeating after 12 to 15 s.
    /// </summary>
    private void Movehelicopter2()
    {
        Vector3 temppos = Helicopter2.transform.localPosition;
        temppos.y = Random.Range(3, 9);
        Helicopter2.transform.localPosition = temppos;

        iTween.MoveTo(Helicopter2, iTween.Hash("x", 10, "y", Random.Range(-5, 5), "time", 8, "islocal", true, "easetype", "Linear"));
        iTween.MoveTo(Helicopter2, iTween.Hash("x", -10, "time", 0.01f, "delay", 8.5f, "islocal", true, "easetype", "Linear"));

        Invoke("Movehelicopter2", Random.Range(12, 16));

    }

    /// <summary>
    /// One half of the ring pulse. Ring one grows from 0.05 to 0.3 scale while fading from opaque
    /// to clear, and Scaleout follows 0.45 s later.
    /// </summary>
    private void Scalein()
    {
        iTween.ScaleTo(Levelsel1, iTween.Hash("x", 0.05f, "y", 0.05f, "time", 0, "easetype", "Linear", "islocal", true));
        iTween.ScaleTo(Levelsel1, iTween.Hash("x", 0.3f, "y", 0.3f, "time", 0.5f, "delay", 0.1f, "easetype", "Linear", "islocal", true));
        iTween.ColorTo(Levelsel1, iTween.Hash("a", 1, "time", 0.01f, "delay", 0, "easetype", "Linear", "islocal", true));
        iTween.ColorTo(Levelsel1, iTween.Hash("a", 0, "time", 0.8f, "delay", 0.2f, "easetype", "Linear", "islocal", true));
        Invoke("Scaleout", 0.45f);
    }

    /// <summary>
    /// The same pulse on ring two. It calls Scalein after 0.45 s, so the two rings take turns until
    /// Levelselpopdown cancels both.
    /// </summary>
    private void Scaleout()
    {
        iTween.ScaleTo(Levelsel2, iTween.Hash("x", 0.05f, "y", 0.05f, "time", 0.01f, "easetype", "Linear", "islocal", true));
        iTween.ScaleTo(Levelsel2, iTween.Hash("x", 0.3f, "y", 0.3f, "time", 0.5f, "delay", 0.1f, "easetype", "Linear", "islocal", true));
        iTween.ColorTo(Levelsel2, iTween.Hash("a", 1, "time", 0.01f, "delay", 0, "easetype", "Linear", "islocal", true));
        iTween.ColorTo(Levelsel2, iTween.Hash("a", 0, "time", 0.8f, "delay", 0.2f, "easetype", "Linear", "islocal", true));
        Invoke("Scalein", 0.45f);
    }

    /// <summary>
    /// Briefly shrinks and rebounds a tapped button over 0.75 s.
    /// </summary>
    private void Buttonanim(GameObject obj)
    {
        iTween.PunchScale(obj, iTween.Hash("x", -0.25f, "y", -0.25f, "time", 0.75f, "easetype", "Linear"));
    }



    void Discountopen()
    {
    }

    #region
    /// <summary>
    /// Mask that excludes layer 14, built in Start and used by the back-button raycast.
    /// </summary>
    private int layerMasknew;
    private Ray ray;
    /// <summary>
    /// Shared between Update and Clickcontrol. Clickcontrol reads the result of the raycast that
    /// Update just made.
    /// </summary>
    private RaycastHit hit;


    /// <summary>
    /// Finger world x at press (Pos1) and now (Pos2). Diff is their difference, which decides drag
    /// or tap and sets the scroll offset.
    /// </summary>
    float Pos1;
    float Pos2;
    float Diff;

    /// <summary>
    /// Levelset position at the start of the drag. Showlevelpage also sets its x when it scrolls
    /// the map.
    /// </summary>
    Vector3 Initialpos;
    Vector3 Currentpos;
    /// <summary>
    /// When false, Update eases the strip toward its drag target. A press sets it to true, and a
    /// drag beyond 0.1 units sets it to false.
    /// </summary>
    bool Isreleased;
    bool Stopnow = false;

    /// <summary>
    /// The scroll bounds, set in Start to -185 and 0.
    /// </summary>
    [HideInInspector]
    public float Minlimit;
    [HideInInspector]
    public float Maxlimit;
    /// <summary>
    /// True while a level popup is open. A tap on a level then only closes the popup, and MoveIcon
    /// skips the automatic popup.
    /// </summary>
    public bool Islevelopened;
    Vector3 pos;
    /// <summary>
    /// Slot from 0 to 24 that repeats every 25 levels. It indexes the location, icon, enemy and
    /// theme arrays.
    /// </summary>
    public int Showlevelnumber = 0;
    /// <summary>
    /// Slot from 0 to 49 that repeats every 50 levels. It indexes the find and kill text arrays.
    /// </summary>
    public int Assigntextnumber;


    #endregion

    public static bool Isratepopupshowned;
    /// <summary>
    /// Unlocked count, read from PlayerPrefs in Showlevelpage and used by Shownowpopup and the map
    /// scroll.
    /// </summary>
    float Localunloked;
    public bool Israteopen = false;
    public bool Isdiscountopen = false;
    /// <summary>
    /// Set by Showlevelpage and Hidelevelpage to record whether this page is on screen.
    /// </summary>
    string Presenscene = "Levelselection000";
}
