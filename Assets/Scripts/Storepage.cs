/*
 * Runs the store overlay: a click is raycast from Cam, the name of the object hit picks an action,
 * and buy buttons pass an item index to AdManager.BuyItem. Storeup and Storedown slide the
 * Storeset root in or out and fade each panel, button and label with tweens that ignore the time
 * scale. When UIcontrol exists, both set Time.timeScale to 1 while animating and schedule
 * Maketimeidle to freeze time again 0.95 s later; Cancelit drops that pending freeze. Mee lets
 * other scripts reach the store.
 */
using UnityEngine;

public class Storepage : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; if several instances wake, the last one wins.
	/// </summary>
	public static Storepage Mee;
	public GameObject Cam;
	public GameObject Storeset;
	public GameObject Storebg, Store1, Store2, Store3, Store4, Store5, Store6, Store7, Storebuy1, Storebuy2, Storebuy3, Storebuy4, Storebuy5, Storebuy6, Storebuy7, Storeclose;
	public TextMesh Availableamount, Buytext, Storetitletext, Noadstext;
	/// <summary>
	/// Read from PlayerPrefs as an int in Storeup and used only to fill Availableamount.
	/// </summary>
	private float Availablecash;
	/// <summary>
	/// True from the moment the store is requested, including the 0.25 s wait after Cashbtn, until
	/// Storedown starts.
	/// </summary>
	public bool Isshowing;
	/// <summary>
	/// Element i shows the string saved under the key "consumableProducts_" + i.
	/// </summary>
	public TextMesh[] Pricevalues;
	private RaycastHit hit;
	private Ray ray;

	void Awake ()
	{
		Mee = this;
	}

	void Start ()
	{
		// Hide every child of Storeset almost at once (a 0.01 s fade to alpha 0), so the store
		// stays invisible until Storeup fades it in.
		foreach (Transform child in Storeset.transform) {
			iTween.FadeTo (child.gameObject, iTween.Hash ("a", 0, "time", 0.01));
		}

		// Labels with no saved key keep their scene text; HasKey is checked first, so the "BUY"
		// fallback is never used.
		for (int i = 0; i < Pricevalues.Length; i++) {
			if (PlayerPrefs.HasKey ("consumableProducts_" + i)) {
				Pricevalues [i].text = PlayerPrefs.GetString ("consumableProducts_" + i, "BUY");
			}
		}
	}

	void Update ()
	{
		if (Input.GetMouseButtonUp (0)) {
			// A release over a canvas UI element is consumed here and never reaches the 3D store
			// buttons.
			if (Checkforcanvasobjects.CheckForCanvasObjectsfunc ())
				return;
			ray = Cam.GetComponent<Camera> ().ScreenPointToRay (Input.mousePosition);
			// Only colliders within 1000 units of Cam count, and the name of the nearest one hit
			// decides the action.
			if (Physics.Raycast (ray, out hit, 1000)) {
				Clickcontrol (hit.transform.gameObject);
			}
		}
	}

	void Clickcontrol (GameObject Obj)
	{
		// Only these first two checks are chained with else if; the later ones are separate ifs,
		// but the names all differ, so one click runs at most one branch.
		if (Obj.name == "Cashbtn") {
			Buttonanim (Obj);
			if (Menusounds.Mee) {
				Menusounds.Mee.Playbuttonsound (3);
			}
			// With level selection present, it is closed first and Storeup runs 0.25 s later;
			// Isshowing is set now so the store already counts as open during the wait.
			if (Levelselection.Mee) {
				Levelselection.Mee.Islevelopened = false;
				Levelselection.Mee.Levelselpopdown ();
				Isshowing = true;
				Invoke ("Storeup", 0.25f);
			} else {
				Storeup ();
			}
		} else if (Obj.name == "Storeclose") {
			if (Menupage.Mee) {
				Menusounds.Mee.Playbuttonsound (3);
			}
			// Storedown runs before Buttonanim and sets timeScale to 1, so the punch tween, which
			// uses scaled time, starts with time running.
			Storedown ();
			Buttonanim (Obj);
		}

		// Buy buttons map to their number minus one (Storebuy1 is 0, Storebuy7 is 6, Storediscount
		// is 7) and pass false; the two unlock-all buttons pass true with 0 and 1.
		if (Obj.name == "Storebuy7") {
            if (Menupage.Mee)
            {
                Menusounds.Mee.Playbuttonsound(3);
			}
			Buttonanim (Obj);
			AdManager.instance.BuyItem(6, false, null);
		}

		if (Obj.name == "Storebuy1") {
			if (Menupage.Mee) {
				Menusounds.Mee.Playbuttonsound (3);
			}
			Buttonanim (Obj);
			AdManager.instance.BuyItem(0, false, null);
		}

		if (Obj.name == "Storebuy2") {
			if (Menupage.Mee) {
				Menusounds.Mee.Playbuttonsound (3);
			}
			Buttonanim (Obj);
			AdManager.instance.BuyItem(1, false, null);
		}

		if (Obj.name == "Storebuy3") {
			if (Menupage.Mee) {
				Menusounds.Mee.Playbuttonsound (3);
			}
			Buttonanim (Obj);
			AdManager.instance.BuyItem(2, false, null);
		}

		if (Obj.name == "Storebuy4") {
			if (Menupage.Mee) {
				Menusounds.Mee.Playbuttonsound (3);
			}
			Buttonanim (Obj);
			AdManager.instance.BuyItem(3, false, null);
		}

		if (Obj.name == "Storebuy5") {
			if (Menupage.Mee) {
				Menusounds.Mee.Playbuttonsound (3);
			}
			Buttonanim (Obj);
			AdManager.instance.BuyItem(4, false, null);
		}

		if (Obj.name == "Storebuy6") {
			if (Menupage.Mee) {
				Menusounds.Mee.Playbuttonsound (3);
			}
			Buttonanim (Obj);
			AdManager.instance.BuyItem(5, false, null);
		}

		if (Obj.name == "Storediscount") {
			if(Menupage.Mee)
			{
				Menusounds.Mee.Playbuttonsound(3);
			}
			Buttonanim(Obj);
			AdManager.instance.BuyItem(7, false, null);
			// The discount page is closed after the purchase is requested, if one exists.
			if (Discountpage.Instance) {
				Discountpage.Instance.Discountclose ();
			}
		}

		if (Obj.name == "Storeunlockalllevels") {
			if (Levelselection.Mee) {
				// The purchase starts only when Levelselection exists and its unlock popup is
				// inactive; otherwise the click does nothing.
				if (!Levelselection.Mee.Unlockalllevelspopup.activeSelf) {
					if (Menupage.Mee) {
						Menusounds.Mee.Playbuttonsound (3);
					}
					Buttonanim (Obj);
					Debug.Log ("Exists in unlockall levels");
					AdManager.instance.BuyItem(0, true, null);
				}
			}
		}

		if (Obj.name == "Storeunlockallguns") {
			if (Upgradepage.Mee) {
				// Same guard as above, using the unlock-all-guns popup on Upgradepage.
				if (!Upgradepage.Mee.Unlockallgunspopup.activeSelf) {
					if (Menupage.Mee) {
						Menusounds.Mee.Playbuttonsound (3);
					}
					Buttonanim (Obj);
					Debug.Log ("Exists in unlockall guns");
					AdManager.instance.BuyItem(1, true, null);
				}
			}
		}
	}

	public void Storeup ()
	{
        Debug.Log("+++ Storeup");

		Adunion4Unity.Instance.HiddenVideoIcon();
		// Upgradepage.Earnedcash holds the PlayerPrefs key name; a missing key reads as 0.
		Availablecash = PlayerPrefs.GetInt (Upgradepage.Earnedcash);
		Availableamount.text = "" + Availablecash;
		Isshowing = true;
		// Snap the root back to y = 0, undoing the y = 10 that Storedown moves it to.
		iTween.MoveTo (Storeset, iTween.Hash ("y", 0, "time", 0.01, "ignoretimescale", true));
		// Delays rise from 0.1 to 0.4 s, so panels, then buttons, then labels appear in turn;
		// ignoretimescale keeps them moving while timeScale is 0.
		iTween.FadeTo (Storebg, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.1, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Store7, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.1, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Store1, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.1, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Store2, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.1, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Store3, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.2, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Store4, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.2, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Store5, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.2, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Store6, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.25, "easetype", "Linear", "ignoretimescale", true));

		iTween.FadeTo (Storebuy7, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.25, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Storebuy1, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.25, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Storebuy2, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.25, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Storebuy3, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.3, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Storebuy4, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.3, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Storebuy5, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.3, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Storebuy6, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.35, "easetype", "Linear", "ignoretimescale", true));

		iTween.FadeTo (Storetitletext.gameObject, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.35, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Buytext.gameObject, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.4, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Noadstext.gameObject, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.4, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Availableamount.gameObject, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.35, "easetype", "Linear", "ignoretimescale", true));

		iTween.FadeTo (Storeclose.gameObject, iTween.Hash ("a", 1, "time", 0.2, "delay", 0.4, "easetype", "Linear", "ignoretimescale", true));
		// The longest tween ends at 0.4 + 0.2 = 0.6 s, before Maketimeidle freezes time at 0.95 s.
		Time.timeScale = 1;
		if (UIcontrol.Mee) {
			// Cancel first so repeated opening and closing leaves only one pending freeze.
			CancelInvoke ("Maketimeidle");
			UIcontrol.Mee.Disablecontrols ();
			Invoke ("Maketimeidle", 0.95f);
		}
	}

	public void Storedown ()
	{
		// Restores the main-page video icon that Storeup hid, only when Adunion4Unity asks for it.
		if(Adunion4Unity.Instance.isNeedMainPageIcon)
		{
			Adunion4Unity.Instance.ShowVideoIcon(Adunion4Unity.IconType.mainpage);
		}
		Isshowing = false;
		// Slide up to y = 10 and fade out over 0.35 s after a 0.15 s delay, so the store is gone
		// about 0.5 s after closing.
		iTween.MoveTo (Storeset, iTween.Hash ("y", 10, "time", 0.35, "delay", 0.15, "ignoretimescale", true));
		iTween.FadeTo (Storebg, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Store7, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Store1, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Store2, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Store3, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Store4, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Store5, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Store6, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));

		iTween.FadeTo (Storebuy7, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Storebuy1, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Storebuy2, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Storebuy3, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Storebuy4, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Storebuy5, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Storebuy6, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));

		iTween.FadeTo (Storetitletext.gameObject, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Buytext.gameObject, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Noadstext.gameObject, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Availableamount.gameObject, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));
		iTween.FadeTo (Storeclose.gameObject, iTween.Hash ("a", 0, "time", 0.35, "delay", 0.15, "easetype", "Linear", "ignoretimescale", true));
		Time.timeScale = 1;
		if (UIcontrol.Mee) {
			CancelInvoke ("Maketimeidle");
			// Checkvalues takes the place of the Disablecontrols call made on opening, and time is
			// frozen again 0.95 s later.
			UIcontrol.Mee.Checkvalues ();
			Invoke ("Maketimeidle", 0.95f);
		}
	}

	void Maketimeidle ()
	{
		// Invoke counts scaled time, so the 0.95 s delay elapses only while timeScale is above 0.
		Time.timeScale = 0;
	}

	public void Cancelit ()
	{
		// Stops a pending freeze but does not change timeScale itself.
		CancelInvoke ("Maketimeidle");
	}

	void Buttonanim (GameObject obj)
	{
		// Shrinks x and y by 0.25 and springs back over 0.75 s in scaled time.
		iTween.PunchScale (obj, iTween.Hash ("x", -0.25, "y", -0.25, "time", 0.75, "easetype", "Linear"));
	}

	public void UnlockallgunsFunc()
    {
        Debug.Log("+++ Storepage.UnlockallgunsFunc()");
        Adunion4Unity.Instance.ShowVideoIcon(Adunion4Unity.IconType.getGun_Icon);
	}
	
	public void Unlockalllevls()
	{
		// Same purchase as the Storeunlockalllevels button, without its popup check or button
		// sound.
		AdManager.instance.BuyItem(0, true, null);
		Debug.Log ("Unlock all levels now");
    }

    /// <summary>
    /// Shows the same get-gun icon as UnlockallgunsFunc.
    /// </summary>
    public void ShowHighestcoinpack()
    {
        Debug.Log("+++ Storepage.ShowHighestcoinpack()");
        Adunion4Unity.Instance.ShowVideoIcon(Adunion4Unity.IconType.getGun_Icon);
	}
}
