using UnityEngine;
using System.Collections;

public class Sniper : MonoBehaviour {
	public static float Magazinesvalue=5;	// bullets in a magazine
	public static float Powervalue=80;		// damage of a shot
	public static float Scopevalue=4;		// zoom of the scope
	public static float Silencevalue;		// 1: silencer fitted
	public float Reloadtime=2f;
	public float Fieldofview=60f;
	public AudioClip Firesound,Silentsound,Reloadsound;
	int Bullets;
	RaycastHit hit;

	void Awake () {
		Bullets=(int)Magazinesvalue;
	}

	void OnEnable () {
		if(UIcontrol.Mee)
			UIcontrol.Mee.Noofbullets.text=string.Empty+Bullets;
	}

	// Sent up from the current weapon by UIcontrol's Fire: one bullet along the camera's aim.
	void Gunfire(){
		if(Bullets<1||UIcontrol.Mee.Isreloading)
			return;
		Bullets--;
		UIcontrol.Mee.Noofbullets.text=string.Empty+Bullets;
		if(GetComponent<AudioSource>()&&!Pausescreen.Ismute){
			GetComponent<AudioSource>().clip=Silencevalue==1?Silentsound:Firesound;
			GetComponent<AudioSource>().Play();
		}
		Transform Cam=Player.Mee.Maincam.transform;
		if(Physics.Raycast(Cam.position,Cam.forward,out hit,Mathf.Infinity)){
			HostageAI2 Hostage=hit.transform.root.GetComponent<HostageAI2>();
			MoveAI Enemy=hit.transform.root.GetComponent<MoveAI>();
			if(Hostage&&Hostage.Activenow){
				Player.Mee.Playerspotted();						// a hostage was shot: the mission is lost
			}else if(Enemy&&Enemy.Health>0){
				if(hit.transform.name=="Head"){
					Enemy.Health=0;
					UIcontrol.Mee.Showheadshottext();
				}else{
					Enemy.Health-=Powervalue;
				}
			}
		}
		if(Bullets<1)
			StartCoroutine(Reload());
	}

	IEnumerator Reload(){
		UIcontrol.Mee.Isreloading=true;
		if(GetComponent<AudioSource>()&&!Pausescreen.Ismute){
			GetComponent<AudioSource>().clip=Reloadsound;
			GetComponent<AudioSource>().Play();
		}
		yield return new WaitForSeconds(Reloadtime);
		Bullets=(int)Magazinesvalue;
		UIcontrol.Mee.Noofbullets.text=string.Empty+Bullets;
		UIcontrol.Mee.Isreloading=false;
	}

	// Sent by UIcontrol's Zoom: the scope follows Iszoomclicked.
	void Zoom(){
		if(UIcontrol.Mee.Iszoomclicked){
			Player.Mee.Maincam.GetComponent<Camera>().fieldOfView=Fieldofview/Scopevalue;
			UIcontrol.Mee.Crosshairimage.SetActive(true);
		}else{
			Player.Mee.Maincam.GetComponent<Camera>().fieldOfView=Fieldofview;
			UIcontrol.Mee.Crosshairimage.SetActive(false);
		}
	}
}
