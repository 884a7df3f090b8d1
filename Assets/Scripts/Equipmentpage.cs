/*
 * Drives an equipment shop panel: the user steps through six items with next and previous buttons,
 * sees each item's image, details and either its price or an Equip label, and buys locked items
 * with saved cash. Ownership lives in PlayerPrefs as a string of '0'/'1' characters indexed by
 * item. Checkequipment reads that string and Purchaseequipment writes it, then grants consumables
 * and unlock flags through Allocateequitpment. Equipup and Equipdown tween the panel in and out,
 * and Update turns mouse-up raycasts into navigation and purchase actions. Equipmentcount and
 * hitCount must stay in step, with Equipmentcount = hitCount - 1.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Equipmentpage : MonoBehaviour {
	public GameObject Equipmentset;
	public GameObject Equipmentbuy;
	public GameObject Equipmentdetails;
	public GameObject Equipmentimage;
	public GameObject Equipmentselectedbyuser;
	public GameObject buyCashImg;

	public GameObject[] TotalEquipment;
	public Sprite[] AvailableEquipment;

	public TextMesh Buytext;
	public TextMesh Nameofequipmentobj;

	public TextMesh Assigndetail1;
	public TextMesh Assigndetail2;
	public TextMesh Assigndetail3;

	public float[] Costofequipment;

	public string[] Nameofequipment;

	public string[] Detail1;
	public string[] Detail2;
	public string[] Detail3;

	/// <summary>
	/// Index of the item whose text details are shown. Setdetails reads it rather than
	/// Checkequipment's argument, so it must be set before Checkequipment is called.
	/// </summary>
	private int Equipmentcount;
	private float Availablecash;

	/// <summary>
	/// Static handle set in Start so other scripts can reach this panel.
	/// </summary>
	public static Equipmentpage Mee;
	public string[] Equipmentnamestext;

	Ray ray;
	RaycastHit hit;
	string upgraded;

	/// <summary>
	/// Scale of the item image, captured in Awake. Checkequipment resets to it before each
	/// ScaleFrom pop-in so every pop-in ends at the same size.
	/// </summary>
	Vector3 orgEuipScale;
	/// <summary>
	/// One-based position in the item list, kept from 1 to 6; the next and previous handlers clamp
	/// it there and show or hide the arrow buttons from it.
	/// </summary>
	int hitCount = 1;

	void Start () {

		Mee = this;

		// Alpha 0 over 0.01 s hides the panel's children almost at once, so the panel starts
		// invisible until Equipup.
		foreach (Transform child in Equipmentset.transform) {

			iTween.FadeTo (child.gameObject, iTween.Hash ("a", 0, "time", 0.01f));
		}
		foreach (Transform child in Equipmentdetails.transform) {

			iTween.FadeTo (child.gameObject, iTween.Hash ("a", 0, "time", 0.01f));
		}
		iTween.FadeTo (Equipmentimage, iTween.Hash ("a", 0, "time", 0.01f));
		// Refreshes each item's Lock child from the saved flags. Setdetails still reads
		// Equipmentcount 0, so only item 0's text is shown, and the image stays on the last item
		// until Equipup calls Checkequipment(0).
		for (int i=0; i<TotalEquipment.Length; i++) {
			Checkequipment (i);
		}

		Equipmentcount = 0;
		Setdetails ();
	}
	void Awake(){
		// Awake runs before Start, so the original scale is known before Start's first
		// Checkequipment resets to it.
		orgEuipScale = Equipmentimage.transform.localScale;
	}

	public void Equipup ()
	{
		foreach (Transform child in Equipmentset.transform) {

			iTween.FadeTo (child.gameObject, iTween.Hash ("a", 1, "time", 0.55f, "delay", 0.5f));
		}
		foreach (Transform child in Equipmentdetails.transform) {

			iTween.FadeTo (child.gameObject, iTween.Hash ("a", 1, "time", 0.55f, "delay", 0.5f));
		}
		// Near-instant moves with staggered delays place the panels on screen before the 0.5 s
		// fade-in begins.
		iTween.MoveTo (Equipmentset, iTween.Hash ("y", -3, "time", 0.01f, "delay", 0.2f, "easetype", "Linear"));
		iTween.MoveTo (Equipmentdetails, iTween.Hash ("y", 0, "time", 0.01f, "delay", 0.3f, "easetype", "Linear"));

		iTween.FadeTo (Equipmentimage, iTween.Hash ("a", 1, "time", 0.5f, "delay", 0.5f, "easetype", "Linear"));

		Equipmentcount = 0;
		Checkequipment (0);

		iTween.MoveTo (Upgradepage.Mee.Storebtn, iTween.Hash ("y", 3.61f, "time", 0.01f, "delay", 0.3f, "easetype", "Linear"));
		iTween.FadeTo (Upgradepage.Mee.Divider, iTween.Hash ("a", 0, "time", 0.25f));

		// Resets navigation to the first item, so previous is hidden and next is shown.
		hitCount = 1;
		Upgradepage.Mee.PrevSetBtn.SetActive (false);
		Upgradepage.Mee.NxtSetBtn.SetActive (true);
	}

	public void Equipdown ()
	{
		foreach (Transform child in Equipmentset.transform) {

			iTween.FadeTo (child.gameObject, iTween.Hash ("a", 0, "time", 0.15f, "delay", 0.25f));
		}
		foreach (Transform child in Equipmentdetails.transform) {

			iTween.FadeTo (child.gameObject, iTween.Hash ("a", 0, "time", 0.15f, "delay", 0.25f));
		}
		iTween.FadeTo (Equipmentimage, iTween.Hash ("a", 0, "time", 0.01f, "delay", 0.2f, "easetype", "Linear"));

		// Parks both panels and the selection marker off screen at y -10 and y 10 while the
		// fade-out runs.
		iTween.MoveTo (Equipmentset, iTween.Hash ("y", -10, "time", 0.01f, "delay", 0.3f, "easetype", "Linear"));
		iTween.MoveTo (Equipmentdetails, iTween.Hash ("y", 10, "time", 0.01f, "delay", 0.3f, "easetype", "Linear"));
		iTween.MoveTo (Equipmentselectedbyuser, iTween.Hash ("y", -10, "time", 0.01f));
	}

	void Update ()
	{
		if (Input.GetMouseButtonUp (0)) {

			// When this check returns true, the click is not processed any further.
			if (Checkforcanvasobjects.CheckForCanvasObjectsfunc ()) {
				return;
			}

			// Requires a Camera on this same GameObject; the ray is cast up to 1000 units.
			ray = GetComponent<Camera> ().ScreenPointToRay (Input.mousePosition);

			if (Physics.Raycast (ray, out hit, 1000)) {
				if (hit.transform.name.Contains ("EquipmentNextBtn")) {
					// The guard and the check after the increment keep hitCount at most 6. For
					// example, going from 5 to 6 hides the next button, and further clicks return
					// early.
					if (hitCount >= 6) {
						return;
					}
					hitCount++;
					Upgradepage.Mee.PrevSetBtn.SetActive (true);
					if (hitCount >= 6) {
						Upgradepage.Mee.NxtSetBtn.SetActive (false);
					}
					// Converts the one-based counter to the zero-based item index; for example,
					// hitCount 3 shows item 2.
					Equipmentcount = hitCount - 1;
					Checkequipment (Equipmentcount);
					Menusounds.Mee.Playbuttonsound (3);
				} else if (hit.transform.name.Contains ("EquipmentPrevBtn")) {
					if (hitCount <= 1) {
						return;
					}
					hitCount--;
					Upgradepage.Mee.NxtSetBtn.SetActive (true);
					if (hitCount <= 1) {
						Upgradepage.Mee.PrevSetBtn.SetActive (false);
					}
					Equipmentcount = hitCount - 1;
					Checkequipment (Equipmentcount);
					Menusounds.Mee.Playbuttonsound (3);
				} else if (hit.transform.name == "Equipmentbuy") {
					// The label reads "Equip" only when the item is owned, so an owned item is
					// equipped and an unowned one is bought.
					if (Buytext.text == "Equip") {
						Currentupgradespage.Mee.Isinupgrade = "Upgrade";
					} else {
						Purchaseequipment (Equipmentcount);
					}
					Buttonanim (hit.transform.gameObject);
					Menusounds.Mee.Playbuttonsound (3);
				}
				// Runs after any raycast hit, not only button hits, to bring the cash icon back in
				// line with the label.
				StartCoroutine (CheckToShowCashImage (0.1f));
			}
		}
	}

	public IEnumerator CheckToShowCashImage(float _delay = 0.3f){

		// Stops pending fades and forces alpha 1 at once, both through a tween and directly on the
		// SpriteRenderer, so the icon is opaque whatever tween was running.
		iTween.Stop (buyCashImg);
		iTween.FadeTo(buyCashImg, iTween.Hash("a", 1, "time", 0.01f));
		Color clr = buyCashImg.GetComponent<SpriteRenderer>().color;
		clr.a = 1;
		buyCashImg.GetComponent<SpriteRenderer>().color = clr;

		yield return new WaitForSeconds (_delay);

		// The choice is made after the wait, using the label as it reads then: the icon is hidden
		// for owned items and shown next to a price. The null checks cover the icon being
		// destroyed during the wait.
		if (Buytext.text == "Equip") {		
			if(buyCashImg){
				buyCashImg.SetActive(false);
			}
		} else {
			if(buyCashImg){
				buyCashImg.SetActive(true);
			}
		}
	}

	void Checkequipment (int Equipnum)
	{
		Vector3 temp = TotalEquipment [Equipnum].transform.position;
		// Places the selection marker on the item, offset 0.1 in x.
		iTween.MoveTo(Equipmentselectedbyuser, iTween.Hash("x",(temp.x+0.1f), "y",temp.y,"time", 0.01f));
		Equipmentimage.GetComponent<SpriteRenderer> ().sprite = AvailableEquipment [Equipnum];
		Equipmentimage.transform.localScale = orgEuipScale;
		iTween.ScaleFrom (Equipmentimage, iTween.Hash ("scale", Vector3.zero, "time", 0.5f));

		// The saved string needs one character per item, with a character at Equipnum, or the
		// index below fails.
		upgraded = PlayerPrefs.GetString (Upgradepage.Equipmentunlocked);

		char[] unlockedChars = upgraded.ToCharArray ();

		if (unlockedChars [Equipnum] == '1') {
			if (TotalEquipment [Equipnum].transform.FindChild ("Lock")) {
				TotalEquipment [Equipnum].transform.FindChild ("Lock").gameObject.SetActive (false);
			}
			Buytext.text = "Equip";
		} else {
			
			if (TotalEquipment [Equipnum].transform.FindChild ("Lock")) {
				TotalEquipment [Equipnum].transform.FindChild ("Lock").gameObject.SetActive (true);
			}
			// Unowned items show their price as the button label; for example, a cost of 1500
			// shows "1500".
			Buytext.text = "" + Costofequipment [Equipnum];
		}
		Setdetails ();
		// Overrides the name that Setdetails just wrote, so Equipmentnamestext is what is shown.
		// It is indexed by Equipmentcount, not Equipnum.
		Nameofequipmentobj.text = Equipmentnamestext [Equipmentcount];
	}

	void Purchaseequipment(int Equipnum){

		upgraded = PlayerPrefs.GetString (Upgradepage.Equipmentunlocked);
		char[] unlockedChars = upgraded.ToCharArray ();

		// Cash is read fresh from PlayerPrefs, so the check uses the saved balance.
		Availablecash = PlayerPrefs.GetInt (Upgradepage.Earnedcash);

		if (Availablecash >= Costofequipment [Equipnum]) {
			// int.Parse on the cost's text requires whole-number costs. For example, cash 5000 and
			// cost 1200 leave 3800, which is saved below.
			Availablecash -= int.Parse(Costofequipment [Equipnum].ToString ());
			unlockedChars [Equipnum] = '1';

			PlayerPrefs.SetString (Upgradepage.Equipmentunlocked, new String (unlockedChars));

			PlayerPrefs.SetInt (Upgradepage.Earnedcash, Mathf.CeilToInt (Availablecash));

			Upgradepage.Mee.Checkcash ();
			Allocateequitpment (Equipnum);
		} else {
			// With too little cash, the store is asked to show a coin pack and nothing is saved.
			Storepage.Mee.ShowHighestcoinpack();
		}
		// Refreshes the label and lock in both cases, so after a purchase the label reads "Equip".
		Checkequipment (Equipnum);

		if(Currentupgradespage.Mee)
			Currentupgradespage.Mee.SetAvailKitValues();
	}

	/// <summary>
	/// Grants a purchased pack by adding bombs, knives and medikits to the saved counts. It
	/// overwrites the armor string with a single '1' at the pack's index, so only the latest pack's
	/// armor flag remains. It also sets one gun flag: even packs set a sniper slot and odd packs an
	/// assault slot. For example, pack 2 adds 4 bombs, 4 knives and 3 medikits, stores "001000" and
	/// sets sniper slot 2. Indexes outside 0 to 5 grant nothing.
	/// </summary>
	void Allocateequitpment(int Equipnum){

		//--	Knife
		//--	bomb
		//--	Medi kit
		//--	armor
		if (Equipnum == 0) {
			PlayerPrefs.SetInt (Upgradepage.Bombsavailable, (PlayerPrefs.GetInt (Upgradepage.Bombsavailable) + 2));
			PlayerPrefs.SetInt (Upgradepage.Knifesavailable, (PlayerPrefs.GetInt (Upgradepage.Knifesavailable) + 1));
			PlayerPrefs.SetInt (Upgradepage.Medikitavailable, (PlayerPrefs.GetInt (Upgradepage.Medikitavailable) + 1));
			PlayerPrefs.SetString (Upgradepage.Armorunlocked, "100000");

			upgraded = PlayerPrefs.GetString (Upgradepage.Snippergunsunlocked);	
			char[] unlockedChars = upgraded.ToCharArray ();
			unlockedChars [1] = '1';

			PlayerPrefs.SetString (Upgradepage.Snippergunsunlocked, new String (unlockedChars));

		}else if (Equipnum == 1) {
			PlayerPrefs.SetInt (Upgradepage.Bombsavailable, (PlayerPrefs.GetInt (Upgradepage.Bombsavailable) + 2));
			PlayerPrefs.SetInt (Upgradepage.Knifesavailable, (PlayerPrefs.GetInt (Upgradepage.Knifesavailable) + 2));
			PlayerPrefs.SetInt (Upgradepage.Medikitavailable, (PlayerPrefs.GetInt (Upgradepage.Medikitavailable) + 2));
			PlayerPrefs.SetString (Upgradepage.Armorunlocked, "010000");

			upgraded = PlayerPrefs.GetString (Upgradepage.Assaultgunsunlocked);	
			char[] unlockedChars = upgraded.ToCharArray ();
			unlockedChars [2] = '1';

			PlayerPrefs.SetString (Upgradepage.Assaultgunsunlocked, new String (unlockedChars));
		}else if (Equipnum == 2) {
			PlayerPrefs.SetInt (Upgradepage.Bombsavailable, (PlayerPrefs.GetInt (Upgradepage.Bombsavailable) + 4));
			PlayerPrefs.SetInt (Upgradepage.Knifesavailable, (PlayerPrefs.GetInt (Upgradepage.Knifesavailable) + 4));
			PlayerPrefs.SetInt (Upgradepage.Medikitavailable, (PlayerPrefs.GetInt (Upgradepage.Medikitavailable) + 3));
			PlayerPrefs.SetString (Upgradepage.Armorunlocked, "001000");

			upgraded = PlayerPrefs.GetString (Upgradepage.Snippergunsunlocked);	
			char[] unlockedChars = upgraded.ToCharArray ();
			unlockedChars [2] = '1';

			PlayerPrefs.SetString (Upgradepage.Snippergunsunlocked, new String (unlockedChars));

		}else if (Equipnum == 3) {
			PlayerPrefs.SetInt (Upgradepage.Bombsavailable, (PlayerPrefs.GetInt (Upgradepage.Bombsavailable) + 4));
			PlayerPrefs.SetInt (Upgradepage.Knifesavailable, (PlayerPrefs.GetInt (Upgradepage.Knifesavailable) + 5));
			PlayerPrefs.SetInt (Upgradepage.Medikitavailable, (PlayerPrefs.GetInt (Upgradepage.Medikitavailable) + 3));
			PlayerPrefs.SetString (Upgradepage.Armorunlocked, "000100");

			upgraded = PlayerPrefs.GetString (Upgradepage.Assaultgunsunlocked);	
			char[] unlockedChars = upgraded.ToCharArray ();
			unlockedChars [3] = '1';

			PlayerPrefs.SetString (Upgradepage.Assaultgunsunlocked, new String (unlockedChars));
		}else if (Equipnum == 4) {
			PlayerPrefs.SetInt (Upgradepage.Bombsavailable, (PlayerPrefs.GetInt (Upgradepage.Bombsavailable) + 5));
			PlayerPrefs.SetInt (Upgradepage.Knifesavailable, (PlayerPrefs.GetInt (Upgradepage.Knifesavailable) + 6));
			PlayerPrefs.SetInt (Upgradepage.Medikitavailable, (PlayerPrefs.GetInt (Upgradepage.Medikitavailable) + 6));
			PlayerPrefs.SetString (Upgradepage.Armorunlocked, "000010");

			upgraded = PlayerPrefs.GetString (Upgradepage.Snippergunsunlocked);	
			char[] unlockedChars = upgraded.ToCharArray ();
			unlockedChars [3] = '1';

			PlayerPrefs.SetString (Upgradepage.Snippergunsunlocked, new String (unlockedChars));

		}else if (Equipnum == 5) {
			// The last pack adds 10 of each consumable.
			PlayerPrefs.SetInt (Upgradepage.Bombsavailable, (PlayerPrefs.GetInt (Upgradepage.Bombsavailable) + 10));
			PlayerPrefs.SetInt (Upgradepage.Knifesavailable, (PlayerPrefs.GetInt (Upgradepage.Knifesavailable) + 10));
			PlayerPrefs.SetInt (Upgradepage.Medikitavailable, (PlayerPrefs.GetInt (Upgradepage.Medikitavailable) + 10));
			PlayerPrefs.SetString (Upgradepage.Armorunlocked, "000001");

			upgraded = PlayerPrefs.GetString (Upgradepage.Assaultgunsunlocked);	
			char[] unlockedChars = upgraded.ToCharArray ();
			unlockedChars [4] = '1';

			PlayerPrefs.SetString (Upgradepage.Assaultgunsunlocked, new String (unlockedChars));
		}


	}

	/// <summary>
	/// Copies the name and three detail lines for Equipmentcount, so every array must have an entry
	/// at that index.
	/// </summary>
	void Setdetails ()
	{
		Nameofequipmentobj.text = Nameofequipment [Equipmentcount];
		Assigndetail1.text = Detail1 [Equipmentcount];
		Assigndetail2.text = Detail2 [Equipmentcount];
		Assigndetail3.text = Detail3 [Equipmentcount];
	}

	void Buttonanim(GameObject obj){
		
		// A negative punch briefly squashes the button by a quarter, and it springs back over 0.75
		// s.
		iTween.PunchScale (obj, iTween.Hash ("x", -0.25, "y", -0.25, "time", 0.75, "easetype", "Linear"));
	}
}
