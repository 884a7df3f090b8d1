/*
 * Shows the lives popup, whose bar objects reflect the life count stored in PlayerPrefs under
 * "GameLifes". Energyup fills the bars, slides the panel to y 0 and fades its parts in with
 * staggered delays. Energydown slides it to y 50, fades the parts out and refreshes the bars.
 * Isenergyshowing records which state was last requested, and Checkbars draws the bars for every
 * path, including the arrow-key calls in Update.
 */
using UnityEngine;

public class Energuypage : MonoBehaviour {

	public GameObject Energyicon;
	public GameObject Energyset;
	public GameObject Energyiconbg;
	public GameObject Energybg;
	public GameObject Popupbg;
	public GameObject Timerbg;
	public GameObject Askfriends;
	public GameObject Buyull;
	public GameObject Watchvider;
	public GameObject Closebtn;
	public GameObject Clickparticle;
	public GameObject Mailbox;
	public GameObject[] Energybars;
	public int Energycount;
	public static Energuypage Mee;
	public bool Isenergyshowing;

	void Awake()
	{
		Mee = this;
	}

	void Start(){
		// Every child of the panel starts fully transparent so Energyup can fade it in.
		foreach (Transform child in Energyset.transform) {
			iTween.FadeTo(child.gameObject,iTween.Hash("a",0,"time",0.01,"delay",0.01));
		}
	}

	void Checkenergiesnow()
	{
		Checkbars (PlayerPrefs.GetInt ("GameLifes"));
	}

	public void Decreaseenergy()
	{
		Checkbars (Energycount);
	}

	public void Increaseenergy()
	{
		// Values of 6 or more pass 6 to Checkbars.
		if (Energycount<6) {
			Checkbars(Energycount);	
		}
		else{
			Checkbars(6);
		}
	}

	public void Checkbars(int Barnumber)
	{
		print("Count "+Barnumber);
		Clickparticle.SetActive (true);
		// All bars are cleared first so the count shown replaces the previous one rather than
		// adding to it.
		for(int i=0;i<Energybars.Length;i++)
		{
			Energybars[i].SetActive (false);
		}

		// Counts above the lives maximum light every bar; otherwise the first Barnumber bars are
		// lit, and zero or a negative count lights none.
		if(Barnumber <= CountTimer.MAX_NO_OF_LIVES)
		{
			for(int i=0;i<Barnumber;i++)
			{
				Energybars[i].SetActive (true);
			}
		}

		else
		{
			for(int i=0;i<Energybars.Length;i++)
			{
				Energybars[i].SetActive (true);
			}
		}
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			Increaseenergy ();
		}
		if (Input.GetKeyDown (KeyCode.DownArrow)) {
			Decreaseenergy ();
		}
	}

	public void Energyup()
	{
		Checkbars(PlayerPrefs.GetInt ("GameLifes"));
		Isenergyshowing = true;
		iTween.MoveTo (Energyset,iTween.Hash("y",0,"time",0.1,"delay",0.15,"easetype","Linear"));
		iTween.FadeTo (Energybg,iTween.Hash("a",1,"time",0.1,"delay",0.15,"easetype","Linear"));
		iTween.FadeTo (Popupbg,iTween.Hash("a",1,"time",0.1,"delay",0.2,"easetype","Linear"));
		iTween.FadeTo (Energyiconbg,iTween.Hash("a",1,"time",0.1,"delay",0.2,"easetype","Linear"));
		iTween.FadeTo (Timerbg,iTween.Hash("a",1,"time",0.1,"delay",0.25,"easetype","Linear"));
		iTween.FadeTo (Askfriends,iTween.Hash("a",1,"time",0.1,"delay",0.25,"easetype","Linear"));
		iTween.FadeTo (Buyull,iTween.Hash("a",1,"time",0.1,"delay",0.3,"easetype","Linear"));
		iTween.FadeTo (Watchvider,iTween.Hash("a",1,"time",0.1,"delay",0.3,"easetype","Linear"));
		iTween.FadeTo (Closebtn,iTween.Hash("a",1,"time",0.1,"delay",0.35,"easetype","Linear"));
		iTween.FadeTo (Mailbox,iTween.Hash("a",1,"time",0.1,"delay",0.35,"easetype","Linear"));
		
	}
	
	public void Energydown()
	{
		Isenergyshowing = false;
		// The panel moves away at 0.5 seconds, after the 0.3-second fades have finished.
		iTween.MoveTo (Energyset,iTween.Hash("y",50,"time",0.1,"delay",0.5,"easetype","Linear"));
		iTween.FadeTo (Energybg,iTween.Hash("a",0,"time",0.15,"delay",0.3,"easetype","Linear"));
		iTween.FadeTo (Popupbg,iTween.Hash("a",0,"time",0.15,"delay",0.3,"easetype","Linear"));
		iTween.FadeTo (Energyiconbg,iTween.Hash("a",0,"time",0.15,"delay",0.3,"easetype","Linear"));
		iTween.FadeTo (Timerbg,iTween.Hash("a",0,"time",0.15,"delay",0.3,"easetype","Linear"));
		iTween.FadeTo (Askfriends,iTween.Hash("a",0,"time",0.15,"delay",0.3,"easetype","Linear"));
		iTween.FadeTo (Buyull,iTween.Hash("a",0,"time",0.15,"delay",0.3,"easetype","Linear"));
		iTween.FadeTo (Watchvider,iTween.Hash("a",0,"time",0.15,"delay",0.3,"easetype","Linear"));
		iTween.FadeTo (Closebtn,iTween.Hash("a",0,"time",0.15,"delay",0.3,"easetype","Linear"));
		iTween.FadeTo (Mailbox,iTween.Hash("a",0,"time",0.15,"delay",0.3,"easetype","Linear"));
		// The bars are redrawn from the stored count so the next opening starts current.
		Checkbars (PlayerPrefs.GetInt ("GameLifes"));
	}
}
