/*
 * Turns touch drags into an aim point that the camera controller looks at, and keeps that point
 * within per-location limits. Start builds three helper objects: targetPoint five units ahead,
 * shared with ShootControls, and initPoint parented under rotationCenter so that yawing the centre
 * swings it around. Each frame drags move initPoint, CameraRestrictions clamps it when enabled,
 * targetPoint eases after it, and the controller, plus the hero while aiming, looks at
 * targetPoint. AnimControlScript toggles the limits and supplies them through getCamResScr.
 */
using UnityEngine;

public class ControllerScript : MonoBehaviour {

	public static Vector3 ini_Char_pos;
	public static Vector3 ini_Char_rot;
	public static Vector3 ini_Char_child_pos;
	public static Vector3 ini_Char_child_rot;
	private GameObject init_target;
	GameObject dummyobj_2;
	GameObject dummyobj;
	public static GameObject final_target;
	public Camera cam;
	public bool isTouched;
	public static bool controlsActive=true;
	float xdiff;
	float ydiff;
	float inix;
	float iniy;
	public static int touchIndex;
	GameObject hero;
	GameObject hero_parent;
	public static bool is_Cam_Restricted=true;
	public static ControllerScript obj;
	GameObject finalcampoint;
	GameObject initcampoint;
	Vector3 beforeOrientation;
	Vector3 positions=new Vector3();
	Vector3 angless=new Vector3();

	float offsety = 0.03f;
	float offsetx = 0.3f;

	CamRestrictions cam_restrict_vals;
	void Start () {
		obj = this;
		ini_Char_pos=transform.position;
		ini_Char_rot=transform.eulerAngles;

		dummyobj = new GameObject ();
		dummyobj.transform.name = "targetPoint";
		dummyobj.transform.position = transform.position;
		dummyobj.transform.position += transform.forward * 5f;
		ShootControls.targetpoint=dummyobj;
		init_target = new GameObject();
		init_target.transform.name="initPoint";
		init_target.transform.position = dummyobj.transform.position;
		dummyobj_2 = new GameObject ();
		dummyobj_2.transform.name = "rotationCenter";
		dummyobj_2.transform.position = this.transform.position;
		// As a child of rotationCenter, initPoint keeps its five-unit offset and orbits when the
		// centre rotates.
		init_target.transform.parent = dummyobj_2.transform;
		hero = GameObject.Find ("player");
		hero_parent = new GameObject ();
		hero_parent.transform.position = dummyobj_2.transform.position;

		finalcampoint = transform.FindChild ("finalcampoint").gameObject;
		initcampoint = transform.FindChild ("initcampoint").gameObject;
		// zoomOut moves Camera.main back to this saved starting local position; zoomIn moves it to
		// finalcampoint, both over 0.7 seconds.
		initcampoint.transform.localPosition = cam.transform.localPosition;
	}

	public void getCamResScr(CamRestrictions restrictions){
		cam_restrict_vals=restrictions;
	}

	public void ResetDumPoints(){
		dummyobj.transform.position=transform.position;
		dummyobj.transform.position += transform.forward * 5f;
		dummyobj_2.transform.position = this.transform.position;
		// Facing targetPoint gives rotationCenter the yaw that the left and right limits are
		// compared against.
		dummyobj_2.transform.LookAt(dummyobj.transform);
		init_target.transform.position=dummyobj.transform.position;
	}
	public void zoomIn(){
		iTween.MoveTo(Camera.main.transform.gameObject,iTween.Hash("x",finalcampoint.transform.localPosition.x,"y",finalcampoint.transform.localPosition.y,"z",finalcampoint.transform.localPosition.z,"time",0.7f,"islocal",true));
	}
	public void zoomOut(){
		iTween.MoveTo(Camera.main.transform.gameObject,iTween.Hash("x",initcampoint.transform.localPosition.x,"y",initcampoint.transform.localPosition.y,"z",initcampoint.transform.localPosition.z,"time",0.7f,"islocal",true));
	}
	public void aimChar(){
		hero.transform.LookAt(dummyobj.transform);
	}


	void Update () {
		if (controlsActive) {
			// Only the last touch's delta is kept. With no touch the deltas are 0, so the aim stops
			// when the finger does.
			xdiff = ydiff = 0;
			for (int i = 0; i < Input.touchCount; i++) {
				xdiff = Input.GetTouch (i).deltaPosition.x;
				ydiff = Input.GetTouch (i).deltaPosition.y;
			}	
			// A 10-pixel upward drag raises initPoint 0.3 units along its own up axis; a 10-pixel
			// sideways drag turns rotationCenter 3 degrees about its own y axis.
			init_target.transform.Translate (0, ydiff * offsety, 0);
			dummyobj_2.transform.Rotate (0, xdiff * offsetx, 0);

			// positions lets the height clamp below replace only y, and angless keeps initPoint's
			// angles so the yaw clamp replaces only y.
			positions=init_target.transform.position;
			angless=init_target.transform.eulerAngles;

				
			init_target.transform.position=positions;
		}
		if (is_Cam_Restricted && cam_restrict_vals != null) {
			CameraRestrictions ();
		}
		// targetPoint closes 10% of its gap to initPoint per frame, smoothing the aim.
		dummyobj.transform.position += ((init_target.transform.position - dummyobj.transform.position))*0.1f;
		transform.LookAt (dummyobj.transform);
		// AnimControlScript.obj is null until that script's Start runs.
		if (AnimControlScript.obj != null && AnimControlScript.obj.isStand ()) {
			aimChar ();
		}
		print ("limits ROT: "+dummyobj_2.transform.eulerAngles.y);
	}

	void CameraRestrictions(){
		if (init_target.transform.position.y<cam_restrict_vals.bottomlimit) {
			positions.y=cam_restrict_vals.bottomlimit;
			init_target.transform.position=positions;
		}
		if(init_target.transform.position.y>cam_restrict_vals.toplimit)
		{
			positions.y=cam_restrict_vals.toplimit;
			init_target.transform.position=positions;
		}

		// eulerAngles.y is in 0..360, so the left limit applies only past 180 and the right only
		// below it: with limits 300 and 60, a yaw of 290 is set to 300, 70 to 60, and 10 is left
		// alone.
		if (dummyobj_2.transform.eulerAngles.y < cam_restrict_vals.leftlimit)
		{
			if(dummyobj_2.transform.eulerAngles.y>180)
			{angless.y=cam_restrict_vals.leftlimit;
			dummyobj_2.transform.eulerAngles=angless;
			}
		}
		if(dummyobj_2.transform.eulerAngles.y > cam_restrict_vals.rightlimit)
			if( dummyobj_2.transform.eulerAngles.y < 180)
			{angless.y=cam_restrict_vals.rightlimit;
			dummyobj_2.transform.eulerAngles=angless;
			}
	}
}
