/*
 * Plays an intro flight: the camera moves along the iTween path Path1 for Timetofinish seconds
 * while facing Targetlookobj, then hands over to Camfollow and Movetothis and opens help stage 1
 * on whichever help singleton exists.
 */
using UnityEngine;

public class Initialcam : MonoBehaviour {
	public GameObject[] Targetpos;
	public GameObject Targetlookobj;
	public float Speed=10;
	public float Timetofinish = 5;
	private bool Stopnow;
	private int count;
	private float Dist;
	private float Dist1;
	void Start () {
		Invoke("Stopnewenable",Timetofinish);
		count =0;
		UIcontrol.Mee.Disablecontrols();
		iTween.MoveTo(gameObject,iTween.Hash("Path",iTweenPath.GetPath("Path1"),
		"time",(Timetofinish),"easetype","Linear"));
	}

	void LateUpdate(){
		if(!Stopnow){
			transform.LookAt(Targetlookobj.transform);
		}
	}
	void Stopnewenable(){
		// The flag limits the handoff to one run and also ends the LateUpdate look-at.
		if(!Stopnow){
			Stopnow = true;
			gameObject.GetComponent<Camfollow>().enabled = true;
			gameObject.GetComponent<Movetothis>().enabled = true;
			Camfollow.Mee.Setposnow();
			if(Level1help.Mee){
				Level1help.Mee.Checkhelp(1);
			}
			if(Level2help.Mee){
				Level2help.Mee.Checkhelp(1);
			}
		}
	}
}
