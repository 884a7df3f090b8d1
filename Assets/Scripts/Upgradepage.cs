/*
 * Runs the menu's upgrade screen: each mouse release that no canvas object takes and no store or
 * kit popup blocks is raycast from this object's camera, and Clickcontrol acts on the name of the
 * object hit. Panel changes go through Openpanel, which sends down every panel but the chosen one
 * and moves the side highlight; the caller then raises the chosen panel. A slot tap equips an
 * owned gun or hands the purchase to Purchasegun. Hidden panels stay active: Paneldown fades their
 * children and moves them to y -10, and Panelup brings them back.
 */
using UnityEngine;

/// <summary>
/// The upgrade screen of the menu: the loadout overview's buttons, the side buttons that switch
/// between the sniper, assault, armour, equipment, melee and kit panels, gun buying and gun
/// upgrades, and the mission start. Its static strings are the PlayerPrefs keys of the save.
/// </summary>
public class Upgradepage : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; Purchasegun calls Checkcash through it after a purchase.
	/// </summary>
	public static Upgradepage Mee;

	/// <summary>
	/// Cash is stored as an int; Purchasegun subtracts a float cost and rounds the rest up with
	/// CeilToInt.
	/// </summary>
	public static string Earnedcash = "Earnedcash";
	public static string Levelsunlocked = "Levelsunlocked";
	/// <summary>
	/// One character per gun, '1' meaning owned; slot number n reads the character at n - 1.
	/// </summary>
	public static string Snippergunsunlocked = "Snippergunsunlocked";
	public static string Assaultgunsunlocked = "Assaultgunsunlocked";
	public static string Snippergunammo = "Snippergunammo";
	public static string Snippergunscope = "Snippergunscope";
	public static string Snippergunsilent = "Snippergunsilent";
	public static string Assalutgunammo = "Assalutgunammo";
	public static string Assalutgunscope = "Assalutgunscope";
	public static string Assalutgunsilent = "Assalutgunsilent";
	public static string Armorunlocked = "Armorunlocked";
	public static string Equipmentunlocked = "Equipmentunlocked";
	public static string Meleeunlocked = "Meleeunlocked";
	public static string Knifesavailable = "Knifesavailable";
	public static string Bombsavailable = "Bombsavailable";
	public static string Medikitavailable = "Medikitavailable";
	public static string Puchasealllevels = "Puchasealllevels";
	public static string Puchaseallguns = "Puchaseallguns";
	public static string Issoundmute = "Issoundmute";
	public static string Failcount = "Failcount";
	public static string Totalkills = "Totalkills";
	public static string Totalheadshots = "Totalheadshots";
	public static string Totalsilentkills = "Totalsilentkills";
	public static string Totalbombkills = "Totalbombkills";
	public static string Totalmeleeunlocked = "Totalmeleeunlocked";

	public static bool Isfromlevel;
	public static bool Isfromhelplevel;
	// Weapon numbers as the mission's Weaponmanager counts them: assault guns 1 to 6, sniper guns
	// 7 to 12.
	public static int Selectedsnipergun = 7;
	public static int Selectedassaultgun = 1;

	public GameObject Bg, Divider, Storebtn, Unlockallguns, Unlockallgunspopup;
	public GameObject NxtBArmBtn, PrevBArmBtn, NxtSetBtn, PrevSetBtn;
	public GameObject Upgradeset, Sidebuttons, Sideselected, Sniperset, Assaultset, Meleeset;
	public GameObject Snipersilencer, Assaultsilencer;
	public GameObject[] Armouritems, Meleeitems;
	public Gunupgradesetup Snipersetup, Assaultsetup;
	public TextMesh Totalcash, Levelnumtext;
	public bool Isclicked;
	/// <summary>
	/// The local y that Sidebuttonsup moves Sideselected to, set by Openpanel, e.g. 2.33 for the
	/// sniper panel.
	/// </summary>
	public float clickedposy;

	Ray ray;
	RaycastHit hit;

	void Awake ()
	{
		Mee = this;
	}

	void Start ()
	{
		// The sniper, assault and melee panels start down and the side buttons start at y 20, with
		// no silencer, armour or melee item shown.
		Checkcash ();
		Sniperupgradedown ();
		Assaultdown ();
		Meleesetdown ();
		Sidebuttonsdown ();
		ShowEquipSilencer (false);
		ShowEquipAssultSilencer (false);
		ShowEquipBArmourItem (-1);
		ShowEquipMeleeItem (-1);
	}

	void Update ()
	{
		// Isclicked holds the page still while a kit popup of Buyclick is open; its close clears it.
		if (Input.GetMouseButtonUp (0) && !Storepage.Mee.Isshowing && !Isclicked) {
			// A release over a canvas object belongs to the canvas, so the page behind it is not
			// pressed as well.
			if (Checkforcanvasobjects.CheckForCanvasObjectsfunc ()) {
				return;
			}
			ray = GetComponent<Camera> ().ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 1000)) {
				Clickcontrol (hit.transform.gameObject);
			}
		}
	}

	/// <summary>
	/// Names must match exactly, except the slot buttons, which match by prefix; any other name
	/// returns early, so a tap on the background gets no cash refresh, punch or sound.
	/// </summary>
	void Clickcontrol (GameObject Obj)
	{
		if (Obj.name == "Sniperbutton" || Obj.name == "Sidesniper") {
			Openpanel ("Sniper", 2.33f);
			Sniperupgradeup ();
		} else if (Obj.name == "Assaultbutton" || Obj.name == "Sideassault") {
			Openpanel ("Assault", 1.369f);
			Assaultup ();
		} else if (Obj.name == "Armorbutton" || Obj.name == "Sidearmor") {
			Openpanel ("Armor", 0.408f);
			Armorpage.Mee.Armorup ();
		} else if (Obj.name == "Sideequipment") {
			Openpanel ("Equipment", -0.553f);
			Equipmentpage.Mee.Equipup ();
		} else if (Obj.name == "Meleebutton" || Obj.name == "Sidemelee") {
			Openpanel ("Melee", -1.514f);
			Panelup (Meleeset);
		} else if (Obj.name == "Sidekits") {
			Openpanel ("Kits", -2.475f);
			Currentupgradespage.Mee.ShowKits ();
		} else if (Obj.name == "Sideloadout") {
			Currentupgradespage.Mee.Showcurrentupgrades ();
		} else if (Obj.name == "Medikitbutton") {
			Isclicked = true;
			Buyclick.Mee.Medikitup ();
		} else if (Obj.name == "Knifebutton") {
			Isclicked = true;
			Buyclick.Mee.Knifeup ();
		} else if (Obj.name == "Granadebutton") {
			Isclicked = true;
			Buyclick.Mee.Bombup ();
		} else if (Obj.name == "Startmissionbutton") {
			Startmission ();
		} else if (Obj.name.StartsWith ("Sniperslot")) {
			// Slot names carry the 1-based gun number: "Sniperslot3" is the third sniper.
			Selectsniper (int.Parse (Obj.name.Substring (10)));
		} else if (Obj.name.StartsWith ("Assaultslot")) {
			// Substring(11) skips the eleven letters of "Assaultslot", so "Assaultslot2" gives 2;
			// int.Parse throws if no number follows.
			Selectassault (int.Parse (Obj.name.Substring (11)));
		} else if (Obj.name == "Snipermagazines") {
			Snipersetup.Purchasemagazines ();
		} else if (Obj.name == "Sniperscopes") {
			Snipersetup.Purchasescopes ();
		} else if (Obj.name == "Snipersilencers") {
			Snipersetup.Purchasesilencers ();
		} else if (Obj.name == "Assaultmagazines") {
			Assaultsetup.Purchasemagazines ();
		} else if (Obj.name == "Assaultscopes") {
			Assaultsetup.Purchasescopes ();
		} else if (Obj.name == "Assaultsilencers") {
			Assaultsetup.Purchasesilencers ();
		} else {
			return;
		}
		// The gun upgrades above leave the cash shown to their caller.
		Checkcash ();
		// Every handled tap punches its object, slot buttons and upgrade buttons included.
		Buttonanim (Obj);
		Menusounds.Mee.Playbuttonsound (3);
	}

	/// <summary>
	/// Leaves the overview if it is showing, closes every other panel and moves the side highlight
	/// to the chosen button's height.
	/// </summary>
	void Openpanel (string panel, float posy)
	{
		// When showupgradebuttons reads "Hide", the overview is up and is closed before a panel
		// opens.
		if (Currentupgradespage.Mee.showupgradebuttons == "Hide") {
			Currentupgradespage.Mee.Hidecurrentupgrades ();
		}
		// The chosen panel is left alone here so it is not sent down and raised again.
		if (panel != "Sniper") {
			Sniperupgradedown ();
		}
		if (panel != "Assault") {
			Assaultdown ();
		}
		if (panel != "Armor") {
			Armorpage.Mee.Armordown ();
		}
		if (panel != "Equipment") {
			Equipmentpage.Mee.Equipdown ();
		}
		if (panel != "Melee") {
			Meleesetdown ();
		}
		if (panel != "Kits") {
			Currentupgradespage.Mee.HideKits ();
		}
		clickedposy = posy;
		Sidebuttonsup ();
	}

	// An owned gun is equipped and its upgrades shown; a locked one is offered for cash.
	void Selectsniper (int Gunnumber)
	{
		if (PlayerPrefs.GetString (Snippergunsunlocked) [Gunnumber - 1] == '1') {
			// Sniper weapon numbers follow the six assault guns: Sniperslot3 gives 3 + 6 = 9.
			Selectedsnipergun = Gunnumber + 6;
			Snipersetup.Gunnumber = Gunnumber;
			Snipersetup.Checkvalues ();
			// The silencer object is shown only when the equipped gun's Gunsilentindex is above 0.
			ShowEquipSilencer (Snipersetup.Gunsilentindex > 0);
		} else {
			// Purchasegun takes the 0-based index; buying only marks the gun owned, so a second
			// tap equips it.
			Purchasegun.Mee.Purchasesniper (Gunnumber - 1);
		}
	}

	void Selectassault (int Gunnumber)
	{
		if (PlayerPrefs.GetString (Assaultgunsunlocked) [Gunnumber - 1] == '1') {
			// Assault guns keep their slot number as weapon number, 1 to 6.
			Selectedassaultgun = Gunnumber;
			Assaultsetup.Gunnumber = Gunnumber;
			Assaultsetup.Checkvalues ();
			ShowEquipAssultSilencer (Assaultsetup.Gunsilentindex > 0);
		} else {
			Purchasegun.Mee.Purchaseassault (Gunnumber - 1);
		}
	}

	/// <summary>
	/// Spends a life and opens the chosen level through the loading screen; with no life left the
	/// energy popup opens instead.
	/// </summary>
	void Startmission ()
	{
		// A missing "GameLifes" key reads 0, so with no saved lives the energy popup opens.
		if (PlayerPrefs.GetInt ("GameLifes") < 1) {
			Energuypage.Mee.Energyup ();
			return;
		}
		// The life is spent before the load; with Levelselection.Selectedlevel 3 the loading scene
		// is told to open "LEVEL3".
		CountTimer.Instance.DecreaseLive ();
		Loading.Levelname = "LEVEL" + Levelselection.Selectedlevel;
		Application.LoadLevel ("Loading");
	}

	public void Checkcash ()
	{
		// Prefixing string.Empty turns the int into text.
		Totalcash.text = string.Empty + PlayerPrefs.GetInt (Earnedcash);
	}

	public void Upgradeup ()
	{
		Checkcash ();
		// The move takes 0.01 s after 0.2 s, so the set jumps into place before its children fade
		// in from 0.25 s.
		iTween.MoveTo (Upgradeset, iTween.Hash ("y", 0, "time", 0.01f, "delay", 0.2f, "easetype", "Linear"));
		foreach (Transform child in Upgradeset.transform) {
			iTween.FadeTo (child.gameObject, iTween.Hash ("a", 1, "time", 0.35f, "delay", 0.25f));
		}
		iTween.FadeTo (Divider, iTween.Hash ("a", 1, "time", 0.25f, "delay", 0.25f));
	}

	public void Sniperupgradeup ()
	{
		Panelup (Sniperset);
	}

	public void Sniperupgradedown ()
	{
		Paneldown (Sniperset);
	}

	public void Assaultup ()
	{
		Panelup (Assaultset);
	}

	public void Assaultdown ()
	{
		Paneldown (Assaultset);
	}

	public void Meleesetdown ()
	{
		Paneldown (Meleeset);
	}

	void Panelup (GameObject panel)
	{
		foreach (Transform child in panel.transform) {
			iTween.FadeTo (child.gameObject, iTween.Hash ("a", 1, "time", 0.55f, "delay", 0.5f));
		}
		// The panel jumps to y 0 at 0.2 s, before its children begin fading in at 0.5 s.
		iTween.MoveTo (panel, iTween.Hash ("y", 0, "time", 0.01f, "delay", 0.2f, "easetype", "Linear"));
	}

	void Paneldown (GameObject panel)
	{
		foreach (Transform child in panel.transform) {
			iTween.FadeTo (child.gameObject, iTween.Hash ("a", 0, "time", 0.15f, "delay", 0.25f));
		}
		// Children fade out over 0.15 s from 0.25 s, and the panel jumps to y -10 at 0.3 s.
		iTween.MoveTo (panel, iTween.Hash ("y", -10, "time", 0.01f, "delay", 0.3f, "easetype", "Linear"));
	}

	public void Sidebuttonsup ()
	{
		iTween.MoveTo (Sidebuttons, iTween.Hash ("y", 0, "time", 0.15f, "delay", 0.25f, "easetype", "Linear"));
		// The highlight moves in local space and starts 0.15 s after the buttons, so it slides
		// once they are in place.
		iTween.MoveTo (Sideselected, iTween.Hash ("y", clickedposy, "time", 0.15f, "delay", 0.4f, "islocal", true, "easetype", "Linear"));
	}

	public void Sidebuttonsdown ()
	{
		// y 20 puts the side buttons above the page, away from where Sidebuttonsup sets them at y
		// 0.
		iTween.MoveTo (Sidebuttons, iTween.Hash ("y", 20, "time", 0.15f, "delay", 0.25f, "easetype", "Linear"));
	}

	public void ShowEquipSilencer (bool show)
	{
		Snipersilencer.SetActive (show);
	}

	public void ShowEquipAssultSilencer (bool show)
	{
		Assaultsilencer.SetActive (show);
	}

	// Shows only the equipped armour on the character; -1 shows none.
	public void ShowEquipBArmourItem (int index)
	{
		// An index of -1, or any index past the end, matches no item, so all are hidden.
		for (int i = 0; i < Armouritems.Length; i++) {
			Armouritems [i].SetActive (i == index);
		}
	}

	public void ShowEquipMeleeItem (int index)
	{
		for (int i = 0; i < Meleeitems.Length; i++) {
			// Same rule as the armour items: only the item at index stays active.
			Meleeitems [i].SetActive (i == index);
		}
	}

	void Buttonanim (GameObject obj)
	{
		// A negative punch makes the button shrink by a quarter and spring back over 0.75 s.
		iTween.PunchScale (obj, iTween.Hash ("x", -0.25f, "y", -0.25f, "time", 0.75f, "easetype", "Linear"));
	}
}
