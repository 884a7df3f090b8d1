using UnityEngine;
using System.Collections;

// What the sniper gun (Sniper) and the assault gun (Weaponscript) both do, each with its own values:
// fire along the camera's aim from a magazine, reload, zoom.
public abstract class Gunscript : MonoBehaviour {
	protected abstract float Magazine { get; }
	protected abstract float Power { get; }
	protected abstract float Scope { get; }

	public float Reloadtime=2f;
	public float Fieldofview=60f;
	public AudioClip Firesound,Silentsound,Reloadsound;
	int Bullets;
	RaycastHit hit;

	void Awake () {
		Bullets=(int)Magazine;
	}

	void OnEnable () {
		UIcontrol.Mee.Noofbullets.text=string.Empty+Bullets;
	}

	// Sent up from the current weapon by UIcontrol's Fire: one bullet along the camera's aim.
	void Gunfire(){
		if(Bullets<1||UIcontrol.Mee.Isreloading)
			return;
		Bullets--;
		UIcontrol.Mee.Noofbullets.text=string.Empty+Bullets;
		if(GetComponent<AudioSource>()&&!Pausescreen.Ismute){
			GetComponent<AudioSource>().clip=UIcontrol.Issilentfire?Silentsound:Firesound;
			GetComponent<AudioSource>().Play();
		}
		Transform Cam=Player.Mee.Maincam.transform;
		if(Physics.Raycast(Cam.position,Cam.forward,out hit,Mathf.Infinity)){
			HostageAI2 Hostage=hit.transform.root.GetComponent<HostageAI2>();
			MoveAI Enemy=hit.transform.root.GetComponent<MoveAI>();
			Vehicle Van=hit.transform.root.GetComponent<Vehicle>();
			if(Van&&Van==Vehicle.Mee&&!Vehicle.Isstop&&!Player.Mee.Followbulletsetup.activeSelf){
				Player.Mee.StartCoroutine(Player.Mee.Followbullet(Vector3.Distance(Cam.position,hit.point)));
			}else if(Hostage&&Hostage.Activenow){
				Player.Mee.Playerspotted();						// a hostage was shot: the mission is lost
			}else if(Enemy&&Enemy.Health>0){
				if(hit.transform.name=="Head"){
					Enemy.Health=0;
					UIcontrol.Mee.Showheadshottext();
				}else{
					Enemy.Health-=Power;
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
		Bullets=(int)Magazine;
		UIcontrol.Mee.Noofbullets.text=string.Empty+Bullets;
		UIcontrol.Mee.Isreloading=false;
	}

	// Sent by UIcontrol's Zoom: the scope follows Iszoomclicked.
	void Zoom(){
		if(UIcontrol.Mee.Iszoomclicked){
			Player.Mee.Maincam.GetComponent<Camera>().fieldOfView=Fieldofview/Scope;
			UIcontrol.Mee.Crosshairimage.SetActive(true);
		}else{
			Player.Mee.Maincam.GetComponent<Camera>().fieldOfView=Fieldofview;
			UIcontrol.Mee.Crosshairimage.SetActive(false);
		}
	}
}
