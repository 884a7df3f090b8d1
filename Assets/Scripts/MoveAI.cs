using UnityEngine;

public class MoveAI : MonoBehaviour {
	public static bool Isattacking;			// the enemies know of the player and fire at him
	public static bool Isenemyseen;			// an enemy is firing at the player
	public static bool Iskilledbyknife;		// the death being counted is a knife kill
	public static bool Islevelcomplete;		// the enemies to kill are all dead

	public GameObject Movepoint;			// where the enemy walks to
	public float Speed=5;
	public float Health=50;
	public bool Stayhere;					// does not walk
	public bool Alwaysfire;					// fires whether or not the enemies know of the player
	public bool Reachtarget;				// has reached its move point
	public bool Isonhelicopter;
	public bool Stayandshoot;				// stands where it is and shoots
	[HideInInspector]
	public bool Stopnow;					// dead
	public string Shootingstatus="Stand";
	public AudioClip Shootsound;
	public GameObject Gun;					// PlayerShooting with its bulleteffect, shown while firing
	public float Damage=5f;					// each burst that hits the player
	public float Firerate=3f;
	bool Isshooting;

	void Update () {
		if(Stopnow)
			return;
		if(Health<=0){
			Die();
			return;
		}
		if(!Stayhere&&!Stayandshoot&&!Reachtarget&&Movepoint){
			transform.position=Vector3.MoveTowards(transform.position,Movepoint.transform.position,Speed*Time.deltaTime);
			if(Vector3.Distance(transform.position,Movepoint.transform.position)<0.1f)
				Reachtarget=true;
		}
		if(!Isshooting&&(Alwaysfire||Isattacking)&&(Stayhere||Stayandshoot||Reachtarget||!Movepoint))
			Startshoot();
	}

	// Sends a walking enemy to another point beside its move point.
	public void Checkfornewmovepoint(){
		if(Movepoint&&Movepoint.transform.parent){
			Transform Points=Movepoint.transform.parent;
			Movepoint=Points.GetChild(Random.Range(0,Points.childCount)).gameObject;
			Reachtarget=false;
		}
	}

	void Startshoot(){
		Isshooting=true;
		Isenemyseen=true;
		Gun.SetActive(true);
		InvokeRepeating("Shootplayer",1f,Firerate);
		// In a silent mission an enemy that knows of the player ends it.
		if(Isattacking&&Leveltarget.Mee.Issilenmission)
			Leveltarget.Mee.Silentkillmission();
	}

	void Shootplayer(){
		if(Player.Mee.Isplayerdead||Leveltarget.Mee.Stoptimer||Islevelcomplete){
			CancelInvoke("Shootplayer");
			return;
		}
		// The player is hit only out of cover: in the aiming view or running.
		if(Player.Mee.Fpssetup.activeSelf||Player.Mee.Isrunning){
			Player.Mee.Health-=Damage;
			Player.Mee.Checkhealth(30);
		}
	}

	void Die(){
		Stopnow=true;
		CancelInvoke();
		Gun.SetActive(false);
		if(GetComponent<DisableplayerAI>())
			GetComponent<DisableplayerAI>().Isdestroyed=true;
		foreach(Collider Part in GetComponentsInChildren<Collider>())
			Part.enabled=false;
		PlayerPrefs.SetInt(Upgradepage.Totalkills,PlayerPrefs.GetInt(Upgradepage.Totalkills)+1);

		Leveltarget.Mee.Enemieskilled++;
		Leveltarget.Mee.Checkmissionforsilent();				// a loud kill lets every enemy know
		UIcontrol.Mee.Checkkilledenemies();
		if(Leveltarget.Mee.Enemieskilled>=Leveltarget.Mee.Noofenemiestokill){
			Islevelcomplete=true;
			UIcontrol.Mee.Showfinalsound();
			UIcontrol.Mee.Showlevelcompleted();
		}else{
			Leveltarget.Mee.Createenemies();
		}
		Destroy(gameObject,2f);
	}
}
