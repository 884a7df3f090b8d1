/*
 * Moves the character's parent between waypoint objects in CharLocs while easing the camera
 * controller toward the matching entry of CamLocs, and sets the Animator flags for running,
 * standing to aim and firing. ShootControls calls the public methods on touch; Update then runs
 * LoopAnimChecks before LoopRunChecks each frame. On arrival both snap to their targets and
 * ControllerScript gets the new point's CamRestrictions, turning its aim limits back on.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimControlScript : MonoBehaviour {
	public static AnimControlScript obj;
	Animator anim;
	GameObject camcontroller;
	GameObject main_char;
	public List<GameObject> CharLocs = new List<GameObject> ();
	public List<GameObject> CamLocs = new List<GameObject> ();
	public List<int> waves=new List<int>();
	int current_wave=1;

	// Use this for initialization
	void Start () {
		obj = this;
		camcontroller = GameObject.Find("CamController");
		anim = GetComponent<Animator>();
		ControllerScript.ini_Char_child_pos=transform.position;
		ControllerScript.ini_Char_child_rot=transform.eulerAngles;
		main_char=transform.parent.gameObject;
		runstarted = false;
		// Needs ControllerScript.obj already set by its Start and at least one entry in CamLocs,
		// since c_index starts at 0.
		ControllerScript.obj.getCamResScr(CamLocs[c_index].GetComponent<CamRestrictions>());
		char_to_cam_dir=camcontroller.transform.position-main_char.transform.position;
		char_to_cam_dir.Normalize();
	}


	bool runstarted;
	Vector3 direction;
	int run_to_index;
	GameObject targett;
	GameObject targett_cam;
	Vector3 char_to_cam_dir;
	int c_index = 0;
	int nxt_index = 0;
	public void startRun (string dir) {
		// Requests made during a run are ignored until LoopRunChecks reaches the target.
		if (!runstarted) {
			print("In this");
			HideDown ();
			transform.localEulerAngles=new Vector3(0,0,0);
			runstarted = true;
			if(!anim.GetBool("StartRun")){
				anim.SetBool ("StartRun", true);
			}
			int first_index, last_index;
			int point_count = 0;
			// point_count is the total count of points up to and including the current wave. Example: waves
			// {3,4} with current_wave 2 gives point_count=7, first_index=3, last_index=6, so nxt_index stays in 3..6.
			for(int i=0;i<current_wave;i++){
				point_count+=waves[i];
			}
			last_index = point_count - 1;
			first_index = point_count - waves [current_wave - 1];
			if (dir == "right") {
				// At an edge the index stays put: with waves {3,4} and current_wave 1, "right" at
				// index 2 keeps nxt_index at 2.
				if (nxt_index < last_index) {
					nxt_index++;
				}
			} else if (dir == "left"){
				if(nxt_index > first_index){
					nxt_index--;
				}
			}
			targett = CharLocs [nxt_index];
			targett_cam = CamLocs [nxt_index];
		}
	}
		
	void LoopRunChecks(){		
		if (runstarted) {
			direction = targett.transform.position-main_char.transform.position;
			direction.Normalize();
			float dist= Vector3.Distance(main_char.transform.position,targett.transform.position);
			// Steps a fixed 0.1 units each frame, not scaled by frame time; since the stop
			// distance equals the step, the last step ends within 0.1 and the else branch snaps
			// the rest.
			if(dist>0.1f){
				main_char.transform.position+=direction*0.1f;
				main_char.transform.LookAt(targett.transform);	
				CamFollowChar();
				ControllerScript.is_Cam_Restricted=false;
			}else{
				anim.SetBool("StartRun",false);
				runstarted=false;				
				main_char.transform.position=targett.transform.position;
				main_char.transform.eulerAngles=targett.transform.eulerAngles;
				camcontroller.transform.position=targett_cam.transform.position;
				camcontroller.transform.eulerAngles=targett_cam.transform.eulerAngles;
				// Re-centres ControllerScript's aim helpers ahead of the camera controller's new
				// pose before the limits return.
				ControllerScript.obj.ResetDumPoints ();
				ControllerScript.is_Cam_Restricted=true;
				c_index=nxt_index;
				ControllerScript.obj.getCamResScr(CamLocs[c_index].GetComponent<CamRestrictions>());	
			}
		}
	}

	void CamFollowChar(){
		// Closes 10% of the remaining gap per frame: a 10-unit gap becomes 9, then 8.1.
		camcontroller.transform.position +=(targett_cam.transform.position-camcontroller.transform.position)*0.1f;	
	}
		

	public void StandAndAim(){
		anim.SetBool ("StandToAim", true);
		ControllerScript.obj.zoomIn ();
	}
	public bool isStand(){
		return anim.GetBool ("StandToAim");
	}
	public void HideDown(){
		anim.SetBool ("StandToAim", false);
		ControllerScript.obj.zoomOut ();
	}
	public void FireOnce(){
		AnimatorStateInfo state = anim.GetCurrentAnimatorStateInfo (0);
		print (state.nameHash);
		// Fires only in that state of layer 0; LoopAnimChecks clears FireOnce again once the
		// FireComplete parameter reaches 1.
		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Base Layer.FireIdle[R-Cover]")) {
			anim.SetBool ("FireOnce", true);
			ShootControls.obj.Shott ();
		}
	}
	public float StandCount(){
		return anim.GetFloat ("StandComplete");
	}

	void LoopAnimChecks(){
		if (anim.GetBool ("StandToAim")) {
			Vector3 fixed_rot=transform.localEulerAngles;
			fixed_rot.y=90;
			transform.localEulerAngles=fixed_rot;
		}
		if (anim.GetFloat ("FireComplete") >= 1) {
			anim.SetBool ("FireOnce", false);
		}
		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Base Layer.CoverIdle[R-Cover]")) {

		}
	}

	// Update is called once per frame
	void Update () {
		LoopAnimChecks ();
		LoopRunChecks ();
	}
}
