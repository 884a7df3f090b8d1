using UnityEngine;

public class AIMOVE : MonoBehaviour {
	public static AIMOVE Mee;
	public float Speed=6f;
	Vector3 Targetpos;
	bool Ismoving;

	void Awake () {
		Mee=this;
	}

	// Runs the player to the cover spot.
	public void Movetopos(Vector3 pos){
		Targetpos=pos;
		Ismoving=true;
		Player.Mee.Isrunning=true;
	}

	void Update () {
		if(!Ismoving)
			return;
		transform.position=Vector3.MoveTowards(transform.position,Targetpos,Speed*Time.deltaTime);
		if(Vector3.Distance(transform.position,Targetpos)<0.05f){
			Ismoving=false;
			Player.Mee.Isrunning=false;
			UIcontrol.Mee.Iscontrol=false;		// the next cover can be tapped
			Player.Mee.Checkenemies();
		}
	}
}
