/*
 * Drives the loadout panel that shows the character, weapon and kit buttons. It slides the panel
 * between a shown local y of -7.83 and a hidden -13 and fades the buttons with staggered iTween
 * delays. Showcurrentupgrades lowers the Upgradepage, Equipmentpage and Armorpage panels,
 * refreshes the kit counts from PlayerPrefs and shows the selected gun sprites;
 * Hidecurrentupgrades reverses this and raises the upgrade page. Both swap the shared background
 * sprite, toggle Box1 and Box2, and set showupgradebuttons to "Hide" or "Show". A delayed
 * coroutine switches the character object, and each call stops earlier coroutines so the latest
 * show or hide wins.
 */
using UnityEngine;
using System.Collections;

public class Currentupgradespage : MonoBehaviour 
{
	/// <summary>
	/// Static handle set in Awake so other pages can reach this panel.
	/// </summary>
	public static Currentupgradespage Mee;
	public GameObject Currentupgradeset;
	public string showupgradebuttons = string.Empty;
	public GameObject Upgradecharacter;
	public GameObject Character;
	public GameObject Sniperbutton;
	public GameObject Assaultbutton;
	public GameObject Medikitbutton;
	public GameObject Knifebutton;
	public GameObject Granadebutton;
	public GameObject Armorbutton;
	public GameObject Meleebutton;
	public GameObject Startmissionbutton;
	public GameObject Invitebtn;
	public GameObject Sniperimage;
	public GameObject Assaultimage;
	public TextMesh Availablemedikits;
	public TextMesh Availableknifes;
	public TextMesh Availablebombs;
	public Sprite[] Bgs;
	public Sprite[] Sniperguns;
	public Sprite[] Assaultguns;
	public string Isinupgrade = "Upgrade";
	public GameObject Box1;
	public GameObject Box2;
	
	void Awake()
	{
		Mee = this;
		// Kit buttons start transparent and the panel stays hidden until Showcurrentupgrades or
		// ShowKits runs.
		HideKits();
		SetAvailKitValues();
		StopAllCoroutines();
		Box1.SetActive (false);
		Box2.SetActive (false);
	}

	public void SetAvailKitValues()
	{
		// Counts are read from PlayerPrefs keys named by Upgradepage; a missing key shows 0.
		Availablemedikits.text = string.Empty + PlayerPrefs.GetInt(Upgradepage.Medikitavailable);
		Availableknifes.text = string.Empty + PlayerPrefs.GetInt (Upgradepage.Knifesavailable);
		Availablebombs.text = string.Empty + PlayerPrefs.GetInt (Upgradepage.Bombsavailable);
	}

	void Update () 
	{

	}

	public void ShowKits()
	{
		// The delays stagger the three kit buttons so they fade in one after another.
		iTween.FadeTo (Medikitbutton,iTween.Hash("a",1,"time",0.35,"delay",0.35));
		iTween.FadeTo (Knifebutton,iTween.Hash("a",1,"time",0.35,"delay",0.5));
		iTween.FadeTo (Granadebutton,iTween.Hash("a",1,"time",0.35,"delay",0.55));
		iTween.MoveTo (Currentupgradeset,iTween.Hash("y",-7.83f,"time",0.05,"islocal",true));
	}

	public void HideKits()
	{
		iTween.ColorTo (Medikitbutton,iTween.Hash("a",0,"time",0.01));
		iTween.ColorTo (Knifebutton,iTween.Hash("a",0,"time",0.01));
		iTween.ColorTo (Granadebutton,iTween.Hash("a",0,"time",0.01));
		iTween.MoveTo (Currentupgradeset,iTween.Hash("y",-13f,"time",0.05,"islocal",true));
	}

	public void Showcurrentupgrades()
	{
		showupgradebuttons = "Hide";
		Upgradepage.Mee.Sniperupgradedown ();
		Upgradepage.Mee.Assaultdown ();
		Upgradepage.Mee.Meleesetdown ();
		Equipmentpage.Mee.Equipdown ();
		Armorpage.Mee.Armordown ();
		Upgradepage.Mee.Sidebuttonsdown ();
		// The panel slides in after 2 seconds, giving the other pages time to move away.
		iTween.MoveTo (Currentupgradeset,iTween.Hash("y",-7.83f,"time",0.05,"delay",2,"islocal",true));
		iTween.FadeTo (Character,iTween.Hash("a",1,"time",0.35,"delay",0.35));
		iTween.FadeTo (Sniperbutton,iTween.Hash("a",1,"time",0.35,"delay",0.35));

		iTween.FadeTo (Assaultbutton,iTween.Hash("a",1,"time",0.35,"delay",0.35));
		iTween.FadeTo (Medikitbutton,iTween.Hash("a",1,"time",0.35,"delay",0.35));
		iTween.FadeTo (Armorbutton,iTween.Hash("a",1,"time",0.35,"delay",0.4));
		iTween.FadeTo (Meleebutton,iTween.Hash("a",1,"time",0.35,"delay",0.45));
		iTween.FadeTo (Knifebutton,iTween.Hash("a",1,"time",0.35,"delay",0.5));
		iTween.FadeTo (Granadebutton,iTween.Hash("a",1,"time",0.35,"delay",0.55));
		iTween.FadeTo (Startmissionbutton,iTween.Hash("a",1,"time",0.4,"delay",0.55));
		iTween.FadeTo (Invitebtn,iTween.Hash("a",1,"time",0.4,"delay",0.6));
		iTween.MoveTo (Upgradepage.Mee.Storebtn,iTween.Hash("y",3.67,"time",0.15,"delay",0.6,"easetype","Linear"));
		Availablemedikits.text = string.Empty + PlayerPrefs.GetInt(Upgradepage.Medikitavailable);
		Availableknifes.text = string.Empty + PlayerPrefs.GetInt (Upgradepage.Knifesavailable);
		Availablebombs.text = string.Empty + PlayerPrefs.GetInt (Upgradepage.Bombsavailable);

		// The help arrow fades in only while the help count is zero.
		if (Purchasegun.Mee && Purchasegun.Mee.Helpcount==0) {
			iTween.FadeTo (Purchasegun.Mee.Helparrow, iTween.Hash ("a", 1, "time", 0.5, "delay", 2, "islocal", true));		
		}

		StopAllCoroutines ();
		// Any value other than "Upgrade" delays showing the character by 1.5 seconds instead of
		// 0.25.
		if(Isinupgrade != "Upgrade"){
		StartCoroutine (Hidecharacter(1.5f,true));
		}
		else{
			StartCoroutine (Hidecharacter(0.25f,true));
		}
		Upgradepage.Mee.Bg.GetComponent<SpriteRenderer>().sprite = Bgs[0];
		Box1.SetActive (false);
		Box2.SetActive (false);
		// The sniper index wraps modulo 7, so a selection of 9 shows sprite 2.
		Sniperimage.GetComponent<SpriteRenderer>().sprite = Sniperguns[Upgradepage.Selectedsnipergun%7];
		// The assault selection is one-based: a selection of 1 shows sprite 0.
		Assaultimage.GetComponent<SpriteRenderer>().sprite = Assaultguns[Upgradepage.Selectedassaultgun-1];
	}

	public void Hidecurrentupgrades()
	{
		Upgradepage.Mee.Bg.GetComponent<SpriteRenderer>().sprite = Bgs[1];
		Box1.SetActive (true);
		Box2.SetActive (true);
		showupgradebuttons = "Show";
		Upgradepage.Mee.Upgradeup ();
		iTween.MoveTo (Currentupgradeset,iTween.Hash("y",-13,"time",0.05,"islocal",true,"delay",0.5));
		iTween.FadeTo (Character,iTween.Hash("a",0,"time",0.15,"delay",0.3));
		iTween.FadeTo (Sniperbutton,iTween.Hash("a",0,"time",0.15,"delay",0.3));
		iTween.FadeTo (Assaultbutton,iTween.Hash("a",0,"time",0.15,"delay",0.3));
		iTween.FadeTo (Medikitbutton,iTween.Hash("a",0,"time",0.15,"delay",0.3));
		iTween.FadeTo (Armorbutton,iTween.Hash("a",0,"time",0.15,"delay",0.3));
		iTween.FadeTo (Meleebutton,iTween.Hash("a",0,"time",0.15,"delay",0.3));
		iTween.FadeTo (Knifebutton,iTween.Hash("a",0,"time",0.15,"delay",0.3));
		iTween.FadeTo (Granadebutton,iTween.Hash("a",0,"time",0.15,"delay",0.3));
		iTween.FadeTo (Startmissionbutton,iTween.Hash("a",0,"time",0.15,"delay",0.3));
		iTween.FadeTo (Invitebtn,iTween.Hash("a",0,"time",0.15,"delay",0.3));
		iTween.MoveTo (Upgradepage.Mee.Storebtn,iTween.Hash("y",15,"time",0.15,"delay",0.4,"easetype","Linear"));
		// Stopping a pending show coroutine keeps it from re-enabling the character after this
		// hide.
		StopAllCoroutines();
		StartCoroutine (Hidecharacter(0.05f,false));
	}

	/// <summary>
	/// Waits the given number of seconds, then sets the character's active state.
	/// </summary>
	IEnumerator Hidecharacter(float sec,bool Enablestatus)
	{
		yield return new WaitForSeconds(sec);
		Upgradecharacter.SetActive(Enablestatus);
	}
}
