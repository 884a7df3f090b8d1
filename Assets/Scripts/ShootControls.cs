/*
 * Lays out the touch HUD and turns taps into actions: shooting, hiding, standing, running left or
 * right, and a zoomed sniper view. Start sizes each GUITexture in pixels from the screen width and
 * places it in viewport coordinates, then finds the camera controller, player and gun objects.
 * Update tests every touch that begins against each button and calls AnimControlScript, whose
 * FireOnce calls back into Shott for the hit effect. The zoom view narrows runningcam's field of
 * view in a coroutine and hides the player's renderers until DisplayNormView restores both.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShootControls : MonoBehaviour {
	int screenwidth;
	int screenheight;
	GameObject camcontroller;
	public GUITexture shootButton;
	public GUITexture reloadButton;
	public GUITexture hideCharButton;
	public GUITexture unhideCharButton;
	public GUITexture runRightSide;
	public GUITexture runLeftSide;

	public int bulletSpeed = 10;
	GameObject bulletReleasePoint;
	public GUITexture sniper_target_1;
	public GUITexture zoom_icon;
	public Camera runningcam;
	Transform initcam;
	Vector3 finalcam = new Vector3 (1, 1, -0.8f);

	GameObject finalcampoint;
	GameObject hero;
	int timer = -1;
	Transform[] hero_inner_components;
	Vector3 charinitpos;
	Vector3 charinitrot;
	bool is_view_zoom;
	public static ShootControls obj;

	int zoom_normal = 60;
	int zoom_first_view = 40;
	int zoom_second_view = 30;
	int zoom_third_view = 20;

	public GUITexture pointer;

	void Start () {
		obj = this;
		screenwidth = Screen.width;
		screenheight = Screen.height;
		// Square buttons are sized from the width alone: on a 1280-pixel-wide screen the shoot
		// button is 128 by 128 pixels, anchored at its lower-left corner.
		shootButton.pixelInset = new Rect (0, 0, screenwidth * 0.1f, screenwidth * 0.1f);
		shootButton.transform.position = new Vector3 (0.9f, 0, 0);

		unhideCharButton.pixelInset = new Rect (0, 0, screenwidth * 0.06f, screenwidth * 0.06f);
		unhideCharButton.transform.position = new Vector3 (0.93f, 0.24f, 0);

		hideCharButton.pixelInset = new Rect (0, 0, screenwidth * 0.06f, screenwidth * 0.06f);
		// Shares the unhide button's spot; Update always activates one and deactivates the other,
		// and this one starts off.
		hideCharButton.transform.position = new Vector3 (0.93f, 0.24f, 0);
		hideCharButton.gameObject.SetActive (false);

		runRightSide.pixelInset = new Rect (0, 0, screenwidth * 0.07f, screenwidth * 0.12f);
		runRightSide.transform.position = new Vector3 (0.93f, 0.5f, 0);
		runLeftSide.pixelInset = new Rect (0, 0, screenwidth * 0.07f, screenwidth * 0.12f);
		runLeftSide.transform.position = new Vector3 (0, 0.5f, 0);

		zoom_icon.pixelInset=new Rect(0,0,screenwidth*0.06f,screenwidth*0.06f);
		zoom_icon.transform.position=new Vector3(0.02f,0.05f,0);

		// The sniper overlay covers the full screen and stays off until zoom.
		sniper_target_1.pixelInset = new Rect(0,0,screenwidth,screenheight);
		sniper_target_1.transform.position = new Vector3(0.025f,0.01f,0);
		sniper_target_1.gameObject.SetActive(false);

		pointer.pixelInset = new Rect (0, 0, screenwidth * 0.05f, screenwidth * 0.05f);
		pointer.transform.position = new Vector3 (0.478f, 0.47f, 0);
		camcontroller = GameObject.Find ("CamController");
		bulletReleasePoint = GameObject.Find ("bulletReleasePoint");
		hero = GameObject.Find ("player");
		charinitpos = hero.transform.position;
		charinitrot = hero.transform.eulerAngles;
		// Includes the player's own transform; CharacterVisibleoff and CharacterVisibleOn toggle
		// every renderer found among them.
		hero_inner_components = hero.GetComponentsInChildren<Transform> ();
		solder_in_char=GameObject.Find("Solder");
		gun=GameObject.Find("Gun");
		gun_dir=GameObject.Find("gun_direction");
		hidePointer ();


		is_view_zoom = false;
	}
	void shotPointer(){
		pointer.transform.gameObject.SetActive (true);
	}
	void hidePointer(){
		pointer.transform.gameObject.SetActive(false);
	}

	void RunShoot(){
		charAimTargeted = true;
		runningcam.transform.localPosition=finalcam;
	}
	public static GameObject targetpoint;
	GameObject solder_in_char;
	GameObject gun;
	GameObject gun_dir;
	List<GameObject> bullets=new List<GameObject>();
	public static bool charAimTargeted;
	public void Shott(){
		float sx = (screenwidth * 0.5f);
		float sy = (screenheight * 0.5f);
		// Casts through the centre pixel of runningcam up to 1000 units; a miss spawns nothing,
		// and a hit spawns a BulletGroundHit prefab loaded from Resources unless the hit object
		// has that name.
		Ray temp_ray = runningcam.ScreenPointToRay (new Vector3 (sx, sy, 0));
		RaycastHit temp_hit;
		if (Physics.Raycast (temp_ray, out temp_hit, 1000)) {
			Debug.DrawLine(hero.transform.position,temp_hit.point);
			if (temp_hit.collider.gameObject.name != "EnemyGun(Clone)") {
				GameObject boom = Instantiate (Resources.Load("BulletGroundHit")) as GameObject;
				boom.transform.position = temp_hit.point;
			}
		}
	}

	void DisplayZoomView(){
		sniper_target_1.gameObject.SetActive (true);
		CharacterVisibleoff ();
		StartCoroutine("AnimateZoomFlowIn");

	}
	/// <summary>
	/// Lowers the field of view one degree per frame, so from 60 it takes 20 frames to reach 40;
	/// is_view_zoom turns true only after that.
	/// </summary>
	IEnumerator AnimateZoomFlowIn(){
		while (runningcam.fieldOfView>zoom_first_view){
			runningcam.fieldOfView-=1;
			yield return null;
		}
		is_view_zoom=true;
	}
	void DisplayNormView(){
		sniper_target_1.gameObject.SetActive (false);
		// Restores the field of view at once rather than stepping back.
		runningcam.fieldOfView = zoom_normal;
		is_view_zoom = false;
		CharacterVisibleOn ();
	}

	void CharacterVisibleoff(){
		foreach (Transform visi in hero_inner_components) {
			if (visi.GetComponent<Renderer> ()) {
				visi.GetComponent<Renderer> ().enabled = false;
			}
		}
	}
	void CharacterVisibleOn(){
		foreach (Transform visi in hero_inner_components) {
			if (visi.GetComponent<Renderer> ()) {
				visi.GetComponent<Renderer> ().enabled = true;
			}
		}
	}
	void Update () {
		for (int i = 0; i < Input.touchCount; i++) {
			// Only touches in their Began phase count, and each one is tested against every button
			// in turn.
			if (Input.touches [i].phase == TouchPhase.Began) {
				Rect shootButtonArea = shootButton.GetScreenRect ();
				if (shootButtonArea.Contains (Input.touches [i].position)){
					AnimControlScript.obj.StandAndAim ();
					AnimControlScript.obj.FireOnce();
					hideCharButton.gameObject.SetActive (true);
					unhideCharButton.gameObject.SetActive (false);
					shotPointer();
				}
				Rect zoom_icon_area=zoom_icon.GetScreenRect();
				if(zoom_icon_area.Contains(Input.touches[i].position)){
					if(!is_view_zoom){
						// While in cover the tap first stands, fires and swaps the buttons, and
						// Invoke shows the zoom view 0.5 seconds later; when already standing it
						// shows at once.
						if(unhideCharButton.gameObject.activeInHierarchy){
							AnimControlScript.obj.StandAndAim ();
							AnimControlScript.obj.FireOnce ();
							hideCharButton.gameObject.SetActive (true);
							unhideCharButton.gameObject.SetActive (false);
							shotPointer ();
							Invoke("DisplayZoomView",0.5f);
						}
						else
							DisplayZoomView();
					}
					else if (is_view_zoom)
					   	DisplayNormView();

				}
				Rect hideCharButtonArea = hideCharButton.GetScreenRect ();
				// The else keeps a tap that just hid the player from also matching the unhide
				// button, which has just become active in the same spot.
				if(hideCharButtonArea.Contains(Input.touches[i].position) && hideCharButton.gameObject.activeInHierarchy){
					if(is_view_zoom)
						DisplayNormView ();
					AnimControlScript.obj.HideDown ();
					hideCharButton.gameObject.SetActive (false);
					unhideCharButton.gameObject.SetActive (true);
					hidePointer ();
				}else{
					Rect unhideCharButtonArea = unhideCharButton.GetScreenRect ();
					if(unhideCharButtonArea.Contains(Input.touches[i].position) && unhideCharButton.gameObject.activeInHierarchy){
						AnimControlScript.obj.StandAndAim ();
						hideCharButton.gameObject.SetActive (true);
						unhideCharButton.gameObject.SetActive (false);
						shotPointer();
					}
				}

				Rect runRightSideArea = runRightSide.GetScreenRect ();
				if(runRightSideArea.Contains(Input.touches[i].position) && runRightSide.gameObject.activeInHierarchy){
					// Leaves the zoom view before startRun, which also calls HideDown and zooms
					// the camera out.
					if(is_view_zoom)
						DisplayNormView ();
					AnimControlScript.obj.startRun ("right");
				}
				Rect runLeftSideArea = runLeftSide.GetScreenRect ();
				if(runLeftSideArea.Contains(Input.touches[i].position) && runLeftSide.gameObject.activeInHierarchy){
					if(is_view_zoom)
						DisplayNormView ();
					AnimControlScript.obj.startRun ("left");
				}
			}
		}
	}
}
