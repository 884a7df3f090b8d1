using UnityEngine;
using System.Collections;
/// <summary>
/// Drives the first help level, the sniper lesson: each Checkhelp step hides the previous hint
/// (arrow, text, background) and shows the next one.
/// </summary>
public class Level1help : MonoBehaviour {
	/// <summary>
	/// Set in Awake so Initialcam can call Checkhelp(1) once its opening camera path ends; stays
	/// null in scenes without this component.
	/// </summary>
	public static Level1help Mee;
	public GameObject Zoom,Targettext,Timetext,Zoomtext,Aimtext,Firetext,Rewardtext,
	Arrow0,Arrow1,Arrow2,Arrow3,Glow1,Tap,Pausebtn;
	public GameObject[] Bgs;
	[HideInInspector]
	public int Helpcount;
	void Awake(){
		Mee = this;
	}
	void Start () {
		// A near-instant fade to zero hides each hint text at start; Checkhelp fades them back in
		// one step at a time.
		iTween.FadeTo(Targettext,iTween.Hash("a",0,"time",0.01));
		iTween.FadeTo(Timetext,iTween.Hash("a",0,"time",0.01));
		iTween.FadeTo(Zoomtext,iTween.Hash("a",0,"time",0.01));
		iTween.FadeTo(Aimtext,iTween.Hash("a",0,"time",0.01));
		iTween.FadeTo(Firetext,iTween.Hash("a",0,"time",0.01));
		iTween.FadeTo(Rewardtext,iTween.Hash("a",0,"time",0.01));
		Tap.SetActive(false);
		// The pause button stays unclickable for the whole help level.
		Pausebtn.GetComponent<Collider>().enabled = false;
		if(GetComponent<AudioSource>()){
			GetComponent<AudioSource>().Play();
		}
	}
	/// <summary>
	/// Steps 1, 2 and 4 move on by themselves after a few seconds; step 3 waits for the zoom tap
	/// (UIcontrol calls 4) and step 5 for the kill (Leveltarget calls 6).
	/// </summary>
	public void Checkhelp(int Countofhelp){
		Helpcount = Countofhelp;
		if(Countofhelp == 1){
			// The target count: kill them all to finish the mission.
			iTween.FadeTo(Targettext,iTween.Hash("a",1,"time",0.5,"delay",1f,"easetype","Linear"));
			iTween.ScaleTo(Arrow0,iTween.Hash("x",2,"y",2,"time",0.15,"delay",1f,"easetype","Linear"));
			Setbgs(1,0.7f,0.35f,0.75f);
			Invoke("Nexthelp",4f);
		}
		if(Countofhelp == 2){
			// The timer: the mission is lost when it runs out.
			iTween.ScaleTo(Arrow0,iTween.Hash("x",0,"y",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.FadeTo(Targettext,iTween.Hash("a",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.FadeTo(Timetext,iTween.Hash("a",1,"time",0.5,"delay",0.25f,"easetype","Linear"));
			iTween.ScaleTo(Arrow1,iTween.Hash("x",2,"y",2,"time",0.15,"delay",0.25f,"easetype","Linear"));
			Setbgs(2,0.7f,0.35f,0f);
			Invoke("Nexthelp",4f);
		}
		if(Countofhelp == 3){
			// The zoom button, with a pulsing glow over it until it is tapped.
			iTween.ScaleTo(Arrow1,iTween.Hash("x",0,"y",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.FadeTo(Timetext,iTween.Hash("a",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.FadeTo(Zoomtext,iTween.Hash("a",1,"time",0.5,"delay",0.25f,"easetype","Linear"));
			iTween.ScaleTo(Arrow2,iTween.Hash("x",2,"y",2,"time",0.15,"delay",0.25f,"easetype","Linear"));
			Glow1.transform.position = Zoom.transform.position;
			Setbgs(3,0.7f,0.35f,0f);
			StartCoroutine(Scaleglowmin(Glow1));
		}
		if(Countofhelp == 4){
			// Zoomed in: drag to aim at the enemy.
			StopAllCoroutines();
			iTween.ScaleTo(Glow1,iTween.Hash("x",0,"y",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.ScaleTo(Arrow2,iTween.Hash("x",0,"y",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.FadeTo(Zoomtext,iTween.Hash("a",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.FadeTo(Aimtext,iTween.Hash("a",1,"time",0.5,"delay",1f,"easetype","Linear"));
			Setbgs(4,0.7f,0.35f,1f);
			Invoke("Nexthelp",4f);
		}
		if(Countofhelp == 5){
			// The fire button.
			iTween.FadeTo(Aimtext,iTween.Hash("a",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.FadeTo(Firetext,iTween.Hash("a",1,"time",0.5,"delay",0.25f,"easetype","Linear"));
			iTween.ScaleTo(Arrow3,iTween.Hash("x",2,"y",2,"time",0.15,"delay",0.25f,"easetype","Linear"));
			Setbgs(5,0.7f,0.35f,0f);
		}
		if(Countofhelp == 6){
			// The enemy is down: whatever hint is up goes, the reward message shows, then Tap
			// leads on to the next help level.
			CancelInvoke();
			StopAllCoroutines();
			iTween.ScaleTo(Glow1,iTween.Hash("x",0,"y",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.ScaleTo(Arrow0,iTween.Hash("x",0,"y",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.ScaleTo(Arrow1,iTween.Hash("x",0,"y",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.ScaleTo(Arrow2,iTween.Hash("x",0,"y",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.ScaleTo(Arrow3,iTween.Hash("x",0,"y",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.FadeTo(Targettext,iTween.Hash("a",0,"time",0.05,"delay",0f,"easetype","Linear"));
			iTween.FadeTo(Timetext,iTween.Hash("a",0,"time",0.05,"delay",0f,"easetype","Linear"));
			iTween.FadeTo(Zoomtext,iTween.Hash("a",0,"time",0.05,"delay",0f,"easetype","Linear"));
			iTween.FadeTo(Aimtext,iTween.Hash("a",0,"time",0.05,"delay",0f,"easetype","Linear"));
			iTween.FadeTo(Firetext,iTween.Hash("a",0,"time",0.05,"delay",0f,"easetype","Linear"));
			iTween.FadeTo(Rewardtext,iTween.Hash("a",1,"time",0.5,"delay",1f,"easetype","Linear"));
			Setbgs(6,0.7f,0.35f,1f);
			Invoke("Showtap",2f);
		}
	}
	void Nexthelp(){
		Checkhelp(Helpcount+1);
	}
	void Showtap(){
		Tap.SetActive(true);
	}
	/// <summary>
	/// Endless pulse: each half lasts 0.26 s, a little longer than the 0.2 s tween. It only stops
	/// through StopAllCoroutines.
	/// </summary>
	IEnumerator Scaleglowmin(GameObject obj){
		iTween.ScaleTo(obj,iTween.Hash("x",0.4,"y",0.4,"time",0.2,"easetype","Linear"));
		iTween.FadeTo(obj,iTween.Hash("a",0.65,"time",0.15,"easetype","Linear"));
		yield return new WaitForSeconds(0.26f);
		iTween.ScaleTo(obj,iTween.Hash("x",0.3,"y",0.3,"time",0.2,"easetype","Linear"));
		iTween.FadeTo(obj,iTween.Hash("a",0f,"time",0.05,"easetype","Linear"));
		yield return new WaitForSeconds(0.26f);
		StartCoroutine(Scaleglowmin(obj));
	}
	/// <summary>
	/// Number is 1-based. Background Number-1 scales to valuetoscale and all the others are hidden
	/// at once.
	/// </summary>
	void Setbgs(int Number,float valuetoscale,float timetofinish,float Delaytoattach){
		for(int i=0;i<Bgs.Length;i++){
			if(i == (Number-1)){
				iTween.ScaleTo(Bgs[i],iTween.Hash("x",valuetoscale,"time",timetofinish,"delay",Delaytoattach,"easetype","Linear"));
			}
			else{
				iTween.ScaleTo(Bgs[i],iTween.Hash("x",0,"time",0f,"delay",0f,"easetype","Linear"));
			}
		}
	}
}
