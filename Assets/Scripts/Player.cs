using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {
	public static Player Mee;
	public static int Availableinitialhealth=100;	// health the player starts a level with
	public static int Availablearmorhealth;			// added by the armour worn

	public GameObject Maincam;						// camera the player aims with
	public GameObject Fpssetup;						// the aiming view, shown while the player is up from cover
	public GameObject Knifeobj,Bombobj;				// knife and grenade in hand
	public GameObject Followbulletsetup;			// the view that follows a bullet to the van
	public float Bulletspeed=100f;
	public GameObject Playersoundsobj;
	public GameObject Tagetshootai;					// what the enemies aim at
	public GameObject Meleecam;						// camera of the melee takedown
	public float Meleerange=4f;
	[HideInInspector]
	public float Health,Initialhealth,temp;
	[HideInInspector]
	public bool Isplayerdead,Istimeout,Isrunning,Isthrow,Ismeleeattack;
	[HideInInspector]
	public string Movestring;
	bool Islowhealth;

	void Awake () {
		Mee=this;
	}

	void Start () {
		Initialhealth=Availableinitialhealth+Availablearmorhealth;
		Health=Initialhealth;
		Checkhealth(0);
	}

	// The health bar shows what is left; under value the low-health blood and the medikit hint show.
	public void Checkhealth(int value){
		Vector3 Scale=UIcontrol.Mee.Playerhealth.transform.localScale;
		Scale.x=Mathf.Clamp01(Health/Initialhealth);
		UIcontrol.Mee.Playerhealth.transform.localScale=Scale;
		if(Health<value&&!Islowhealth){
			Islowhealth=true;
			iTween.FadeTo(UIcontrol.Mee.Bloodlevellow,iTween.Hash("a",1,"time",0.5));
			UIcontrol.Mee.Scalemedikitmax();
		}
		if(Health<=0&&!Isplayerdead)
			Dieanim();
	}

	public void Hidelowhealth(){
		Islowhealth=false;
		iTween.FadeTo(UIcontrol.Mee.Bloodlevellow,iTween.Hash("a",0,"time",0.5));
	}

	public void Dieanim(){
		Isplayerdead=true;
		Health=0;
		Fpssetup.SetActive(false);
		UIcontrol.Mee.Mutesound();
		UIcontrol.Mee.Showlevelfail();
	}

	// Seen by the enemy or out of time: the level is lost.
	public void Playerspotted(){
		if(Istimeout||Isplayerdead)
			return;
		Istimeout=true;
		UIcontrol.Mee.Showlevelfail();
	}

	// A shot at the van: the view follows the bullet while it flies (the van is held back meanwhile), then the van
	// brakes; where it comes to rest decides the level.
	public IEnumerator Followbullet(float distance){
		Followbulletsetup.SetActive(true);
		yield return new WaitForSeconds(distance/Bulletspeed);
		Followbulletsetup.SetActive(false);
		Vehicle.Isstop=true;
		while(Vehicle.Mee.GetComponent<Rigidbody>().velocity.magnitude>0.1f)
			yield return null;
		Vehicle.Mee.Checkstatus();
	}

	// Up from cover into the aiming view, or back down into cover.
	public void Dockmove(){
		UIcontrol.Mee.Isdocking=true;
		if(Fpssetup.activeSelf){
			Fpssetup.SetActive(false);
			Maincam.GetComponent<Camera>().fieldOfView=60;
			UIcontrol.Mee.Crosshairimage.SetActive(false);
		}else{
			Fpssetup.SetActive(true);
		}
		Invoke("Docked",0.5f);
	}

	void Docked(){
		UIcontrol.Mee.Isdocking=false;
	}

	public void Nowenablefps(){
		if(!Fpssetup.activeSelf){
			Fpssetup.SetActive(true);
			StartCoroutine(UIcontrol.Mee.MakeIsfps());
		}
	}

	public IEnumerator Swapweapon(){
		yield return new WaitForSeconds(1f);
		UIcontrol.Mee.Isswaping=false;
	}

	// Knife and grenade in hand; the gun is put down for the delay.
	public void Hideweapon(bool hide,float delay){
		Knifeobj.SetActive(false);
		Bombobj.SetActive(false);
		if(hide){
			Weaponmanager.Mee.gameObject.SetActive(false);
			Invoke("Showweapon",delay);
		}
	}

	void Showweapon(){
		Weaponmanager.Mee.gameObject.SetActive(true);
	}

	public void Knifeanim(){
		Bombobj.SetActive(false);
		Knifeobj.SetActive(true);
	}

	public void Bombanim(){
		Knifeobj.SetActive(false);
		Bombobj.SetActive(true);
	}

	public void Knifethrowanim(){
		Isthrow=true;
		Knifeobj.SetActive(false);
		Invoke("Throwdone",1f);
	}

	public void Bombthrowanim(){
		Isthrow=true;
		Bombobj.SetActive(false);
		Invoke("Throwdone",1f);
	}

	void Throwdone(){
		Isthrow=false;
	}

	// The knife icons over the living enemies.
	public void Checkknifes(bool show){
		foreach(MoveAI Enemy in FindObjectsOfType<MoveAI>()){
			if(Enemy.transform.FindChild("Knifeicon"))
				Enemy.transform.FindChild("Knifeicon").gameObject.SetActive(show&&!Enemy.Stopnow);
		}
	}

	// The grenade icons over the living enemies.
	public void Checkbombs(bool show){
		foreach(MoveAI Enemy in FindObjectsOfType<MoveAI>()){
			if(Enemy.transform.FindChild("Bombicon"))
				Enemy.transform.FindChild("Bombicon").gameObject.SetActive(show&&!Enemy.Stopnow);
		}
	}

	// An enemy near the player that does not know of him can be taken down: the melee dial shows over him.
	public void Checkenemies(){
		foreach(Opponentmelee Opponent in FindObjectsOfType<Opponentmelee>()){
			if(!Opponent.GetComponent<MoveAI>().Stopnow&&Vector3.Distance(transform.position,Opponent.transform.position)<Meleerange){
				Opponentmelee.Meleeopponent=Opponent.gameObject;
				if(!MoveAI.Isattacking&&!MoveAI.Isenemyseen&&!Fpssetup.activeSelf){
					Ismeleeattack=true;
					UIcontrol.Mee.Enablemelee();
				}
			}
		}
	}

	// The takedown after the dial: a hit kills the opponent silently, a miss lets the enemies know. The help level
	// has no timeout: there a miss brings the dial back for another try once the flash is over.
	public IEnumerator Enablemelee(){
		if(!UIcontrol.Mee.Meleefail){
			Meleecam.SetActive(true);
			yield return new WaitForSeconds(2f);
			Opponentmelee.Meleeopponent.GetComponent<MoveAI>().Health=0;
			yield return new WaitForSeconds(0.5f);
			Meleecam.SetActive(false);
		}else if(Level2help.Mee){
			yield return new WaitForSeconds(1f);
		}else{
			Leveltarget.Mee.Checkforsilenmission();
		}
		Ismeleeattack=false;
		UIcontrol.Mee.Meleesetup.SetActive(false);
		if(UIcontrol.Mee.Meleefail&&Level2help.Mee)
			Checkenemies();
	}
}
