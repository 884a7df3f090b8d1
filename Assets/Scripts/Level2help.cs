/*
 * Runs the level 2 tutorial as numbered stages entered through Checkhelp, which Initialcam calls
 * with stage 1 when its intro ends. Each stage tweens out the previous hint's text, arrow and
 * background panel from Bgs and brings in the next. LateUpdate also enters stages 4 and 5 when
 * Player flags turn true. Helpcount holds the current stage and gates per-frame arrow tracking.
 * Between stages, two loops keep repeating: an Invoke ping-pong on the medikit, cancelled at stage
 * 2, and a recursive glow coroutine, stopped at stage 3.
 */
using UnityEngine;
using System.Collections;
public class Level2help : MonoBehaviour {
	/// <summary>
	/// Set in Awake; Initialcam checks it for null before starting stage 1.
	/// </summary>
	public static Level2help Mee;
	public GameObject Alphascreen;
	public GameObject Dock,Swap,Fire,Zoom,Medikit,Knife,Bomb,Bulletset,Canmoveobj,Healtext,
	Knifetext,Checkknifetext,Movetext,Meleetext,Arrow0,Arrow1,Arrow2,Arrow3,Arrow4,Rewardtext,Glow1,Tap,Pausebtn;
	public GameObject[] Bgs;
	[HideInInspector]
	public int Helpcount;
	private float Scalevalue,Scalemin;
	public string Help1 = "*******HELP2************";
	void Awake(){
		Mee = this;
		// Sets starting health and overwrites the saved knife and medikit counts with 3 and 1.
		Player.Availableinitialhealth = 30;
		PlayerPrefs.SetInt(Upgradepage.Knifesavailable,3);
		PlayerPrefs.SetInt(Upgradepage.Medikitavailable,1);
	}
	void Start () {
		// A far clip plane of 0 makes UIcontrol's camera draw nothing until Makefieldview restores
		// 1000 one second later.
		UIcontrol.Mee.Cam.GetComponent<Camera>().farClipPlane = 0;
		Invoke("Makefieldview",1f);
		// Near-instant fades hide every hint text at start; each stage fades its own text back in.
		iTween.FadeTo(Healtext,iTween.Hash("a",0,"time",0.01));
		iTween.FadeTo(Knifetext,iTween.Hash("a",0,"time",0.01));
		iTween.FadeTo(Checkknifetext,iTween.Hash("a",0,"time",0.01));
		iTween.FadeTo(Movetext,iTween.Hash("a",0,"time",0.01));
		iTween.FadeTo(Meleetext,iTween.Hash("a",0,"time",0.01));
		iTween.FadeTo(Rewardtext,iTween.Hash("a",0,"time",0.01));
		Tap.SetActive(false);
		Pausebtn.GetComponent<Collider>().enabled = false;
		if(GetComponent<AudioSource>()){
			GetComponent<AudioSource>().Play();
		}
	}
	void Makefieldview(){
		UIcontrol.Mee.Cam.GetComponent<Camera>().farClipPlane = 1000f;
	}
	public void Checkhelp(int Countofhelp){
		Helpcount = Countofhelp;
		// Stage 1 shows the heal hint and arrow and calls Checkhealth(60) on the player. After 1 s
		// it starts the medikit pulse loop.
		if(Countofhelp == 1){
			iTween.FadeTo(Healtext,iTween.Hash("a",1,"time",0.5,"delay",1f,"easetype","Linear"));
			iTween.ScaleTo(Arrow0,iTween.Hash("x",2,"y",2,"time",0.15,"delay",1f,"easetype","Linear"));
			Player.Mee.Checkhealth(60);
			iTween.ScaleTo(Bgs[0],iTween.Hash("x",0.5,"time",0.35,"delay",0.75,"easetype","Linear"));
			Invoke("Scalemedikitmin",1f);
		}
		if(Countofhelp == 2){
			// CancelInvoke with no arguments drops every pending Invoke on this component. That
			// ends the Scalemedikitmin/Scalemedikitmax loop before the medikit is reset to scale
			// 1.
			CancelInvoke();
			iTween.ScaleTo(Arrow0,iTween.Hash("x",0,"y",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.FadeTo(Healtext,iTween.Hash("a",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.ScaleTo(Medikit,iTween.Hash("x",1,"y",1,"time",0.15,"delay",0f,"easetype","Linear"));
			Medikit.transform.GetComponent<Collider>().enabled = false;
			// The knife button slides to the resolution-adjusted x of 1.1 and the glow to 1.14, so
			// the glow lands beside the knife.
			Vector3 Newpos = UIResolutionSet.checkPosition(Knife.transform.localPosition);
			Newpos.x = UIResolutionSet.newPosX(1.1f);
			iTween.MoveTo(Knife,iTween.Hash("x",Newpos.x,"time",0.15,"delay",0.5f,"islocal",true,"easetype","Linear"));
			iTween.FadeTo(Knifetext,iTween.Hash("a",1,"time",0.5,"delay",0.5f,"easetype","Linear"));
			iTween.ScaleTo(Arrow1,iTween.Hash("x",2,"y",2,"time",0.15,"delay",0.5f,"easetype","Linear"));
			Newpos = UIResolutionSet.checkPosition(Glow1.transform.localPosition);
			Newpos.x = UIResolutionSet.newPosX(1.14f);
			iTween.MoveTo(Glow1,iTween.Hash("x",Newpos.x,"time",0.015,"delay",1f,"islocal",true,"easetype","Linear"));
			iTween.ScaleTo(Glow1,iTween.Hash("x",0.4,"y",0.4,"time",0.5,"delay",0.5f,"easetype","Linear"));
			iTween.ScaleTo(Bgs[1],iTween.Hash("x",0.5,"time",0.45,"delay",0f,"easetype","Linear"));
			iTween.ScaleTo(Bgs[0],iTween.Hash("x",0,"time",0f,"delay",0f,"easetype","Linear"));
			// Scaleglowmin pulses between these scales, up to 0.4 and down to 0.3.
			Scalemin = 0.3f;
			Scalevalue = 0.4f;
			StartCoroutine(Scaleglowmin(Glow1));
		}
		if(Countofhelp == 3){
			// Ends the recursive glow pulse, which would otherwise keep restarting itself.
			StopAllCoroutines();
			iTween.ScaleTo(Glow1,iTween.Hash("x",0,"y",0,"time",0.15,"delay",0f,"easetype","Linear"));
			Knife.transform.GetComponent<Collider>().enabled = false;
			iTween.ScaleTo(Arrow1,iTween.Hash("x",0,"y",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.FadeTo(Knifetext,iTween.Hash("a",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.FadeTo(Checkknifetext,iTween.Hash("a",1,"time",0.15,"delay",0.25f,"easetype","Linear"));
			iTween.ScaleTo(Arrow2,iTween.Hash("x",2,"y",2,"time",0.15,"delay",0.5f,"easetype","Linear"));
			iTween.ScaleTo(Bgs[2],iTween.Hash("x",0.7,"time",0.35,"delay",0f,"easetype","Linear"));
			iTween.ScaleTo(Bgs[1],iTween.Hash("x",0,"time",0f,"delay",0f,"easetype","Linear"));
		}
		if(Countofhelp == 4){
			iTween.ScaleTo(Arrow2,iTween.Hash("x",0,"y",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.ScaleTo(Arrow3,iTween.Hash("x",2,"y",2,"time",0.15,"delay",1f,"easetype","Linear"));
			iTween.FadeTo(Checkknifetext,iTween.Hash("a",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.FadeTo(Movetext,iTween.Hash("a",1,"time",0.15,"delay",0.25f,"easetype","Linear"));
			iTween.ScaleTo(Bgs[3],iTween.Hash("x",0.7,"time",0.35,"delay",0f,"easetype","Linear"));
			iTween.ScaleTo(Bgs[2],iTween.Hash("x",0,"time",0f,"delay",0f,"easetype","Linear"));

		}
		if(Countofhelp == 5){
			iTween.ScaleTo(Arrow3,iTween.Hash("x",0,"y",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.ScaleTo(Arrow4,iTween.Hash("x",2,"y",2,"time",0.15,"delay",0.5f,"easetype","Linear"));
			iTween.FadeTo(Movetext,iTween.Hash("a",0,"time",0.15,"delay",0f,"easetype","Linear"));
			iTween.FadeTo(Meleetext,iTween.Hash("a",1,"time",0.15,"delay",0.25f,"easetype","Linear"));
			iTween.ScaleTo(Bgs[4],iTween.Hash("x",0.7,"time",0.35,"delay",0f,"easetype","Linear"));
			iTween.ScaleTo(Bgs[3],iTween.Hash("x",0,"time",0f,"delay",0f,"easetype","Linear"));
			Invoke("Makeitzero",0.35f);
		}
		// Stage 6 shows the reward text and Bgs[6] from 9 s to 11.25 s. It moves the action
		// buttons to fixed resolution-adjusted x positions, turns off knife and bomb input, and
		// shows Tap at 11.25 s.
		if(Countofhelp == 6){
			iTween.FadeTo(Rewardtext,iTween.Hash("a",1,"time",0.5,"delay",9f,"easetype","Linear"));
			iTween.FadeTo(Rewardtext,iTween.Hash("a",0,"time",0.05,"delay",11.25f,"easetype","Linear"));
			iTween.ScaleTo(Bgs[6],iTween.Hash("x",0.7f,"time",0.35f,"delay",9f,"easetype","Linear"));
			iTween.ScaleTo(Bgs[6],iTween.Hash("x",0,"time",0.35f,"delay",11.25f,"easetype","Linear"));
			iTween.ScaleTo(Bgs[4],iTween.Hash("x",0,"time",0,"delay",0,"easetype","Linear"));
			iTween.ScaleTo(Arrow4,iTween.Hash("x",0,"y",0,"time",0.15,"delay",0,"easetype","Linear"));
			// Stage 5 sets this true through Makeitzero; stage 6 clears it again.
			Meleeclick.Returnrotation = false;
			iTween.FadeTo(Meleetext,iTween.Hash("a",0,"time",0.05,"delay",0f,"easetype","Linear"));
			Vector3 Newpos = UIResolutionSet.checkPosition(Zoom.transform.localPosition);
			Newpos.x = UIResolutionSet.newPosX(-6.85f);
			Zoom.transform.localPosition = Newpos;
			Newpos = UIResolutionSet.checkPosition(Swap.transform.localPosition);
			Newpos.x = UIResolutionSet.newPosX(6.96f);
			Swap.transform.localPosition = Newpos;
			Newpos = UIResolutionSet.checkPosition(Fire.transform.localPosition);
			Newpos.x = UIResolutionSet.newPosX(6.85f);
			Fire.transform.localPosition = Newpos;
			Newpos = UIResolutionSet.checkPosition(Dock.transform.localPosition);
			Newpos.x = UIResolutionSet.newPosX(4f);
			Dock.transform.localPosition = Newpos;
			Newpos = UIResolutionSet.checkPosition(Bulletset.transform.localPosition);
			Newpos.x = UIResolutionSet.newPosX(4.69f);
			Bulletset.transform.localPosition = Newpos;
			Newpos = UIResolutionSet.checkPosition(Bomb.transform.localPosition);
			Newpos.x = UIResolutionSet.newPosX(-1.9f);
			Bomb.transform.localPosition = Newpos;
			Knife.transform.GetComponent<Collider>().enabled = false;
			Bomb.transform.GetComponent<Collider>().enabled = false;
			Invoke("Showtap",11.25f);
		}
		
	}
	void LateUpdate(){
		// The knife throw moves on to the move hint, the melee dial shown after the move to the melee hint.
		if(Helpcount == 3 && Player.Mee.Isthrow)
			Checkhelp(4);
		if(Helpcount == 4 && Player.Mee.Ismeleeattack)
			Checkhelp(5);
		// During stage 3, Arrow2 tracks the melee opponent. The opponent's position is mapped
		// through the player camera's viewport into UIcontrol's camera space, and the arrow sits 3
		// units to its right with z forced to 0. Arrow3 and Arrow4 repeat this with their own
		// targets and offsets.
		if(Arrow2 && Opponentmelee.Meleeopponent && Helpcount == 3){
			Vector3 ArrowPos = Arrow2.transform.position;
			Vector3 Shootpos = Opponentmelee.Meleeopponent.transform.localPosition;
			Vector3 screenPos  = UIcontrol.Mee.WorldToNormalizedViewportPoint(Player.Mee.Maincam.GetComponent<Camera>(), Shootpos);
			Vector3 worldPos = UIcontrol.Mee.NormalizedViewportToWorldPoint(UIcontrol.Mee.Cam, screenPos);
			Arrow2.transform.position = new Vector3(worldPos.x+3f,worldPos.y,0);
		}
		// Arrow3 points at Canmoveobj instead, offset 1 left and 0.5 up.
		if(Arrow3 && Helpcount == 4){
			Vector3 ArrowPos = Arrow3.transform.position;
			Vector3 Shootpos = Canmoveobj.transform.localPosition;
			Vector3 screenPos  = UIcontrol.Mee.WorldToNormalizedViewportPoint(Player.Mee.Maincam.GetComponent<Camera>(), Shootpos);
			Vector3 worldPos = UIcontrol.Mee.NormalizedViewportToWorldPoint(UIcontrol.Mee.Cam, screenPos);
			Arrow3.transform.position = new Vector3(worldPos.x-1f,worldPos.y+0.5f,0);
		}
		// Arrow4 sits 2 units right and 2 up from the opponent.
		if(Arrow4 && Helpcount == 5 && Opponentmelee.Meleeopponent){
			Vector3 ArrowPos = Arrow4.transform.position;
			Vector3 Shootpos = Opponentmelee.Meleeopponent.transform.localPosition;
			Vector3 screenPos  = UIcontrol.Mee.WorldToNormalizedViewportPoint(Player.Mee.Maincam.GetComponent<Camera>(), Shootpos);
			Vector3 worldPos = UIcontrol.Mee.NormalizedViewportToWorldPoint(UIcontrol.Mee.Cam, screenPos);
			Arrow4.transform.position = new Vector3(worldPos.x+2f,worldPos.y+2f,0);
		}
	}
	/// <summary>
	/// Scalemedikitmax and Scalemedikitmin invoke each other every 0.4 s, bouncing the medikit
	/// between scale 1 and 0.8 until stage 2's CancelInvoke.
	/// </summary>
	void Scalemedikitmax(){
		iTween.ScaleTo(Medikit,iTween.Hash("x",1,"y",1,"time",0.35,"easetype","easeoutbounce"));
		Invoke("Scalemedikitmin",0.4f);
	}
	void Scalemedikitmin(){
		// The medikit collider is enabled from the first shrink on, so it can be pressed only once
		// the pulse has begun; stage 2 disables it again.
		Medikit.transform.GetComponent<Collider>().enabled = true;
		iTween.ScaleTo(Medikit,iTween.Hash("x",0.8,"y",0.8,"time",0.35,"easetype","easeOutBack"));
		Invoke("Scalemedikitmax",0.4f);
	}
	/// <summary>
	/// Invoked 0.35 s into stage 5, the same length as that stage's background tween.
	/// </summary>
	void Makeitzero(){
		Meleeclick.Returnrotation = true;
	}
	void Showtap(){
		Tap.SetActive(true);
	}
	/// <summary>
	/// Each cycle grows obj to Scalevalue and fades it to alpha 0.65, then waits 0.26 s. It then
	/// shrinks obj to Scalemin and fades it to 0, waits 0.26 s, and starts a new copy of itself.
	/// One cycle takes about 0.52 s, and the loop only ends through StopAllCoroutines.
	/// </summary>
	IEnumerator Scaleglowmin(GameObject obj){
		iTween.ScaleTo(obj,iTween.Hash("x",Scalevalue,"y",Scalevalue,"time",0.2,"easetype","Linear"));
		iTween.FadeTo(obj,iTween.Hash("a",0.65,"time",0.15,"easetype","Linear"));
		yield return new WaitForSeconds(0.26f);
		iTween.ScaleTo(obj,iTween.Hash("x",Scalemin,"y",Scalemin,"time",0.2,"easetype","Linear"));
		iTween.FadeTo(obj,iTween.Hash("a",0f,"time",0.05,"easetype","Linear"));
		yield return new WaitForSeconds(0.26f);
		StartCoroutine(Scaleglowmin(obj));
	}
	/// <summary>
	/// Number is 1-based: for Number 3, Bgs[2] is tweened and every other entry snaps to x scale 0.
	/// </summary>
	void Setbgs(int Number,float valuetoscale,float timetofinish,float Delaytoattach){
		for(int i=0;i<Bgs.Length;i++){
			if(i == (Number-1)){
				iTween.ScaleTo(Bgs[i],iTween.Hash("x",Scalevalue,"time",timetofinish,"delay",Delaytoattach,"easetype","Linear"));
			}
			else{
				iTween.ScaleTo(Bgs[i],iTween.Hash("x",0,"time",0f,"delay",0f,"easetype","Linear"));
			}
		}
	}
}
