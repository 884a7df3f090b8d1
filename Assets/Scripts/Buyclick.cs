/*
 * Shows and hides three shop panels for knives, bombs and medikits, and turns clicks on their
 * buttons into purchases paid from a cash total kept in PlayerPrefs. Each ...up method reads the
 * cash, snaps the dark backdrop and the panel into view and fades the panel's parts in. When
 * UIcontrol.Mee exists, it also disables play controls and schedules Maketimeidle to freeze time
 * once the fade has run. Each ...down method fades its panel out and schedules Showcontrols, which
 * restores time and controls. Update sends each left-button release through a raycast into
 * Clickcontrol, which picks a branch from the hit object's name and its Count label. The panel
 * tweens use ignoretimescale so they keep running while time is frozen.
 */
using UnityEngine;

public class Buyclick : MonoBehaviour {

	public GameObject Cam;
	public GameObject Knifesset;
	public GameObject Bombset;
	public GameObject Medikit;
	public GameObject Blackbg,Knifebg,Knifeclose;
	public GameObject Knife1, Knife2, Knife3;
	public GameObject Buyknife1, Buyknife2, Buyknife3;
	public TextMesh Buytext;

	public TextMesh Avalilableamount;

	public GameObject Bombbg,Bombclose;
	public GameObject Bomb1,Bomb2,Bomb3;
	public GameObject Buybomb1,Buybomb2,Buybomb3;
	public TextMesh Buybombtext;
	public TextMesh BAvailableamount;

	public GameObject Medikitbg,Mediclose;
	public GameObject Medkit1,Medkit2,Medikit3;
	public GameObject Buymed1,Buymed2,Buymed3;
	public TextMesh Buymedtext;
	public TextMesh MAvailableamount;

	/// <summary>
	/// Static handle to this component, set in Awake so other scripts can reach it before any Start
	/// runs; a second instance in the scene would overwrite it.
	/// </summary>
	public static Buyclick Mee;
	public string Knifesnow="********************";
	/// <summary>
	/// Prices are indexed 0 to 2 by the number at the end of a buy button's name minus one. Start
	/// reads three entries from each of the three cost arrays, so each array needs at least three.
	/// </summary>
	public float[] Knifecosts;
	public string Bombssetnow="******************";
	public float[] Bombcosts;	
	public string Medikitnow="********************";
	public float[] Medikitcosts;	

	/// <summary>
	/// Holds " " while no panel is open, otherwise "Knife", "Bomb" or "Medikit"; each ...up method
	/// sets it last and each ...down method resets it.
	/// </summary>
	public string Buystatus=" ";
	/// <summary>
	/// Cached copy of the stored cash, refreshed in Start and on every panel open. It is a float so
	/// that subtracting a fractional cost keeps the fraction, even though PlayerPrefs stores an
	/// int.
	/// </summary>
	float Availablecash;

	RaycastHit hit; 
	Ray ray;
	/// <summary>
	/// Zero-based index into a cost array, parsed from the clicked button's name in Clickcontrol.
	/// </summary>
	int Buyvalue;

	void Awake(){
		Mee = this;
	}
	// Use this for initialization
	void Start () {
		Buystatus=" ";
		// Fades every child of the three panels to alpha 0 almost at once, so all panels start
		// invisible until an ...up method fades them back in.
		foreach (Transform Knifeobj in Knifesset.transform) {
		iTween.FadeTo(Knifeobj.gameObject,iTween.Hash("a",0,"time",0.01));            
		} // Knives
		foreach (Transform Bombobj in Bombset.transform) {
		iTween.FadeTo(Bombobj.gameObject,iTween.Hash("a",0,"time",0.01));            
		} // Bombs
		foreach (Transform Medikitobj in Medikit.transform) {
		iTween.FadeTo(Medikitobj.gameObject,iTween.Hash("a",0,"time",0.01));            
		} // Medikit

		// Each buy button has a child named Count whose TextMesh shows the price. After a
		// purchase, Clickcontrol overwrites it with "Equipped", which stops that pack from being
		// bought again.
		Buyknife1.transform.FindChild("Count").GetComponent<TextMesh>().text= ""+Knifecosts[0];
		Buyknife2.transform.FindChild("Count").GetComponent<TextMesh>().text= ""+Knifecosts[1];
		Buyknife3.transform.FindChild("Count").GetComponent<TextMesh>().text= ""+Knifecosts[2];
		Buybomb1.transform.FindChild("Count").GetComponent<TextMesh>().text= ""+Bombcosts[0];
		Buybomb2.transform.FindChild("Count").GetComponent<TextMesh>().text= ""+Bombcosts[1];
		Buybomb3.transform.FindChild("Count").GetComponent<TextMesh>().text= ""+Bombcosts[2];
		Buymed1.transform.FindChild("Count").GetComponent<TextMesh>().text= ""+Medikitcosts[0];
		Buymed2.transform.FindChild("Count").GetComponent<TextMesh>().text= ""+Medikitcosts[1];
		Buymed3.transform.FindChild("Count").GetComponent<TextMesh>().text= ""+Medikitcosts[2];

		// Purchases in Clickcontrol write back to this same key; GetInt returns 0 when the key is
		// absent.
		Availablecash=PlayerPrefs.GetInt(Upgradepage.Earnedcash);

	}
	
	public void Knifeup(){  
		Debug.Log("+++ Buyclick.Knifeup()");
		// The cash is reread on each opening because the stored total can change after Start, for
		// example through a purchase on another panel.
		Availablecash=PlayerPrefs.GetInt(Upgradepage.Earnedcash);
		Avalilableamount.text=""+Availablecash;

			// The backdrop and panel snap to y 0 in 0.01 s. Every part then fades in over 0.1 s
			// after a 0.15 s delay, so the panel is fully shown about 0.25 s after the call.
			iTween.MoveTo(this.Blackbg,iTween.Hash("y",0,"time",0.01,"ignoretimescale",true));
			iTween.MoveTo(this.Knifesset,iTween.Hash("y",0,"time",0.01,"ignoretimescale",true));
			iTween.FadeTo(Knifebg,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Knife1,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Knife2,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Knife3,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buyknife1,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buyknife2,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buyknife3,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buytext.gameObject,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Avalilableamount.gameObject,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Knifeclose.gameObject,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));

		if(UIcontrol.Mee){
			UIcontrol.Mee.Disablecontrols();
			// Invoke counts scaled time, so time must run for it to fire. The 0.35 s delay lets
			// the 0.25 s fade finish before Maketimeidle sets timeScale to 0. Cancelling first
			// leaves only one pending pause if the panel is opened twice quickly.
			Time.timeScale=1;
			CancelInvoke("Maketimeidle");
			Invoke("Maketimeidle",0.35f);

			// While the shop covers play, melee setup is hidden and the bomb and knife checks are
			// called with false; Showcontrols calls them with true again.
			if(UIcontrol.Mee.Meleesetup.activeSelf){
				UIcontrol.Mee.Meleesetup.SetActive(false);
			}
			Player.Mee.Checkbombs(false);
			Player.Mee.Checkknifes(false);
		}

		Buystatus="Knife";
	}
	public void Knifedown(){

			// The backdrop jumps to y 20 at once, while the panel slides to y 10 over 0.35 s after
			// the same 0.15 s delay the fades use.
			iTween.MoveTo(this.Blackbg,iTween.Hash("y",20,"time",0.01,"ignoretimescale",true));
			iTween.MoveTo(this.Knifesset,iTween.Hash("y",10,"time",0.35,"delay",0.15,"ignoretimescale",true));
			iTween.FadeTo(Knifebg,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Knife1,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Knife2,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Knife3,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buyknife1,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buyknife2,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buyknife3,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buytext.gameObject,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Avalilableamount.gameObject,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Knifeclose.gameObject,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));


		if(UIcontrol.Mee){
			// This drops a pause that has not yet fired and schedules Showcontrols in 0.3 s.
			// Because Invoke counts scaled time, Showcontrols fires only once timeScale is above
			// zero, so the close branch in Clickcontrol sets it to 1 before calling here.
			// CancelInvoke() with no argument stops every pending Invoke on the store page
			// component.
			CancelInvoke("Maketimeidle");
			Invoke("Showcontrols",0.3f);
			Storepage.Mee.CancelInvoke();
		}

		Buystatus=" ";
	}

	public void Bombup(){  
		Debug.Log("+++ Buyclick.Bombup()");
		Availablecash=PlayerPrefs.GetInt(Upgradepage.Earnedcash);
		BAvailableamount.text=""+Availablecash;
			iTween.MoveTo(Blackbg,iTween.Hash("y",0,"time",0.01,"ignoretimescale",true));
			iTween.MoveTo(Bombset,iTween.Hash("y",0,"time",0.01,"ignoretimescale",true));
			iTween.FadeTo(Bombbg,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Bomb1,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Bomb2,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Bomb3,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buybomb1,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buybomb2,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buybomb3,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buybombtext.gameObject,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(BAvailableamount.gameObject,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Bombclose.gameObject,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
		if(UIcontrol.Mee){
			UIcontrol.Mee.Disablecontrols();
			Time.timeScale=1;
			CancelInvoke("Maketimeidle");
			// Same pause scheme as Knifeup, here with a 0.3 s delay, which still falls after the
			// 0.25 s fade-in.
			Invoke("Maketimeidle",0.3f);

			if(UIcontrol.Mee.Meleesetup.activeSelf){
				UIcontrol.Mee.Meleesetup.SetActive(false);
			}
			Player.Mee.Checkbombs(false);
			Player.Mee.Checkknifes(false);
		}

		Buystatus="Bomb";
	}
	public void Bombdown(){
		
	// Time is restored first so that the Showcontrols Invoke scheduled below can count down.
	Time.timeScale=1;

			iTween.MoveTo(Blackbg,iTween.Hash("y",20,"time",0.01,"ignoretimescale",true));
			iTween.MoveTo(Bombset,iTween.Hash("y",10,"time",0.35,"delay",0.15,"ignoretimescale",true));
			iTween.FadeTo(Bombbg,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Bomb1,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Bomb2,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Bomb3,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buybomb1,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buybomb2,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buybomb3,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buybombtext.gameObject,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(BAvailableamount.gameObject,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Bombclose.gameObject,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));

		if(UIcontrol.Mee){
			CancelInvoke("Maketimeidle");
			Invoke("Showcontrols",0.3f);
			Storepage.Mee.CancelInvoke();
		}

		Buystatus=" ";
	}

	public void Medikitup(){  
		Debug.Log("+++ Buyclick.Medikitup()");
		Availablecash=PlayerPrefs.GetInt(Upgradepage.Earnedcash);
		// Time is set running before the fades as well as inside the UIcontrol block below, so the
		// scheduled pause can fire.
		Time.timeScale=1;
		MAvailableamount.text=""+Availablecash;
			iTween.MoveTo(Blackbg,iTween.Hash("y",0,"time",0.01,"ignoretimescale",true));
			iTween.MoveTo(Medikit,iTween.Hash("y",0,"time",0.01,"ignoretimescale",true));
			iTween.FadeTo(Medikitbg,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Medkit1,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Medkit2,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Medikit3,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buymed1,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buymed2,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buymed3,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buymedtext.gameObject,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(MAvailableamount.gameObject,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Mediclose.gameObject,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));

		if(UIcontrol.Mee){
			UIcontrol.Mee.Disablecontrols();
			Time.timeScale=1;
			CancelInvoke("Maketimeidle");
			Invoke("Maketimeidle",0.3f);

			if(UIcontrol.Mee.Meleesetup.activeSelf){
				UIcontrol.Mee.Meleesetup.SetActive(false);
			}
			Player.Mee.Checkbombs(false);
			Player.Mee.Checkknifes(false);
		}

		Buystatus="Medikit";
	}
	public void Medikitdown(){

		Time.timeScale=1;

			iTween.MoveTo(Blackbg,iTween.Hash("y",20,"time",0.01,"ignoretimescale",true));
			// Reverse of Medikitup: the backdrop jumps away while the panel slides to y 10 over
			// 0.35 s.
			iTween.MoveTo(Medikit,iTween.Hash("y",10,"time",0.35,"delay",0.15,"ignoretimescale",true));
			iTween.FadeTo(Medikitbg,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Medkit1,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Medkit2,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Medikit3,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buymed1,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buymed2,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buymed3,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Buymedtext.gameObject,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(MAvailableamount.gameObject,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));
			iTween.FadeTo(Mediclose.gameObject,iTween.Hash("a",0,"time",0.1,"delay",0.15,"easetype","Linear","ignoretimescale",true));

		if(UIcontrol.Mee){
			CancelInvoke("Maketimeidle");
			Invoke("Showcontrols",0.3f);
			Storepage.Mee.CancelInvoke();
		}

		Buystatus=" ";
	}


	void Maketimerun () {
		Time.timeScale=1;
	}
	/// <summary>
	/// Invoked from each ...up method. It stops scaled time, so physics steps and Invoke countdowns
	/// halt until something sets timeScale back above zero.
	/// </summary>
	void Maketimeidle () {
		Time.timeScale=0;
	}
	/// <summary>
	/// Runs 0.3 s after a panel closes, once the 0.25 s fade-out is over.
	/// </summary>
	void Showcontrols(){

		Time.timeScale=1;

		// If the player is alive, this restores controls, refreshes values and shows the crosshair
		// again if zoom was on.
		if(!Player.Mee.Isplayerdead){

			UIcontrol.Mee.Enablecontrols();
			UIcontrol.Mee.Checkvalues();

			if(UIcontrol.Mee.Iszoomclicked){
				UIcontrol.Mee.Crosshairimage.SetActive(true);
			}
			if(Player.Mee){
				 // Melee is cleared and enemies are checked again so play resumes from a known
				 // state.
				 Player.Mee.Ismeleeattack=false;
				 Player.Mee.Checkenemies();
			}
			// Knife and bomb checks are switched back on only for weapons whose objects are
			// active, undoing the false calls made when a panel opened.
			if(Player.Mee.Knifeobj.activeSelf){
				Player.Mee.Checkknifes(true);
			}
			if(Player.Mee.Bombobj.activeSelf){
				Player.Mee.Checkbombs(true);
			}

		}else{
			// If the player is dead, controls stay off and all three panels are closed. While
			// UIcontrol.Mee exists, each ...down call schedules Showcontrols again, so the
			// CancelInvoke after them drops those three pending calls and the method does not keep
			// rescheduling itself.
			UIcontrol.Mee.Disablecontrols();
			Medikitdown();
			Knifedown();
			Bombdown();
			CancelInvoke("Showcontrols");
		}

	}
	
	// Update is called once per frame
	void Update () {
		// Only a left-button release counts, and only when the store page exists and is not
		// showing, so an open coin store blocks clicks on these panels.
		if(Input.GetMouseButtonUp(0) && Storepage.Mee && !Storepage.Mee.Isshowing){ 
			// A release over a canvas object goes no further.
			if(Checkforcanvasobjects.CheckForCanvasObjectsfunc() == true){
				return;
			}           
			// A ray runs from the assigned camera through the pointer for up to 1000 units, and
			// the first collider it hits decides the action.
			ray = Cam.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 1000)){
				Clickcontrol(hit.transform.gameObject);
			}
		}
	}

	/// <summary>
	/// The branches are tested in order and only the first match runs. The purchase branches need
	/// the Count label to differ from "Equipped".
	/// </summary>
	void Clickcontrol(GameObject Obj){
		if(Obj.name.Contains("Buyknife") && Obj.transform.FindChild("Count").GetComponent<TextMesh>().text != "Equipped"){
			// Stops any pause still pending from opening the panel, so the freeze does not land
			// during the purchase.
			CancelInvoke("Maketimeidle");
			// "Buyknife" has eight characters, so the rest of the name is the pack number:
			// "Buyknife2" gives 2, index 1 and price Knifecosts[1]. A name with no number after
			// the prefix makes int.Parse throw.
			Buyvalue=int.Parse(Obj.name.Substring(8))-1;
			// A price equal to the cash is enough to buy.
			if(Knifecosts[Buyvalue] <= Availablecash){
				// Example: cash 500 and a price of 120.5 leave 379.5. CeilToInt stores this as
				// 380, while the field and label keep 379.5 until the cash is next read.
				float Newearnedcash=Availablecash-Knifecosts[Buyvalue];
				PlayerPrefs.SetInt(Upgradepage.Earnedcash,Mathf.CeilToInt(Newearnedcash));
				Availablecash=Newearnedcash;
				Avalilableamount.text=""+Availablecash;
				int Nextknifeavailable=PlayerPrefs.GetInt(Upgradepage.Knifesavailable);
				// Pack n adds n items: index 0 adds 1 and index 2 adds 3.
				Nextknifeavailable=Nextknifeavailable+Buyvalue+1;
				PlayerPrefs.SetInt(Upgradepage.Knifesavailable,Nextknifeavailable);
				// Marks the button as bought, so the first branch skips it on later clicks.
				Obj.transform.FindChild("Count").GetComponent<TextMesh>().text="Equipped";
				if(Currentupgradespage.Mee){
					Currentupgradespage.Mee.SetAvailKitValues();
				}
			}else{
				// When the cash is short, the store page is asked to show its highest coin pack
				// instead.
				if(Storepage.Mee){
					 Storepage.Mee.ShowHighestcoinpack();
				}
			}
			Buttonanim(Obj);
			// The button sound plays only where a menu page exists.
			if(Menupage.Mee){
				Menusounds.Mee.Playbuttonsound(3);
			}
		}else if(Obj.name.Contains("Buybomb") && Obj.transform.FindChild("Count").GetComponent<TextMesh>().text != "Equipped"){
			CancelInvoke("Maketimeidle");
			// "Buybomb" has seven characters, so "Buybomb3" gives index 2.
			Buyvalue=int.Parse(Obj.name.Substring(7))-1;
			if(Bombcosts[Buyvalue] <= Availablecash){
				float Newearnedcash=Availablecash-Bombcosts[Buyvalue];
				PlayerPrefs.SetInt(Upgradepage.Earnedcash,Mathf.CeilToInt(Newearnedcash));
				Availablecash=Newearnedcash;
				BAvailableamount.text=""+Availablecash;
				int Nextbombavailable=PlayerPrefs.GetInt(Upgradepage.Bombsavailable);
				Nextbombavailable=Nextbombavailable+Buyvalue+1;
				PlayerPrefs.SetInt(Upgradepage.Bombsavailable,Nextbombavailable);
				Obj.transform.FindChild("Count").GetComponent<TextMesh>().text="Equipped";
				if(Currentupgradespage.Mee){
					Currentupgradespage.Mee.SetAvailKitValues();
				}
			}else{
				if(Storepage.Mee){
					 Storepage.Mee.ShowHighestcoinpack();
				}
			}
			Buttonanim(Obj);
			if(Menupage.Mee){
				Menusounds.Mee.Playbuttonsound(3);
			}
		}else if(Obj.name.Contains("Buymedikit") && Obj.transform.FindChild("Count").GetComponent<TextMesh>().text != "Equipped"){
			CancelInvoke("Maketimeidle");
			// "Buymedikit" has ten characters, so "Buymedikit1" gives index 0.
			Buyvalue=int.Parse(Obj.name.Substring(10))-1;
			if(Medikitcosts[Buyvalue] <= Availablecash){
				float Newearnedcash=Availablecash-Medikitcosts[Buyvalue];
				PlayerPrefs.SetInt(Upgradepage.Earnedcash,Mathf.CeilToInt(Newearnedcash));
				Availablecash=Newearnedcash;
				MAvailableamount.text=""+Availablecash;
				int Nextmedikitavailable=PlayerPrefs.GetInt(Upgradepage.Medikitavailable);
				Nextmedikitavailable=Nextmedikitavailable+Buyvalue+1;
				PlayerPrefs.SetInt(Upgradepage.Medikitavailable,Nextmedikitavailable);
				Obj.transform.FindChild("Count").GetComponent<TextMesh>().text="Equipped";
				if(Currentupgradespage.Mee){
					Currentupgradespage.Mee.SetAvailKitValues();
				}
			}else{
				if(Storepage.Mee){
					 Storepage.Mee.ShowHighestcoinpack();
				}
			}
			Buttonanim(Obj);
			if(Menupage.Mee){
				Menusounds.Mee.Playbuttonsound(3);
			}
		}else if(Obj.name=="Knifeclose" || Obj.name.Contains("Buyknife") && Obj.transform.FindChild("Count").GetComponent<TextMesh>().text== "Equip"){
			Time.timeScale=1;
			Knifedown();

			// Cancelit on the store page and the upgrade page's cash refresh run only when their
			// singletons exist.
			if(Storepage.Mee){
				Storepage.Mee.Cancelit();
			}
			if(Currentupgradespage.Mee){
				Upgradepage.Mee.Isclicked=false;
				Upgradepage.Mee.Checkcash();
				Menusounds.Mee.Playbuttonsound(3);
			}
			Buttonanim(Obj);
		}else if(Obj.name=="Bombclose" || Obj.name.Contains("Buybomb") && Obj.transform.FindChild("Count").GetComponent<TextMesh>().text== "Equip"){
			// Same close sequence as the knife branch, here for the bomb panel.
			Time.timeScale=1;
			Bombdown();

			if(Storepage.Mee){
				Storepage.Mee.Cancelit();
			}
			if(Currentupgradespage.Mee){
				Upgradepage.Mee.Isclicked=false;
				Upgradepage.Mee.Checkcash();
				Menusounds.Mee.Playbuttonsound(3);
			}
			Buttonanim(Obj);
		}else if(Obj.name=="Medikitclose" || Obj.name.Contains("Buymedikit") && Obj.transform.FindChild("Count").GetComponent<TextMesh>().text== "Equip"){
			// Same close sequence as the knife branch, here for the medikit panel.
			Time.timeScale=1;
			Medikitdown();
			if(Storepage.Mee){
				Storepage.Mee.Cancelit();
			}
			if(Currentupgradespage.Mee){
				Upgradepage.Mee.Isclicked=false;
				Upgradepage.Mee.Checkcash();
				Menusounds.Mee.Playbuttonsound(3);
			}
			Buttonanim(Obj);
		}


	}// Clickcontrol

	/// <summary>
	/// Plays a short shrink-punch on the clicked object. Unlike the panel tweens it has no
	/// ignoretimescale, so it follows scaled time.
	/// </summary>
	void Buttonanim(GameObject obj){
		iTween.PunchScale(obj,iTween.Hash("x",-0.05,"y",-0.05,"time",0.75,"easetype","Linear"));
	}// Buttonanim






}// Buyclick class
