using UnityEngine;

public class Disablecollider : MonoBehaviour {
	public float Speed=25f;
	public float Blastradius=4f;			// the grenade kills every enemy this near where it lands
	[HideInInspector]
	public bool Isthrown;
	[HideInInspector]
	public GameObject Target;				// the knife flies to this enemy
	[HideInInspector]
	public Vector3 Targetpos;				// the grenade flies to this point

	void Update () {
		if(!Isthrown)
			return;
		if(Target)
			Targetpos=Target.transform.position;
		transform.position=Vector3.MoveTowards(transform.position,Targetpos,Speed*Time.deltaTime);
		if(Vector3.Distance(transform.position,Targetpos)<0.1f)
			Reached();
	}

	void Reached(){
		if(Target){
			MoveAI.Iskilledbyknife=true;							// the knife kill is silent
			Target.GetComponent<MoveAI>().Health=0;
		}else{
			int Kills=0;
			foreach(MoveAI Enemy in FindObjectsOfType<MoveAI>()){
				if(!Enemy.Stopnow&&Vector3.Distance(Enemy.transform.position,Targetpos)<Blastradius){
					Enemy.Health=0;
					Kills++;
				}
			}
			PlayerPrefs.SetInt(Upgradepage.Totalbombkills,PlayerPrefs.GetInt(Upgradepage.Totalbombkills)+Kills);
		}
		Destroy(gameObject);
	}

	public void Playbombtimersound(){
		if(GetComponent<AudioSource>()&&!Pausescreen.Ismute)
			GetComponent<AudioSource>().Play();
	}
}
