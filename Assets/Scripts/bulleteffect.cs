/*
 * Fires bursts from a pool of bullet objects. OnEnable decides whether firing starts, choosing a
 * self-rescheduling burst when MoveAI.Alwaysfire is set and otherwise a burst repeated every 3 s.
 * Each burst schedules six Shootnow and six Effect calls between 0.15 and 0.8 s, plus bounce
 * sounds. OnDisable cancels every pending invoke, which ends either loop.
 */
using UnityEngine;
using System.Collections;

public class bulleteffect : MonoBehaviour {
	public GameObject[] Bulletobjs;
	public AudioClip[] Bulletbouncesouds;
	/// <summary>
	/// Cached in Awake; null when the root object lacks that component.
	/// </summary>
	HostageAI2 Roothostageai;
	MoveAI Rootmoveai;
	/// <summary>
	/// Slot index; it starts at 0, so the shots cycle through slots 1, 2, 3, 4, 0, which needs at
	/// least five Bulletobjs.
	/// </summary>
	int i;
	/// <summary>
	/// Spread offset that is added to yaw and subtracted from pitch on each shot.
	/// </summary>
	float Divertvalue;

	void Awake(){
		if(transform.root.GetComponent<HostageAI2> ()) {
			Roothostageai = transform.root.GetComponent<HostageAI2> ();
		}
		if(transform.root.GetComponent<MoveAI> ()) {
			Rootmoveai = transform.root.GetComponent<MoveAI> ();
		}
	}

	void OnEnable () {
		// No firing while the player is dead, the level timer is stopped or the hostage AI is
		// active.
		if((Player.Mee && (Player.Mee.Isplayerdead)) || (Leveltarget.Mee && Leveltarget.Mee.Stoptimer)) {
			return;
		}
		if(Roothostageai && Roothostageai.Activenow) {
			return;
		}
		if(Rootmoveai && Rootmoveai.Alwaysfire) {
			Shootbulletsthree();
		} else {
			
			InvokeRepeating("Shootbulletfour", 0.0f, 3f);
			
		}
		if(Pausescreen.Ismute && GetComponent<AudioSource>()) {
			GetComponent<AudioSource>().mute = true;
		}
		if(GetComponent<AudioSource>()) {
			// Sniper mode pushes both attenuation distances 5 units farther out.
			if(Leveltarget.Mee.Issnipermode) {
				GetComponent<AudioSource>().maxDistance = 35;
				GetComponent<AudioSource>().minDistance = 30;
			} else {
				GetComponent<AudioSource>().maxDistance = 30;
				GetComponent<AudioSource>().minDistance = 25;
			}
		}
	}

	void Update () {

	}

	void Shootbulletsthree () {
		Invoke("Shootnow", 0.15f);
		Invoke("Shootnow", 0.25f);
		Invoke("Shootnow", 0.35f);
		Invoke("Shootnow", 0.5f);
		Invoke("Shootnow", 0.65f);
		Invoke("Shootnow", 0.8f);
		Invoke("Effect", 0.15f);
		Invoke("Effect", 0.25f);
		Invoke("Effect", 0.35f);
		Invoke("Effect", 0.5f);
		Invoke("Effect", 0.65f);
		Invoke("Effect", 0.8f);
		// Reschedules itself, so this loop runs until CancelInvoke.
		Invoke("Shootbulletsthree", 3f);
		if(transform.root.GetComponent<AudioSource>()) {
			// Rootmoveai is set here, because this path starts only when Rootmoveai.Alwaysfire was
			// true.
			transform.root.GetComponent<AudioSource>().clip = Rootmoveai.Shootsound;
			transform.root.GetComponent<AudioSource>().Play();
		}
		Invoke("Playbouncesound", 0.25f);
		Invoke("Playbouncesound", 0.65f);
	}

	void Shootbulletfour () {
		if(transform.root.GetComponent<AudioSource>() && Rootmoveai) {
			transform.root.GetComponent<AudioSource>().clip = Rootmoveai.Shootsound;
			transform.root.GetComponent<AudioSource>().Play();
		}
		Invoke("Shootnow", 0.15f);
		Invoke("Shootnow", 0.25f);
		Invoke("Shootnow", 0.35f);
		Invoke("Shootnow", 0.5f);
		Invoke("Shootnow", 0.65f);
		Invoke("Shootnow", 0.8f);
		Invoke("Effect", 0.15f);
		Invoke("Effect", 0.25f);
		Invoke("Effect", 0.35f);
		Invoke("Effect", 0.5f);
		Invoke("Effect", 0.65f);
		Invoke("Effect", 0.8f);
		Invoke("Playbouncesound", 0.25f);
		Invoke("Playbouncesound", 0.5f);
	}

	void Playbouncesound () {
		GetComponent<AudioSource>().clip = Bulletbouncesouds[UnityEngine.Random.Range(0,Bulletbouncesouds.Length)];
		if(!GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().Play();
		}
	}

	void Effect () {
		transform.parent.GetComponent<PlayerShooting>().Bulleteffect();
	}

	void Shootnow () {
		if(i < 4) {
			i = i + 1;
		} else {
			i = 0;
		}
		if(!Player.Mee.Fpssetup.activeSelf) {
			// Without the FPS setup the spread goes 0.15, 0.3, 0.45, 0.6 and then wraps to -0.55;
			// with it the spread goes 0.15, 0.3, 0.45 and then -0.3.
			if(Divertvalue < 0.55f) {
				Divertvalue = Divertvalue + 0.15f;
			} else {
				Divertvalue = -0.55f;
			}
		} else {
			if(Divertvalue < 0.35f) {
				Divertvalue = Divertvalue + 0.15f;
			} else {
				Divertvalue = -0.3f;
			}
		}
		// A slot that is still active is skipped, so that shot is dropped rather than resetting a
		// live bullet.
		if(!Bulletobjs[i].activeSelf) {
			// Detaches the bullet, clears its velocity and places it at the muzzle with the
			// muzzle's rotation before applying the spread.
			Bulletobjs[i].transform.parent = null;
			Bulletobjs[i].GetComponent<Rigidbody>().velocity = Vector3.zero;
			Bulletobjs[i].transform.eulerAngles = Vector3.zero;
			Bulletobjs[i].transform.position = transform.position;
			Bulletobjs[i].transform.eulerAngles = transform.eulerAngles;
			Bulletobjs[i].SetActive(true);
			Vector3 newbullobjangle = Bulletobjs[i].transform.eulerAngles;
			newbullobjangle.y = newbullobjangle.y + Divertvalue;
			newbullobjangle.x = newbullobjangle.x - Divertvalue;
			Bulletobjs[i].transform.eulerAngles = newbullobjangle;
		}
	}

	void OnDisable () {
		CancelInvoke();
	}

	/// <summary>
	/// Deactivates obj after sec seconds.
	/// </summary>
	IEnumerator Disableit (GameObject obj, float sec) {
		yield return new WaitForSeconds(sec);
		obj.SetActive(false);
	}
}
