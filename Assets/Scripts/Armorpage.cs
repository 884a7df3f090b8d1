/*
 * Runs the armor shop page: it browses armor entries with next and previous buttons, shows each
 * entry's image, name, details and lock state, and buys or equips the selected one. Ownership is
 * kept in a PlayerPrefs string under Upgradepage.Armorunlocked, where the character at an armor's
 * index is '1' once it is owned, and cash is kept under Upgradepage.Earnedcash. Update raycasts
 * mouse releases against scene buttons, moves the selection and calls Checkarmor, which refreshes
 * the display and sets Buytext to "Equip" or the price. That label then decides whether pressing
 * Armorbuy equips or purchases.
 */
using UnityEngine;
using System.Collections;

public class Armorpage : MonoBehaviour {

	public GameObject Armorset;
	public GameObject Armorbuy;
	public GameObject Armordetails;
	public GameObject Armorimage;
	public GameObject Armorselectedbyuser;
	public GameObject buyCashImg;

	public GameObject[] Totalarmors;
	public Sprite[] Availablearmors;
	public TextMesh Buytext;
	public TextMesh Nameofarmorobj;
	public TextMesh Assigndetail1;
	public TextMesh Assigndetail2;
	public TextMesh Assigndetail3;
	public float[] Costofarmors;
	public string[] Nameofarmors;
	public string[] Detail1,Detail2,Detail3;

	/// <summary>
	/// Zero-based index of the shown armor; Update keeps it equal to hitCount - 1.
	/// </summary>
	int Armorcount;
	float Availablecash;
	public static Armorpage Mee;
	public string[] Armornamestext;
	/// <summary>
	/// Built in Start as a raycast mask that hits every layer except layer 14.
	/// </summary>
	int layerMasknew;
	Ray ray;
	RaycastHit hit;
	string upgraded;
	/// <summary>
	/// One-based browser position, held between 1 and 6 by the Next and Prev handling in Update.
	/// </summary>
	int hitCount = 1;
	/// <summary>
	/// Captured in Awake, before any ScaleFrom runs, so Checkarmor can restore the real scale
	/// before each new grow animation.
	/// </summary>
	Vector3 orgArmScale;

	void Start () {
		Mee = this;
		// Makes the set and the armor image transparent almost at once, so the page stays hidden
		// until Armorup fades it in.
		foreach(Transform child in Armorset.transform) 
		{
			iTween.FadeTo(child.gameObject, iTween.Hash("a", 0, "time", 0.01f));
		}
		iTween.FadeTo(Armorimage, iTween.Hash("a", 0, "time", 0.01f));
		// Sets each entry's Lock child from the saved unlock string, then resets the name and
		// detail text to index 0.
		for(int i = 0; i < Totalarmors.Length; i++) {
			Checkarmor(i);
		}
		Armorcount = 0;
		Setdetails();
		// 1 << 14 is 16384; inverting it gives a mask that excludes only layer 14.
		layerMasknew = 1 << 14;
		layerMasknew = ~layerMasknew;
		// No armor bonus applies until Equip is pressed.
		Player.Availablearmorhealth = 0;
	}

	void Awake () {
		orgArmScale = Armorimage.transform.localScale;
	}

	/// <summary>
	/// Fades the page in after a 0.5 s delay, snaps it into view and resets the selection to the
	/// first entry, showing only the Next arrow to match hitCount 1.
	/// </summary>
	public void Armorup () {
		
		foreach(Transform child in Armorset.transform) 
		{
			iTween.FadeTo(child.gameObject, iTween.Hash("a", 1, "time", 0.55f, "delay", 0.5f));
		}
		foreach(Transform child in Armordetails.transform) 
		{
			iTween.FadeTo(child.gameObject, iTween.Hash("a", 1, "time", 0.55f, "delay", 0.5f));
		}
		iTween.MoveTo(Armorset, iTween.Hash("y",  -3, "time", 0.01f, "delay", 0.2f, "easetype", "Linear"));
		iTween.MoveTo(Armordetails, iTween.Hash("y", 0, "time", 0.01f, "delay", 0.3f, "easetype", "Linear"));
		Armorcount = 0;
		Checkarmor(0);
		iTween.MoveTo(Upgradepage.Mee.Storebtn, iTween.Hash("y", 3.67f, "time", 0.01f, "delay", 0.3f, "easetype", "Linear"));
		iTween.FadeTo(Upgradepage.Mee.Divider, iTween.Hash("a", 0, "time", 0.25f));
		hitCount = 1;
		Upgradepage.Mee.PrevBArmBtn.SetActive(false);
		Upgradepage.Mee.NxtBArmBtn.SetActive(true);
	}

	/// <summary>
	/// Fades the page out and parks the set, the details and the selection marker off screen at y
	/// -10 or 10.
	/// </summary>
	public void Armordown () {
		foreach(Transform child in Armorset.transform) 
		{
			iTween.FadeTo(child.gameObject, iTween.Hash("a", 0, "time", 0.15f, "delay", 0.25f));
		}
		foreach(Transform child in Armordetails.transform) 
		{
			iTween.FadeTo(child.gameObject, iTween.Hash("a", 0, "time", 0.15f, "delay", 0.2f));
		}
		iTween.MoveTo(Armorset, iTween.Hash("y",  -10, "time", 0.01f, "delay", 0.2f, "easetype", "Linear"));
		iTween.MoveTo(Armordetails, iTween.Hash("y", 10, "time", 0.01f, "delay", 0.3f, "easetype", "Linear"));
		iTween.MoveTo(Armorselectedbyuser, iTween.Hash("y", -10, "time", 0.01f));
	}

	void Update () {
		if(Input.GetMouseButtonUp(0)) {
			// Releases over canvas UI are ignored so they do not also press world buttons behind
			// them.
			if(Checkforcanvasobjects.CheckForCanvasObjectsfunc ()) {
				return;
			}
			ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast (ray, out hit, 1000, layerMasknew)) {
				if(hit.transform.name.Contains ("ArmorNextBtn")) {
					// Example: at hitCount 5, Next makes it 6, hides the Next arrow and shows
					// index 5; further presses return here.
					if (hitCount >= 6)
						return;
					
					hitCount++;
					Upgradepage.Mee.PrevBArmBtn.SetActive (true);
					if (hitCount >= 6)
					{
						Upgradepage.Mee.NxtBArmBtn.SetActive (false);
					}
					Armorcount = hitCount - 1;
					Checkarmor (Armorcount);
					Menusounds.Mee.Playbuttonsound (3);
				}
				else if (hit.transform.name.Contains ("ArmorPrevBtn")) 
				{
					if (hitCount <= 1)
						return;

					hitCount--;
					Upgradepage.Mee.NxtBArmBtn.SetActive (true);
					if (hitCount <= 1)
					{
						Upgradepage.Mee.PrevBArmBtn.SetActive (false);
					}
					Armorcount = hitCount - 1;
					Checkarmor (Armorcount);
					Menusounds.Mee.Playbuttonsound (3);
				}
				else if(hit.transform.name == "Armorbuy") {
					// "Equip" means the entry is owned. Equipping grants (index + 1) * 10 armor
					// health, so index 2 gives 30.
					if(Buytext.text == "Equip") {
						Player.Availablearmorhealth = (Armorcount + 1) * 10;
						Currentupgradespage.Mee.Isinupgrade = "Upgrade";
						Upgradepage.Mee.ShowEquipBArmourItem (Armorcount);
					}else {
						Purchasearmors(Armorcount);
					}
					Buttonanim(hit.transform.gameObject);
					Menusounds.Mee.Playbuttonsound(3);
				}
				// Refreshes the cash icon from Buytext after any raycast hit.
				StartCoroutine (CheckToShowCashImage (0.1f));
			}
		}
	}

	/// <summary>
	/// Hides the cash icon for owned entries; otherwise it stops any tween on the icon and forces
	/// full alpha so an earlier fade cannot leave it invisible.
	/// </summary>
	public IEnumerator CheckToShowCashImage(float _delay = 0.3f)
	{
		yield return new WaitForSeconds (_delay);

		if (Buytext.text == "Equip") {
			if (buyCashImg)
				buyCashImg.SetActive (false);
		} else {
			if (buyCashImg)
				buyCashImg.SetActive (true);
			

			iTween.Stop (buyCashImg);
			var _clr = buyCashImg.GetComponent<SpriteRenderer> ().color;
			_clr.a = 1;
			buyCashImg.GetComponent<SpriteRenderer> ().color = _clr;
		}
	}


	/// <summary>
	/// Moves the marker 0.1 right of the entry, swaps the sprite, replays a grow-from-zero
	/// animation, then uses the saved unlock character to show or hide the Lock and to set Buytext.
	/// </summary>
	void Checkarmor(int Armornuber) {
		Vector3 targetpos = Totalarmors[Armornuber].transform.position;
		iTween.MoveTo(Armorselectedbyuser, iTween.Hash("x", targetpos.x + 0.1f, "y", targetpos.y, "time", 0.01f));
		Armorimage.GetComponent<SpriteRenderer>().sprite = Availablearmors[Armornuber];
		Armorimage.transform.localScale = orgArmScale;
		iTween.ScaleFrom (Armorimage, iTween.Hash ("scale", Vector3.zero, "time", 0.5f));

		// The saved string must have at least Armornuber + 1 characters, or the index below
		// throws.
		upgraded = PlayerPrefs.GetString(Upgradepage.Armorunlocked);
		char[] myunlocked = upgraded.ToCharArray();
		if(myunlocked[Armornuber] == '1') {
			if(Totalarmors[Armornuber].transform.FindChild("Lock")) {
				Totalarmors[Armornuber].transform.FindChild("Lock").gameObject.SetActive(false);
			}
			Buytext.text = "Equip";
		} else {
			if(Totalarmors[Armornuber].transform.FindChild("Lock")) {
				Totalarmors[Armornuber].transform.FindChild("Lock").gameObject.SetActive(true);
			}
			Buytext.text = Costofarmors[Armornuber] + "";
		}
		Setdetails();
		Nameofarmorobj.text = Armornamestext[Armorcount];
	}

	/// <summary>
	/// Example: with 1500 saved cash and a cost of 1000, 500 is saved and the entry is marked '1'.
	/// Without enough cash, the coin pack offer opens instead. Either way Checkarmor refreshes the
	/// button.
	/// </summary>
	void Purchasearmors(int Armornumber) {
		Debug.Log ("+++ Armorpage.Purchasearmors(int Armornumber): " + Armornumber);
		
		upgraded = PlayerPrefs.GetString(Upgradepage.Armorunlocked);
		char[] myunlockedas = upgraded.ToCharArray();
		Availablecash = PlayerPrefs.GetInt(Upgradepage.Earnedcash);

		if(Availablecash >= Costofarmors[Armornumber]) {
			Availablecash = Availablecash - int.Parse(Costofarmors[Armornumber] + "");
			myunlockedas[Armornumber] = '1';

			PlayerPrefs.SetString(Upgradepage.Armorunlocked, new string(myunlockedas));
			PlayerPrefs.SetInt(Upgradepage.Earnedcash, Mathf.CeilToInt(Availablecash));
			Upgradepage.Mee.Checkcash();
		} else {
            print("No cash");
			Storepage.Mee.ShowHighestcoinpack();
		}
		Checkarmor(Armornumber);
	}

	/// <summary>
	/// Every detail array needs an entry at Armorcount.
	/// </summary>
	void Setdetails() {
		Nameofarmorobj.text = Nameofarmors[Armorcount];
		Assigndetail1.text = Detail1[Armorcount];
		Assigndetail2.text = Detail2[Armorcount];
		Assigndetail3.text = Detail3[Armorcount];
	}

	void Buttonanim(GameObject obj) {
		iTween.PunchScale(obj, iTween.Hash ("x", -0.25f, "y", -0.25f, "time", 0.75f, "easetype", "Linear"));
	}

	/// <summary>
	/// Marks index 2 as owned at no cost and shows a toast; it does not call Checkarmor, so the
	/// display changes only on the next refresh.
	/// </summary>
	public void VideoReward_Armour(){
		upgraded = PlayerPrefs.GetString(Upgradepage.Armorunlocked);
		char[] myunlockedas = upgraded.ToCharArray();
		myunlockedas[2] = '1';

		PlayerPrefs.SetString(Upgradepage.Armorunlocked, new string(myunlockedas));
		Adunion4Unity.Instance.Toast("Congratulations!Get Armour:Darkglass.Enjoy it!!!");
	}
}
