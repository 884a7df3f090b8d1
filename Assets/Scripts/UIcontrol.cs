using UnityEngine;
using System.Collections;

public class UIcontrol : MonoBehaviour {

	public static UIcontrol Mee;						// set public variable name

	public Camera Cam,Enemyuicam;						// set public variable name
	public GameObject UIcontrolsgrp;					// set public variable name
	public GameObject Crosshairimage;					// set public variable name
	public GameObject Control,Meleesetup,Rotateparent,Alphascreen;	// set public variable name
	public GameObject Playerhealth;						// set public variable name
	public GameObject Armorhealth;						// set public variable name
	public GameObject Bloodimage;						// set public variable name
	public GameObject Bloodlevellow;					// set public variable name
	public GameObject Checkbomb,Checkknife;				// set public variable name
	public GameObject Pausesetup,Bulletsetup;			// set public variable name
	public GameObject Enemykillset,Timerset;			// set public variable name
	public GameObject Medikitset,Playerhealthset;		// set public variable name
	public GameObject Pausebuttonobj;					// set public variable name
	public GameObject Firebtn,Zoombtn,Dockbtn,Swapbtn;	// set public variable name
	public GameObject Headshottextobj,Headshotimage;	// set public variable name

	public GameObject Bgsoundobj;						// set public variable name
	public GameObject Showlevelobj,Helipadobj;			// set public variable name

	public GameObject Initialtext;						// set public variable name

	public GameObject Quitset;							// set public variable name
	public GameObject Quitbg;							// set public variable name
	public GameObject Quitpopupbg;						// set public variable name
	public GameObject Quityes;							// set public variable name
	public GameObject Quitno;							// set public variable name
	public GameObject HealthAlertPop;					// set public variable name
	

	[HideInInspector]
	public int Primaryweapon;							// set public variable name
	[HideInInspector]
	public int Secondaryweapon ;						// set public variable name
	[HideInInspector]
	public int Meleetypeattack;							// set public variable name
	[HideInInspector]
	public int InitialMeleetypeattack;					// set public variable name
	public TextMesh Noofbullets,Levefailtext,Levelcompletetext,Totalenemies,Noofenemieskilled,Timertext;// set public variable name
	public TextMesh Availableknifes,Availablebombs,Availablemedikit;// set public variable name
	[HideInInspector]
	public bool Meleefail;								// set public variable name
	[HideInInspector]
	public bool Iszoomclicked;							// set public variable name
	[HideInInspector]
	public bool Isreloading;							// set public variable name
	[HideInInspector]
	public bool Isgunfire;								// set public variable name
	[HideInInspector]
	public bool Isdocking;								// set public variable name
	[HideInInspector]
	public bool Isswaping;								// set public variable name
	[HideInInspector]
	public bool Iscontrol;								// set public variable name
	[HideInInspector]
	public Vector3 Targetposition;						// set public variable name
	[HideInInspector]
	public Vector3 Finalenemyposition;					// set public variable name
	[HideInInspector]
	public bool Isclicked;								// set public variable name
	[HideInInspector]
	public static GameObject Targetobjecttotrace;		// set public variable name
	[HideInInspector]
	public static bool Issilentfire;					// set public variable name
	
	public static float Extrabonus;						// set public variable name
	float distancebetween;								// set public variable name
	[HideInInspector]
	public bool Ishelplevel;							// set public variable name

	[HideInInspector]
	public bool Isbombs,Isknifes,Isfps,Isfirstknifethrown;				// set public variable name
	[HideInInspector]
	public string Meleeenemyname=string.Empty,Finalhit="Enemy";		// set public variable name
	public string Enemyname="Enemy";					// set public variable name
	Showlevels Showlevelref;
	public AudioClip Initialreload,Playerupsound,Playerdownsound,Zoomsound,Swapsound,Playareanormalsound,Playareafasttracksound,Heliinside,Helioutside,Completesound;
	public AudioClip[] Playareabgs;						
	AudioSource[] Allaudio;								// set public variable name
	Player _player;										// set public variable name
	Ray ray;											// set public variable name
	RaycastHit hit;										// set public variable name
	int Totalknifes,Totalbombs,Totalmedikits;			// set public variable name
	bool Ischecked;										// set public variable name
	[HideInInspector]
	public bool Isquitshowing;							// set public variable name
	public static bool HealthAlertShowed;

	/// <summary>
	/// Awake resets per-level static score and state before other scripts read them in Start. Any
	/// static that is not reset here carries over from the previous level.
	/// </summary>
	void Awake()
	{
		Mee = this;										// set Mee public variable name
		Crosshairimage.SetActive(false);				// set Crosshairimage public object active Off

		Initialtext.SetActive(false);
		// Setpos must run before InitialMeleetypeattack is captured, because it chooses
		// Meleetypeattack.
		Setpos();										// call Setpos function

		InitialMeleetypeattack = Meleetypeattack;		// set InitialMeleetypeattack public variable name

		// A 0.01 s fade hides the blood overlays at once while keeping them under iTween control
		// for later fades.
		iTween.FadeTo(Bloodimage,iTween.Hash("a",0,"time",0.01));	// set Bloodimage object Alpha to 0
		iTween.FadeTo(Bloodlevellow,iTween.Hash("a",0,"time",0.01));// set Bloodlevellow object Alpha to 0
		Isclicked=false;								// set Isclicked public variable name false
		Meleeclick.Clickcount=0;						// set Clickcount public variable name

		Noofbullets.text= string.Empty+Sniper.Magazinesvalue;	// set Noofbullets text object
		Checklevelstatus.Totaltimebonus=0;			// set 0 public variable name
		Checklevelstatus.remainingDuration=0;		// set 0 public variable name
		Checklevelstatus.Totalaccuracy=0;			// set 0 public variable name
		Checklevelstatus.Noofkilled=0;				// set 0 public variable name
		Checklevelstatus.Noofheadshots=0;			// set 0 public variable name
		
		Extrabonus=0;									// set Extrabonus public variable name 0

		MoveAI.Iskilledbyknife=false;					// set Iskilledbyknife public variable name false

		// Silences this object's audio, then fades it up over 0.15 s after 2 s, so early clips
		// start quietly.
		iTween.AudioTo(this.gameObject,iTween.Hash("volume",0,"time",0.001,"delay",0));	// set volume 0
		iTween.AudioTo(this.gameObject,iTween.Hash("volume",1,"time",0.15,"delay",2));	// set volume 1

		ShowHealthAlert(false);
		HealthAlertShowed=false;
	}

	// Use this for initialization
	void Start () {
		// Equips the primary weapon at level start. Changedweaponnumber must match it, because
		// Swap compares against it to decide which weapon comes next.
		StartCoroutine(Changeweapon.Mee.Changeweaponnow(Primaryweapon,Secondaryweapon,0f));	// call Changeweapon Coroutine
		Weaponmanager.Changedweaponnumber=Primaryweapon;			// set Changedweaponnumber=Primaryweapon

		Input.multiTouchEnabled=true;									// set multiTouch

		Checkkilledenemies();										// call Checkkilledenemies Function

		// In sniper mode the bomb and knife toggles are moved to x 10. Setpositions later leaves
		// them alone in this mode. localPosition is read but assigned as world position.
		if(Leveltarget.Mee.Issnipermode){							// if the target mode is snipermode
			Vector3 poss= Checkbomb.transform.localPosition; 
			poss.x=10f;
			Checkbomb.transform.position=poss;
			Checkknife.transform.position=poss;
		}

		// These four PlayerPrefs keys are overwritten with "000000" every time a level starts.
		PlayerPrefs.SetString(Upgradepage.Armorunlocked,"000000");	// set Armorunlocked SetString "000000"
		PlayerPrefs.SetString(Upgradepage. Meleeunlocked,"000000");
		PlayerPrefs.SetString(Upgradepage. Snippergunsilent,"000000");
		PlayerPrefs.SetString(Upgradepage. Assalutgunsilent,"000000");

		Checkvalues();												// call Checkvalues Function
		// The first reload sound is delayed 4.5 s, after the audio fade-in set up in Awake.
		Invoke("Initialreloadsound",4.5f);							// call Initialreloadsound after 4.5s

		Normalsound();												// call Normalsound function

		Showlevelref=FindObjectOfType(typeof(Showlevels)) as Showlevels;	// set Showlevelref
		Helipadobj.SetActive(false);								// set Helipadobj object Active false

		// Theme 5 has a helipad. Its sound starts silent and fades in over 1.5 s after 3 s.
		if(Levelselection.Selectedthemenumber==5){					// if themenumber is 5
			Helipadobj.SetActive(true);								// set Helipadobj Active true
			Helipadinside();										// call Helipadinside
			iTween.AudioTo(Helipadobj,iTween.Hash("volume",0,"time",0.01));	// set volume 0
			iTween.AudioTo(Helipadobj,iTween.Hash("volume",1,"time",1.5,"delay",3));	// set volume 1
		}
		if(Player.Mee){													// if Player instance exists
			_player=Player.Mee;											// set Player
		}
		if(_player){													// if Player exists	
			// Saved mute is applied to every AudioSource present at start. Sources created later
			// are not muted here.
			if(Pausescreen.Ismute){										// if mute is true
				Allaudio=FindObjectsOfType(typeof(AudioSource)) as AudioSource[];// set Allaudio
				for(int i=0;i<Allaudio.Length;i++){						// count - audios
					Allaudio[i].mute=true;								// set mute to audios
				}
			}
		}
		// Outside the help level, HUD items are laid out 5 s after start through
		// UIResolutionSet.newPosX.
		if(!Application.loadedLevelName.Contains("Helplevel"))			// if helplevel is not loaded
		{
			Invoke("Setpositions", 5);									// call Setpositions after 5s
		}
		if(AdManager.instance){
			AdManager.instance.RunActions(AdManager.PageType.InGame,Levelselection.Selectedlevel,0);
		}
	}

	/// <summary>
	/// Only the buttons and the knife and bomb toggles are moved. The first six blocks compute x
	/// but never assign it back, so those HUD groups stay where they are.
	/// </summary>
	void Setpositions(){
		Vector3 poses = Pausebuttonobj.transform.position;
		poses.x=UIResolutionSet.newPosX(-8.42f);
		poses = Playerhealthset.transform.position;
		poses.x = UIResolutionSet.newPosX(-7.434f);
		poses = Medikitset.transform.position;
		poses.x = UIResolutionSet.newPosX(-3.5f);
		poses = Timerset.transform.position;
		poses.x =  UIResolutionSet.newPosX(2.2f);
		poses = Bulletsetup.transform.position;
		poses.x = UIResolutionSet.newPosX(4.69f);
		poses = Enemykillset.transform.position;
		poses.x = UIResolutionSet.newPosX(7.37f);

		poses = Swapbtn.transform.position;
		poses.x = UIResolutionSet.newPosX(6.96f);
		Swapbtn.transform.position=poses;
		poses = Firebtn.transform.position;
		poses.x = UIResolutionSet.newPosX(6.85f);
		Firebtn.transform.position = poses;
		poses = Zoombtn.transform.position;
		poses.x = UIResolutionSet.newPosX(-6.85f);
		Zoombtn.transform.position = poses;
		poses = Dockbtn.transform.position;
		poses.x =  UIResolutionSet.newPosX(4f);
		Dockbtn.transform.position = poses;
		poses = Checkknife.transform.position;
		poses.x = UIResolutionSet.newPosX(1.1f);
		// The knife and bomb toggles keep the off-screen spot given in Start while in sniper mode.
		if(!Leveltarget.Mee.Issnipermode){
			Checkknife.transform.position = poses;
		}
		poses = Checkbomb.transform.position;
		poses.x = UIResolutionSet.newPosX(-1.9f);
		if(!Leveltarget.Mee.Issnipermode){
			Checkbomb.transform.position = poses;
		}
	}

	/// <summary>
	/// The help level uses fixed weapons, power and magazines. Other levels take the player's
	/// selections from the upgrade and melee pages.
	/// </summary>
	void Setpos()
	{													// check if the current level is 0trainig
		if(Application.loadedLevelName.Contains("Helplevel"))
		{
			Primaryweapon=7;
			Secondaryweapon=1;

			Sniper.Powervalue=80f;							// set Powervalue public variable name
			Weaponscript.Powervalue=10f;					// set Powervalue public variable name

			Sniper.Magazinesvalue=10f;						// set Magazinesvalue public variable name
			Weaponscript.Magazinesvalue=20f;				// set Magazinesvalue public variable name

			Meleetypeattack=2;								// set Meleetypeattack public variable name
			Meleeclick.Clickcount=0;						// set Clickcount public variable name
		}else{												// helplevel is not current
			Primaryweapon=Upgradepage.Selectedsnipergun;	// set public variable name
			Secondaryweapon=Upgradepage.Selectedassaultgun;	// set public variable name

			Meleetypeattack=Meleepage.Meleecountselected;	// set public variable name
		}
	}

	void LateUpdate () {
		// The arrow keys shift both weapon indices together, within the weapon array used by
		// Changeweaponnow and Weaponmanager (index 0 is never used).
		if(Input.GetKeyDown(KeyCode.UpArrow)&&Primaryweapon<Weaponmanager.Mee.Weapons.Length-1&&Secondaryweapon<Weaponmanager.Mee.Weapons.Length-1)
		{
			Primaryweapon++;
			Secondaryweapon++;
			StartCoroutine(Changeweapon.Mee.Changeweaponnow(Primaryweapon,Secondaryweapon,0f));	// call Changeweapon Coroutine
			Weaponmanager.Changedweaponnumber=Primaryweapon;			// set Changedweaponnumber=Primaryweapon
			Showheadshottext();
		}
		if(Input.GetKeyDown(KeyCode.DownArrow)&&Primaryweapon>1&&Secondaryweapon>1){
			Primaryweapon--;
			Secondaryweapon--;
			StartCoroutine(Changeweapon.Mee.Changeweaponnow(Primaryweapon,Secondaryweapon,0f));	// call Changeweapon Coroutine
			Weaponmanager.Changedweaponnumber=Primaryweapon;			// set Changedweaponnumber=Primaryweapon
		}

		// Everything below, including the back key and all touch input, is skipped once the player
		// is dead or time is out. The arrow keys above still work.
		if(_player.Isplayerdead||_player.Istimeout)										// if player is dead or Istimeout
			return;

		// The back key closes the topmost overlay first, in this order: quit prompt, store, knife,
		// bomb or medikit buy menu, pause. Only with no overlay open does it open the quit prompt.
		if(Input.GetKeyDown(KeyCode.Backspace)||Input.GetKeyDown(KeyCode.Escape))
		{													// hit the key BackSpace
			// Back is ignored entirely during the help levels.
			if(Level1help.Mee)
				return;
			if(Level2help.Mee)
				return;

			if(Initialtext.activeSelf)							// initial text active
				Initialtext.SetActive(false);
			if(Isquitshowing)
				Quitdown();
			else if(Storepage.Mee.Isshowing)					// if Store menu is showing
			{
				Storepage.Mee.Storedown();						// back to store menu
				Time.timeScale=1;								// set normal speed
			}
			else if(Buyclick.Mee.Buystatus=="Knife")
			{
				Buyclick.Mee.Knifedown();						// set hit knife menu
				Time.timeScale=1;								// set normal speed
			}else if(Buyclick.Mee.Buystatus=="Bomb"){			// if bomb is clicked in shooting scene
				Buyclick.Mee.Bombdown();
				Time.timeScale=1;								// back Menu level
			}else if(Buyclick.Mee.Buystatus=="Medikit"){		// if medikit is clicked in shooting scene
				Buyclick.Mee.Medikitdown();
				Time.timeScale=1;								// back Medikit level
			}else if(Pausesetup.activeSelf){					// if Pausemenu shows up
				// Closing pause restores the knife or bomb selection state that was hidden when
				// pause opened.
				if(_player.Knifeobj.activeSelf)					// if knife is showing
				{
					_player.Checkknifes(true);					// call Checkknifes function
				}
				if(_player.Bombobj.activeSelf)					// if bomb is showing
				{
					_player.Checkbombs(true);					// call CheckBombs function
				}
				Enablecontrols();								// call Enablecontrols function
				Pausesetup.SetActive(false);					// set Pausesetup Active false
				if(Iszoomclicked&&Crosshairimage){				// if Iszoomclicked and CrosshairImage exists
					Crosshairimage.SetActive(true);				// set Crosshairimage Active true
				}
			}else{												// if exits
				Time.timeScale=1;								// set normal speed
				Quitup();
			}
		}

		// Every touch runs three independent raycasts against the UI camera. A touch that begins
		// on a button can trigger Clickcontrol, Clickcontroller and Continuousfire in the same
		// frame. Isclicked ends up reflecting only the last raycast and last touch.
		for(int i=0;i<Input.touchCount;i++)						// for touches count
		{
			Touch oneTouch=Input.GetTouch(i);					// set oneTouch
			// Button taps are ignored while the player runs, reloads or docks. This keeps zoom,
			// swap and item toggles from interrupting those actions.
			if((oneTouch.phase==TouchPhase.Began)&&!_player.Isrunning&&!Isreloading&&!Isdocking)	// begin touch phase
			{
				ray=Cam.ScreenPointToRay(Input.GetTouch(i).position);	// set ray from UICam to touch position
				if(Physics.Raycast(ray,out hit,Mathf.Infinity)){// if ray hits an object
					Clickcontrol(hit.transform.name,hit.transform.gameObject);	// call Clickcontrol function
					if(hit.transform.root.name=="UIsetup")			// if Root of the hit object is "Control
						Isclicked=true;								// Set Isclicked true
					else
						Isclicked=false;							// Set Isclicked false
				}else{
					Isclicked=false;								// Set Isclicked false
				}
			}
			if((oneTouch.phase==TouchPhase.Began)&&!Isreloading&&!Isdocking)	// begin touch phase
			{
				ray=Cam.ScreenPointToRay(Input.GetTouch(i).position);	// set ray from UICam to touch position
				if(Physics.Raycast(ray,out hit,Mathf.Infinity)){// if ray hits an object
					Clickcontroller(hit.transform.name,hit.transform.gameObject);	// call Clickcontroller function
					if(hit.transform.root.name=="UIsetup")			// if Root of the hit object is "control"
						Isclicked=true;								// Set Isclicked true
					else
						Isclicked=false;							// Set Isclicked false
				}else{
					Isclicked=false;								// Set Isclicked false
				}
			}
			// Fire also reacts to Stationary, so holding the Fire button fires every frame rather
			// than once per tap.
			if((oneTouch.phase==TouchPhase.Began||oneTouch.phase==TouchPhase.Stationary)&&!_player.Isrunning&&!Isreloading&&!_player.Isplayerdead)	// if the touch phase is began or still
			{
				ray=Cam.ScreenPointToRay(Input.GetTouch(i).position);	// set ray from UICam to touch position
				if(Physics.Raycast(ray,out hit,Mathf.Infinity)){// if ray hits an object
					Continuousfire(hit.transform.name);			// call Continousfire function
					if(hit.transform.root.name=="UIsetup")			// if Root of the hit object is "control"
						Isclicked=true;								// Set Isclicked true
					else
						Isclicked=false;							// Set Isclicked false
				}else{
					Isclicked=false;								// Set Isclicked false
				}
			}
		}
	}

	void Update () {
		// While a buy menu, the pause screen or the quit prompt is up, the melee prompt is hidden.
		// Buystatus holds a single space when no buy menu is open, not an empty string.
		if((Buyclick.Mee&&Buyclick.Mee.Buystatus!=" ")||Pausesetup.activeSelf||Isquitshowing)
		{	if(Meleesetup.activeSelf)								// Set Meleesetup Active False
			Meleesetup.SetActive(false);
		}
		// The melee prompt is tracked only while no enemy attacks, sees the player, or is in zoom
		// view. Otherwise it is hidden and the player's melee flag is cleared.
		if(!MoveAI.Isattacking&&!_player.Fpssetup.activeSelf&&!MoveAI.Isenemyseen)				// if Isattacking is false
		{
			if(Meleesetup.activeSelf&&_player.Ismeleeattack&&!Rotateparent.GetComponent<Meleeclick>().Ismeleenow&&Opponentmelee.Meleeopponent&&!Opponentmelee.Meleeopponent.GetComponent<DisableplayerAI>().Isdestroyed)							// if Meleesetup object is active
			{
				// The melee marker follows the opponent. The opponent's local position is
				// projected through the main camera, then unprojected through the UI camera. The
				// marker is raised one unit and pinned at z -100, the same depth Enablecontrols
				// gives the controls group.
				Vector3 poss = Meleesetup.transform.position;
				Vector3 opponentLocalPos = Opponentmelee.Meleeopponent.transform.localPosition;
				// localPosition is passed where a world point is expected. The two agree only when
				// the opponent has no parent transform.
				Vector3 viewPos = WorldToNormalizedViewportPoint(_player.Maincam.GetComponent<Camera>(), opponentLocalPos);
				Vector3 markerPos = NormalizedViewportToWorldPoint(Cam,viewPos);
				
				Meleesetup.transform.position=new Vector3(markerPos.x,markerPos.y+1f,-100);
			}
		}else if(Meleesetup.activeSelf){							// Set Meleesetup Active False
			_player.Ismeleeattack=false;							// Set Ismeleeattack of the player false
			Meleesetup.SetActive(false);
			print ("In active false 2nd");
		}
		if(Opponentmelee.Meleeopponent&&Targetobjecttotrace){	// if Opponentmelee & Targetobjecttotrace exists
			Targetposition=Targetobjecttotrace.GetComponent<Checktargetposition>().Targetobj.transform.position;// set Targetposition of Checktargetposition
		}
	}

	/// <summary>
	/// Dispatches a UI tap by the hit object's name, or by tag for bomb and knife target icons.
	/// Name checks come first, so a named button is never treated as an icon.
	/// </summary>
	void Clickcontrol(string Objname,GameObject Hitobject)
	{
		Isgunfire=false;									// set Isgunfire false
		// Zoom toggles Iszoomclicked. Isswaping stays true until Zoomnow finishes, 1.1 s later.
		if(Objname=="Zoom")										// if the ray hits "zoom" button
		{
			_player.Nowenablefps();								// call Nowenablefps function	
			Isswaping=true;										// set Isswaping true
			StartCoroutine(Zoomnow(0.1f));						// call Zoomnow Coroutine
			if(Iszoomclicked==false){							// if Iszoomclicked is false
				Iszoomclicked=true;								// set Iszoomclicked true
				Helipadoutside();								// call Helipadoutside
			}else{												// if Iszoomclicked is true
				Iszoomclicked=false;							// set Iszoomclicked false
			}

			if(Level1help.Mee&&Level1help.Mee.Helpcount==3)			// if Helpcount is 3
				Level1help.Mee.Checkhelp(4);						// call Checkhelp function
			if(this.GetComponent<AudioSource>()&&!Pausescreen.Ismute){// if Pausescreen mute is false
				this.GetComponent<AudioSource>().clip=Mee.Zoomsound;// set the audioclip to the AudioSource
				this.GetComponent<AudioSource>().Play();			// Play audio
			}

		}else if(Objname=="Dock"){								// if the hit object name is "Dock"
			_player.Dockmove();									// call Dockmove function
			Iszoomclicked=false;								// set Iszoomclicked false
			// Docking is cleared only when a swap or zoom is in progress.
			if(Isswaping)										// if Isswaping is true
				Isdocking=false;								// set Isdocking false
		}else if(Objname=="Swap"){								// if the hit object name is "Swap"
			if(Weaponmanager.Mee)								// if Weaponmanager is there
			{
				if(_player)										// if player exists
					StartCoroutine(_player.Swapweapon());		// call Swapweapon of player
				// Swap alternates between the two weapons. The 0.5 s delay lets Swapweapon and
				// Hideweapon play before the model changes.
				if(Weaponmanager.Changedweaponnumber==Primaryweapon){	// if Changedweaponnumber is Primaryweapon
					Weaponmanager.Changedweaponnumber=Secondaryweapon;	// Set Changedweapon no to Secondaeryweapon
					StartCoroutine(Changeweapon.Mee.Changeweaponnow(Weaponmanager.Changedweaponnumber,Primaryweapon,0.5f));	// call Changeweapon Coroutine
				}else{
					Weaponmanager.Changedweaponnumber=Primaryweapon;	// Set Changedweapon no to Primaryweapon
					StartCoroutine(Changeweapon.Mee.Changeweaponnow(Weaponmanager.Changedweaponnumber,Secondaryweapon,0.5f));	// call Changeweapon Coroutine
				}
				Weaponmanager.Mee.Changeweapon(Weaponmanager.Changedweaponnumber);	// call Changeweapon function
				if(Crosshairimage)									// if Crosshairimage exists
					Crosshairimage.SetActive(false);				// set Crosshairimage Active False

				if(this.GetComponent<AudioSource>()&&!Pausescreen.Ismute){// if Pausescreen mute is false
					this.GetComponent<AudioSource>().clip=Mee.Swapsound;// set the audioclip to the AudioSource
					this.GetComponent<AudioSource>().Play();			// Play audio
				}
			}
			Isswaping=true;										// Set Isswaping to true
			_player.Checkbombs(false);							// function Checkbombs false
			_player.Checkknifes(false);							// function Checkknifes false
			_player.Hideweapon(true,1f);						// call Hideweapon function
		}else if(Objname=="Melee"){
			Meleenow();											// call Melee function
		}else if(Objname=="Restart"){							// restart the level
		}else if(Hitobject.tag=="Bombicon"){					// if the hit object is Bomb icon
			Hitobject.SetActive(false);							// set Active of the Bomb icon false

			if(Hitobject.GetComponent<Checktargetposition>())	// if Checktargetposition component exists
				Targetposition=Hitobject.GetComponent<Checktargetposition>().Targetpos;// set Targetposition is Targetpos
			StartCoroutine(Enablebombset.Mee.Enablebombnow(1f));	// call Enablebombnow Coroutine

			_player.Bombthrowanim();							// call Bombthrowanim Function of player

			if(Isbombs){										// if Isbombs is true
				_player.Checkbombs(false);						// call CheckBombs function of player
				Isbombs=false;									// Set Isbombs false
			}

			Totalbombs--;										// set Totalbombs decreased by 1
			PlayerPrefs.SetInt(Upgradepage.Bombsavailable,Totalbombs);	// set Bombsavailable SetInt Totalbombs
			Checkvalues();										// call Checkvalues function
		}else if(Objname=="Checkbombs"&&!_player.Fpssetup.activeSelf&&Ischecked==false){		// if the hit object is "Checkbomb" and !Fpssetup.activeSelf and Ischecked false
			if(Totalbombs>=1)								// if Totalbombs>=1
			{
				if(Isbombs==false){							// if Isbombs is false
					Isbombs=true;							// Set Isbombs true
					_player.Checkbombs(true);				// call Checkbombs function
					if(Meleesetup.activeSelf)				// if Meleesetup object is active
						Meleesetup.SetActive(false);		// Set Meleesetup Active False
					_player.Bombanim();						// call Bombanim function of player
				}
				else{										// if Isbombs is true
					Isbombs=false;							// set Isbombs false
					_player.Checkbombs(false);				// call Checkbombs function of player
					_player.Checkenemies();					// call Checkenemies function of player
					_player.Hideweapon(true,1f);			// call Hideweapon  function of player
				}
			}else{											// if Totalbombs is <1
				if(Buyclick.Mee)							// if Buyclick object exists
				{
					if(Enablebombset.Mee.Isthorwn)			// if Isthrown is true
					{
					}
				}
			}
			if(Isknifes){									// if Isknifes is true
				Isknifes=false;								// Set Isknifes false
				_player.Checkknifes(false);					// call Checkknifes function
			}
			Ischecked=true;									// set Ischecked true
			Invoke("Ischeckedfunc",0.8f);					// call Ischeckedfunc after 0.8s
		}else if(Hitobject.tag=="Knifeicon"){				// if the hit object is "knifeicon"
			if(Hitobject.GetComponent<Checktargetposition>())	// if Checktargetposition component exists
				Targetobjecttotrace=Hitobject;

			_player.Knifethrowanim();							// call Knifethrowanim Function of player

			StartCoroutine(Enablebombset.Mee.Enableknifenow(1f));	// call Enableknifenow Coroutine

			if(Isknifes){										// if Isknifes is true
				_player.Checkknifes(false);						// call CheckKnifes Function of player
				Isknifes=false;									// Set Isknifes false
			}
			Totalknifes--;										// set Totalknifes decreased by 1
			PlayerPrefs.SetInt(Upgradepage.Knifesavailable,Totalknifes);	// set Knifesavailable SetInt Totalknifes
			Checkvalues();										// call Checkvalues function
		}else if(Objname=="Checkknifes"&&!_player.Fpssetup.activeSelf&&Ischecked==false){		// if the hit object is "Checkknifes" and !Fpssetup.activeSelf and Ischecked false
			if(Totalknifes>=1)								// if Totalknifes>=1
			{
				if(Isknifes==false){						// if Isknifes is false
					Isknifes=true;							// Set Isknifes true
					_player.Checkknifes(true);				// call Checkknifes function
					_player.Knifeanim();					// call Knifeanim function of player
					if(Meleesetup.activeSelf)				// if Meleesetup object is active
						Meleesetup.SetActive(false);		// Set Meleesetup Active False
					if(Level2help.Mee&&Level2help.Mee.Helpcount==2)// if Helpcount is 2
						Level2help.Mee.Checkhelp(3);		// call Checkhelp function
				}
				else{										// if Isknifes is true
					Isknifes=false;							// Set Isknifes false
					_player.Checkknifes(false);				// call Checkknifes function of player
					_player.Checkenemies();					// call Checkenemies function of player
					_player.Hideweapon(true,1f);			// call Hideweapon  function of player
				}
			}else{											// if Totalknifes is <1
				if(Buyclick.Mee)							// if Buyclick object exists
				{
					if(Enablebombset.Mee.Isthorwn)			// if Isthrown is true
					{	
					}
				}
			}
			if(Isbombs){									// if Isbombs is true
				Isbombs=false;								// Set Isbombs false
				_player.Checkbombs(false);					// call Checkbombs function of player
			}
			Ischecked=true;									// set Ischecked true
			Invoke("Ischeckedfunc",0.8f);					// call Ischeckedfunc after 0.8s
		}else if(Objname=="Medikit"){						// if the hit object is "Medikit"
			if(Level2help.Mee)
				Level2help.Mee.Checkhelp(2);

			// A medikit is used only when health is below 100. At full health it is not consumed.
			if(Totalmedikits>=1){							// if Totalmedikits is >=1
				if(_player.Health<100f){					// if Health of player is less than 100
					RefillHealth();							// call RefillHealth function
					
					Totalmedikits--;						// set Totalmedikits decreased by 1
					PlayerPrefs.SetInt(Upgradepage.Medikitavailable,Totalmedikits);//set key Medikitavailable int Totalmedikits
					Checkvalues();							// call Checkvalues function
					
					// Stops the pulsing medikit hint started by Scalemedikitmax.
					Stopmedikitanim();						// call Stopmedikitanim function
				}
			}
		}else if(Objname=="Tap"){							// if the hit object is "Tap
			// In the help levels, Tap moves on: help 1 goes to help 2, help 2 goes to the menu.
			if(Level1help.Mee)
			{
				Loading.Levelname="Helplevel2";
				Application.LoadLevelAsync("Loading");
				return;
			}
			if(Level2help.Mee)
			{
				Loading.Levelname="Menu";
				Application.LoadLevelAsync("Loading");

				Upgradepage.Isfromhelplevel=true;
				PlayerPrefs.SetString(Premenu.Isshown,"true");
				return;
			}
		}else if(Objname=="Pausebutton"){					// if the hit object is "Pausebutton"
			_player.Checkbombs(false);						// call Checkbombs function
			_player.Checkknifes(false);						// call Checkknifes function

			Disablecontrols();								// call Disablecontrols function
			Pausesetup.SetActive(true);						// Set Pausesetup Active True

		}else if(Objname=="Resume"){						// if the hit object is "Resume"
			if(_player.Knifeobj.activeSelf)					// if knife is showing
				{
				_player.Checkknifes(true);					// call Checkknifes function
				}
				if(_player.Bombobj.activeSelf)				// if bomb is showing
				{
				_player.Checkbombs(true);					// call CheckBombs function
				}
			Enablecontrols();								// call Enablecontrols function
			Pausesetup.SetActive(false);					// set Pausesetup Active false
			Vector3 poss=Pausesetup.GetComponent<Pausescreen>().Rolloverobj1.transform.position;	// set poss
			poss.y=0.8f;									// set poss.y
			poss.x=0f;										// set poss.x

			if(Iszoomclicked&&Crosshairimage){				// if Iszoomclicked and Crosshairimage exists
				Crosshairimage.SetActive(true);				// set Crosshairimage Active true
			}
			if(_player){									// if player exists
				_player.Ismeleeattack=false;				// set Ismeleeattack of player false
				_player.Checkenemies();						// call Checkenemies fuction of player
			}
		}else if(Objname=="Sound"){							// if the hit object is "Sound"
			// Ismute holds the state before the toggle. The label shows the new state's opposite
			// action, the rollover objects swap between y 0 and y 20, and the Issoundmute pref is
			// saved as 1 when unmuted and 0 when muted.
			if(Pausescreen.Ismute){							// Pausescreen.Ismute eception
				Pausesetup.GetComponent<Pausescreen>().Sound.GetComponent<TextMesh>().text="SOUND  OFF";	// if doing manually
				Pausescreen.Ismute=false;
				if(_player){									// if player exists
					Allaudio=FindObjectsOfType(typeof(AudioSource)) as AudioSource[];//set Allaudio
					for(int i=0;i<Allaudio.Length;i++){			// count - audios
						Allaudio[i].mute=false;					// set mute to audios
					}
				}
				Vector3 poss=Pausesetup.GetComponent<Pausescreen>().Rolloverobj1.transform.position;	// set poss
				poss.y=0;									// set poss.y
				poss.x=0f;									// set poss.x
				Pausesetup.GetComponent<Pausescreen>().Rolloverobj1.transform.position=poss;	// negate the translate
				poss.y=20f;									// set poss.y
				Pausesetup.GetComponent<Pausescreen>().Rolloverobj2.transform.position=poss;	// translate to next position
				PlayerPrefs.SetInt(Upgradepage.Issoundmute,1);	// set Issoundmute SetInt 1

			}else{											// if Pausescreen.Ismute false
				Pausesetup.GetComponent<Pausescreen>().Sound.GetComponent<TextMesh>().text="SOUND  ON";		// if through object
				Pausescreen.Ismute=true;					// set Ismute true
				if(_player){								// if player exists
					Allaudio=FindObjectsOfType(typeof(AudioSource)) as AudioSource[];//set Allaudio
					for(int i=0;i<Allaudio.Length;i++){		// count - audios
						Allaudio[i].mute=true;				// set mute to audios
					}
				}
				Vector3 poss=Pausesetup.GetComponent<Pausescreen>().Rolloverobj2.transform.position;	// set poss
				poss.y=0;									// set poss.y
				poss.x=0f;									// set poss.x
				Pausesetup.GetComponent<Pausescreen>().Rolloverobj2.transform.position=poss;	// negate the translate
				poss.y=20f;									// set poss.y
				Pausesetup.GetComponent<Pausescreen>().Rolloverobj1.transform.position=poss;	// translate to next position
				PlayerPrefs.SetInt(Upgradepage.Issoundmute,0);	// set Issoundmute SetInt 0
			}
		}else if(Objname=="Home"){							// if the hit object is "Home"
			Time.timeScale=1;								// set normal speed
			Loading.Levelname="Menu";						// set the Levelname as Menu :Loading level
			Application.LoadLevelAsync("Loading");			// Load Loading level
		
		}else if(Objname=="Okbtn"){							// if the hit object is "Okbtn"
			Initialtext.SetActive(false);					// set Initialtext active false
			Time.timeScale=1;								// set normal speed

		}
	}

	/// <summary>
	/// Sets both current and initial health to 100, then lets the player refresh the health HUD and
	/// hide the low-health effect.
	/// </summary>
	public void RefillHealth()
	{
        Debug.Log("++++ RefillHealth");
		_player.Health=_player.Initialhealth=100f;		// set the player Health and Initialhealth as 100
		_player.temp=1f;								// set temp 1
		
		_player.Checkhealth(0);							// call the checkhealthfunction of the player
		_player.Hidelowhealth();						// call Hidelowhealth
	}


	void Clickcontroller(string Objectname,GameObject Obj1)
	{
	}

	/// <summary>
	/// Re-reads the item counts from PlayerPrefs, which are the real stock, and refreshes the HUD.
	/// Missing keys read as 0.
	/// </summary>
	public void Checkvalues(){							// CheckValues function
		Totalknifes=PlayerPrefs.GetInt(Upgradepage.Knifesavailable);	// set Totalknifes to key Knifesavailable
		Totalbombs=PlayerPrefs.GetInt(Upgradepage.Bombsavailable);		// set Totalbombs to key Bombsavailable
		Totalmedikits=PlayerPrefs.GetInt(Upgradepage.Medikitavailable);	// set Totalmedikits to key Medikitavailable

		Availableknifes.text=string.Empty+Totalknifes;					// set Availableknifes text Totalknifes
		Availablebombs.text=string.Empty+Totalbombs;					// set Availablebombs text Totalbombs
		Availablemedikit.text=string.Empty+Totalmedikits;				// set Availablemedikit text Totalmedikits
	}

	/// <summary>
	/// Zoom view ignores Fire for 1 s after entering it, so the same touch that zooms does not also
	/// shoot.
	/// </summary>
	public IEnumerator MakeIsfps(){						// MakeIsfps Coroutine
		yield return new WaitForSeconds(1f);
		Isfps=true;										// Set Isfps to true
	}

	void Continuousfire(string Objname)
	{												// Continousfire Function
		if(Objname=="Fire")								// if the hit object is "Fire"
		{	
			// Fire outside zoom view enters it first. Inside zoom view it sends Gunfire to the
			// current weapon.
			if(!_player.Fpssetup.activeSelf)					// if Fpssetup is not active
			{
				if(Isreloading==false){					// if Isreloading is false
					_player.Dockmove();					// Call Dockmove function
					Isfps=false;						// Set Isfps false
					StartCoroutine(MakeIsfps());		// call MakeIsfps function
				}
			}else if(_player.Fpssetup.activeSelf)				// if Fpssetup is active
			{
				if(Isfps){								// if Isfps is true
					Isgunfire=true;						// set Isgunfire true
					if(Weaponmanager.Mee)				// if Weaponmanager is instance
					{
						Weaponmanager.Mee.Weapons[Weaponmanager.Changedweaponnumber].gameObject.SendMessageUpwards("Gunfire",SendMessageOptions.DontRequireReceiver);
					}
					// A shot fired while not under attack and without a silencer is reported to
					// the silent-mission check.
					if(MoveAI.Isattacking==false&&Issilentfire==false&&Leveltarget.Mee)// if Isattacking not true and Issilentfire not true
					{
						Leveltarget.Mee.Checkforsilenmission();	// Call Checkforsilenmission
					}
				}
			}
		}
	}

	/// <summary>
	/// Pushing the control group to z -200 and culling to the UInew layer hides the buttons and
	/// enemy markers. Enablecontrols restores z -100 and the Enemyui layer.
	/// </summary>
	public void Disablecontrols(){
		UIcontrolsgrp.transform.position=new Vector3(0,0,-200);
		Cam.GetComponent<Camera>().cullingMask= 1 << LayerMask.NameToLayer("UInew");			// set UIcontrol camera
		if(Crosshairimage&&Crosshairimage.activeSelf)
			Crosshairimage.SetActive(false);
	}

	public void Enablecontrols(){
		UIcontrolsgrp.transform.position=new Vector3(0,0,-100);
		if(Meleesetup.activeSelf)							// Set Meleesetup Active False
			Meleesetup.SetActive(false);
		Cam.GetComponent<Camera>().cullingMask= 1 << LayerMask.NameToLayer("UInew") | 1 << LayerMask.NameToLayer("Enemyui");			// set UIcontrol camera
	}

	public void Enablemelee(){								// Enablemelee Function 
		Meleesetup.transform.position=new Vector3(0,0,0);	// set Meleesetup position to (0,0,0)
		Meleesetup.SetActive(true);							// set Meleesetup Active true
	}

	/// <summary>
	/// Checkstatus decides success. On failure, Meleetypeattack 0 still runs the player's melee
	/// coroutine, with Meleefail set.
	/// </summary>
	public void Meleenow(){									// Meleenow function
		Rotateparent.GetComponent<Meleeclick>().Checkstatus();
		if(Rotateparent.GetComponent<Meleeclick>().Ismeleenow){							// if Meleenow true
			Meleefail=false;										// set Meleefail false

			Meleesetup.transform.position=new Vector3(10,0,0);			// set Meleesetup position to (10,0,0)
			Alphascreen.SetActive(true);							// set Alphascreen Active true
			Meleetypeattack=InitialMeleetypeattack;				// set Meleetypeattack to Initialmeleetypeattack

			StartCoroutine(_player.Enablemelee());				// call Enablemelee Coroutine of the player

			if(Level2help.Mee&&Level2help.Mee.Helpcount==5)
				Level2help.Mee.Checkhelp(6);

		}else{													// if Melleenow is false
			Meleesetup.SetActive(false);						// set Meleesetup Active false
			Alphascreen.SetActive(true);						// set Alphascreen active true
			Meleefail=true;										// set Meleefail true
			Meleetypeattack=0;									// Set Meleetypeattack 0

			StartCoroutine(_player.Enablemelee());					// call Enablemelee Coroutine of the player
		}
	}

	/// <summary>
	/// The zoom message is sent after a short delay so the weapon is ready. Reloading is cleared,
	/// and swapping is cleared 1 s later.
	/// </summary>
	public IEnumerator Zoomnow(float sec){					// Zoomnow function
		yield return new WaitForSeconds(sec);
		Weaponmanager.Mee.Weapons[Weaponmanager.Changedweaponnumber].gameObject.SendMessageUpwards("Zoom",SendMessageOptions.DontRequireReceiver);	// Call the Zoom message recursively
		Isreloading=false;										// set Isreloading false
		yield return new WaitForSeconds(1f);
		Isswaping=false;										// set Isswaping false
	}

	/// <summary>
	/// Stores the results for the result scene, then loads it after 2 s.
	/// </summary>
	public void Showlevelfail(){							// Showlevelfail function
		Checklevelstatus.Noofkilled=Leveltarget.Mee.Enemieskilled;// set Noofkilled of checkstatus from current Noofkilled of Leveltarget
		Checklevelstatus.remainingDuration=Mathf.CeilToInt(Leveltarget.Mee.targetseconds);	// set timeleft of checkstatus from the targetseconds of Leveltarget
		Checklevelstatus.Showgroup="Levelfail";					// set Showgroup of checkstatus "Leveefail"
		Disablecontrols();										// call Disablecontrols()				 function to disable controls
		Invoke("Goto",2);										// call Goto fucntion after 2 seconds
	}

	public void Showlevelcompleted(){						// Showlevelcompleted function
		Checklevelstatus.Noofkilled=Leveltarget.Mee.Enemieskilled;// set Noofkilled of checkstatus from current Noofkilled of Leveltarget
		Checklevelstatus.remainingDuration=Mathf.CeilToInt(Leveltarget.Mee.targetseconds);	// set timeleft of checkstatus from the targetseconds of Leveltarget
		Checklevelstatus.Showgroup="Levelcomplete";				// set Showgroup of checkstatus "Levelcompleted"
		// Outside the help levels, completion waits 2 s here, then 2 s more in Completetext,
		// before the result scene loads.
		Invoke("Completetext",2);								// call Completetext fucntion after 2 seconds
		Disablecontrols();										// call Disablecontrols()				 function to disable controls
	}

	void Completetext(){									// Completetext function	
		if(Level1help.Mee){										// if Level1help is Instance
			
		}else if(Level2help.Mee){								// if Level2help is Instance
		}else{
			Invoke("Goto",2);									// call Goto function after 2 seconds
		}
	}

	public void Checkkilledenemies(){						// Checkkilledenemies function
		Totalenemies.text=string.Empty+Leveltarget.Mee.Noofenemiestokill;	// set Totalenemies text from Noofenemiestokill of Leveltarget
		Noofenemieskilled.text="/ "+Leveltarget.Mee.Enemieskilled;	// set Noofenemieskilled text from ENemieskilled of Leveltarget
	}

	void Goto(){											// Goto function
		// Cancels every pending Invoke on this component, including the medikit pulse and Heliout,
		// before the scene change.
		CancelInvoke();										// cancel all invokes
		Application.LoadLevelAsync("Levelcomplete");		// load Levelcompletescene
	}
	void Ischeckedfunc()									// Ischecked function
	{
		Ischecked=false;									// set Ischecked false
	}

	/// <summary>
	/// The headshot tweens first reset position, scale and alpha with 0.01 s steps, then animate.
	/// Each headshot adds 100 to Extrabonus and increments the persistent headshot total.
	/// </summary>
	public void Showheadshottext(){							// Showheadshottext function
		Headshottextobj.GetComponent<TextMesh>().text="Headshot";	// set the Headshottext Textcomponent to "Headshot"
		iTween.FadeTo(Headshottextobj,iTween.Hash("a",1,"time",0.01));
		iTween.MoveTo(Headshottextobj,iTween.Hash("y",-1.7,"time",0.01));
		iTween.ScaleTo(Headshottextobj,iTween.Hash("x",0,"time",0.01));
		iTween.ScaleTo(Headshottextobj,iTween.Hash("x",0.1,"time",0.5));
		iTween.MoveTo(Headshottextobj,iTween.Hash("y",1.2,"time",0.3));
		iTween.ScaleTo(Headshottextobj,iTween.Hash("x",0,"time",0.2,"delay",1));
		iTween.MoveTo(Headshottextobj,iTween.Hash("y",-1.7,"time",0.01,"delay",1.1));
		iTween.FadeTo(Headshottextobj,iTween.Hash("a",0,"time",0.2,"delay",0.8));
		
		iTween.FadeTo(Headshotimage,iTween.Hash("a",1,"time",0.01,"easetype","Linear"));
		iTween.ScaleTo(Headshotimage,iTween.Hash("x",0.7,"time",0.01,"easetype","Linear"));
		iTween.MoveTo(Headshotimage,iTween.Hash("y",2.5,"time",0.01));
		iTween.ScaleTo(Headshotimage,iTween.Hash("x",0,"time",0.3,"delay",0.6));
		iTween.MoveTo(Headshotimage,iTween.Hash("y",5.25,"time",0.25,"delay",0.6));

		Checklevelstatus.Noofheadshots++;					// set Noofheadshots in Checkstatus
		Extrabonus+=100;									// set Extrabonus adding with 100

		int mcurrentshots=PlayerPrefs.GetInt(Upgradepage.Totalheadshots);
		mcurrentshots++;
		PlayerPrefs.SetInt(Upgradepage.Totalheadshots,mcurrentshots);				

 	}

	/// <summary>
	/// Repeats itself every 0.8 s until Stopmedikitanim cancels it.
	/// </summary>
	public void Scalemedikitmax(){
		iTween.ScaleTo(Medikitset,iTween.Hash("x",1,"y",1,"time",0.35,"easetype","easeoutbounce"));
		iTween.ScaleTo(Medikitset,iTween.Hash("x",0.8,"y",0.8,"time",0.35,"delay",0.4,"easetype","easeOutBack"));
		Invoke("Scalemedikitmax",0.8f);
	}

	void Stopmedikitanim(){
		iTween.ScaleTo(Medikitset,iTween.Hash("x",0.8,"y",0.8,"time",0.01,"easetype","easeoutbounce"));
		CancelInvoke("Scalemedikitmax");
	}

	void Initialreloadsound(){
		if(!Pausescreen.Ismute){							// if Pausescreen mute is false
			this.GetComponent<AudioSource>().clip=Initialreload;// set the audioclip to the AudioSource
			this.GetComponent<AudioSource>().Play();		// Play audio
		}
	}

	public void Showfinalsound(){							// Showfinalsound function
		if(!Pausescreen.Ismute){							// if Pausescreen mute is false
			// Volume is forced to 1 because the level-end fade from Mutesound may have left it at
			// 0.
			iTween.AudioTo(this.gameObject,iTween.Hash("volume",1,"time",0.0));	// set volume 1
			this.GetComponent<AudioSource>().clip=Completesound;// set the audioclip to the AudioSource
			this.GetComponent<AudioSource>().Play();		// Play audio
		}
	}

	public void Normalsound(){								// Normalsound function
		if(Bgsoundobj.GetComponent<AudioSource>()){
			Bgsoundobj.GetComponent<AudioSource>().clip=Playareanormalsound;// set the audioclip to the AudioSource
			Bgsoundobj.GetComponent<AudioSource>().Play();	// Play audio
			Bgsoundobj.GetComponent<AudioSource>().loop=true;// set loop true
		}
	}
	
	public void Fastracksound(){								// Fastracksound function
		if(Bgsoundobj.GetComponent<AudioSource>()){
			Bgsoundobj.GetComponent<AudioSource>().clip=Playareafasttracksound;// set the audioclip to the AudioSource
			Bgsoundobj.GetComponent<AudioSource>().Play();	// Play audio
			Bgsoundobj.GetComponent<AudioSource>().loop=true;// set loop true
			if(Showlevelref)
				iTween.AudioTo(Showlevelref.gameObject,iTween.Hash("volume",1,"time",1));	// setTweens volume 1
		}
	}

	/// <summary>
	/// Fades all level audio to 0 over 1 s. Resumesound restores this object, the background and
	/// the player sounds, but not the helipad or Showlevels audio.
	/// </summary>
	public void Mutesound(){
		iTween.AudioTo(Mee.gameObject,iTween.Hash("volume",0,"time",1));	// setTweens volume 0
		iTween.AudioTo(Mee.Bgsoundobj,iTween.Hash("volume",0,"time",1));	// setTweens volume 0
		if(Showlevelref)
			iTween.AudioTo(Showlevelref.gameObject,iTween.Hash("volume",0,"time",1));	// setTweens volume 0
		if(Helipadobj)
		iTween.AudioTo(Helipadobj.gameObject,iTween.Hash("volume",0,"time",1));	// setTweens volume 0

	}
	public void Resumesound(){
		iTween.AudioTo(Mee.gameObject,iTween.Hash("volume",1,"time",1));	// setTweens volume 1
		iTween.AudioTo(Mee.Bgsoundobj,iTween.Hash("volume",1,"time",1));	// setTweens volume 1
		iTween.AudioTo(_player.Playersoundsobj,iTween.Hash("volume",1,"time",0.01));	// setTweens volume 1
	}

	public void Helipadinside(){							// Helipadinside function
		if(Helipadobj&&Helipadobj.activeSelf&&Helipadobj.GetComponent<AudioSource>()&&!Pausescreen.Ismute){	// if Helipadobj & AudioSource exists
			Helipadobj.GetComponent<AudioSource>().clip=Heliinside;// set the audioclip to the AudioSource
			Helipadobj.GetComponent<AudioSource>().Play();	// Play audio
			// Stepping back inside cancels a pending Heliout, so the outside clip cannot override
			// the inside one.
			CancelInvoke("Heliout");						// cancel the invoke "Heliout"
		}
	}
	/// <summary>
	/// Zooming out switches the helicopter audio to the outside clip after 1 s.
	/// </summary>
	public void Helipadoutside(){							// Helipadoutside function
		if(Helipadobj&&Helipadobj.GetComponent<AudioSource>()){	// if Helipadobj & AudioSource exists
			Invoke("Heliout",1f);							// call Heliout after 1 second
		}
	}

	void Heliout(){											// Heliout Function
		if(Helipadobj&&Helipadobj.activeSelf&&!Pausescreen.Ismute){	// if Helipadobj is active and Pause Mute is false
			Helipadobj.GetComponent<AudioSource>().clip=Helioutside;// set the audioclip to the AudioSource
			Helipadobj.GetComponent<AudioSource>().Play();	// Play audio
		}
	}
	/// <summary>
	/// Opens the quit prompt. It slides down and fades in over about 0.15 s. Makeidle then sets
	/// timeScale to 0 at 0.2 s, once the tweens have finished on scaled time.
	/// </summary>
	void Quitup(){											// Quitup Function
		
		Isquitshowing=true;								// Set Isquitshowing true
		Disablecontrols();									// Call Disablecontrol Function
		iTween.MoveTo(Quitset,iTween.Hash("y",0,"time",0.1,"delay",0));	// move to y=0 in 0.1 sec
		
		iTween.FadeTo(Quitbg,iTween.Hash("a",1,"time",0.1,"delay",0,"easetype","Linear"));	// Fade to a =1 in 0.1 sec
		iTween.FadeTo(Quitpopupbg,iTween.Hash("a",1,"time",0.1,"delay",0,"easetype","Linear"));// Fade to a =1 in 0.1 sec
		iTween.FadeTo(Quityes,iTween.Hash("a",1,"time",0.1,"delay",0.05,"easetype","Linear"));// Fade to a =1 in 0.1 sec
		iTween.FadeTo(Quitno,iTween.Hash("a",1,"time",0.1,"delay",0.05,"easetype","Linear"));// Fade to a =1 in 0.1 sec
		
		Invoke("Makeidle",0.2f);								// call Makeidle
		
	}
	
	void Quitdown(){										// Quitdown Function
		// The pending freeze is cancelled first. Without this, closing within 0.2 s of opening
		// would still freeze the game afterwards.
		CancelInvoke("Makeidle");							// Cancel the Invoke Function
		// Time scale must return to 1 before the hide tweens start. Otherwise they would never
		// advance while the game is frozen.
		Time.timeScale=1f;									// Set Timescale as 1
		Enablecontrols();									// Call Enablecontrols Function
		
		Isquitshowing=false;							// Set Isquitshowing false
		// The slide-out delay of 0.35 s lets the fades (0.15 to 0.45 s) play mostly in view before
		// the panel moves to y 50.
		iTween.MoveTo(Quitset,iTween.Hash("y",50,"time",0.15,"delay",0.35));	// move to y=50 in 0.15 sec
		
		iTween.FadeTo(Quitbg,iTween.Hash("a",0,"time",0.15,"delay",0.15,"easetype","Linear"));	// Fade to a =0 in 0.15 sec
		iTween.FadeTo(Quitpopupbg,iTween.Hash("a",0,"time",0.15,"delay",0.2,"easetype","Linear"));// Fade to a =0 in 0.15 sec
		iTween.FadeTo(Quityes,iTween.Hash("a",0,"time",0.15,"delay",0.3,"easetype","Linear"));// Fade to a =0 in 0.15 sec
		iTween.FadeTo(Quitno,iTween.Hash("a",0,"time",0.15,"delay",0.3,"easetype","Linear"));// Fade to a =0 in 0.15 sec
		
		if(Iszoomclicked&&Crosshairimage){				// if Iszoomclicked and Crosshairimage exists
            Crosshairimage.SetActive(true);				// set Crosshairimage Active true
		}
		if(_player){									// if player exists
			_player.Ismeleeattack=false;				// set Ismeleeattack of player false
			_player.Checkenemies();						// call Checkenemies fuction of player
		}
	}
	
	void Makeidle(){										// Makeidle function
		Time.timeScale=0f;									// set Timescale 0
	}

	/// <summary>
	/// Converts a world point to viewport x,y with z normalised to -1..1. The value only carries
	/// over between cameras with different clip planes when it goes back through
	/// NormalizedViewportToWorldPoint on the target camera.
	/// </summary>
	public Vector3 WorldToNormalizedViewportPoint (Camera camera, Vector3 point) {
		point = camera.WorldToViewportPoint (point);

		if (camera.orthographic) {
			// Orthographic branch maps depth linearly into -1..1. Example: near 0, far 100 turns
			// depth 50 into 0.
			point.z = 2 * (point.z - camera.nearClipPlane) / (camera.farClipPlane - camera.nearClipPlane) - 1;
		} else {
			// Perspective branch maps view depth into the -1..1 clip range. Example: near 1, far
			// 101 gives depth 1 → -1 and depth 101 → 1. At depth 0 the 1/point.z term divides by
			// zero, so a point on the camera plane yields an infinite z.
			point.z = (camera.farClipPlane + camera.nearClipPlane) / (camera.farClipPlane - camera.nearClipPlane) + 1 / point.z * -2 * camera.farClipPlane * camera.nearClipPlane / (camera.farClipPlane - camera.nearClipPlane);
		}

		return point;
	}
	
	/// <summary>
	/// Inverse of WorldToNormalizedViewportPoint. It rebuilds view depth from a -1..1 z for this
	/// camera, then returns the world point.
	/// </summary>
	public Vector3 NormalizedViewportToWorldPoint (Camera camera, Vector3 point) {
		
		if (camera.orthographic) {
			// Inverse of the orthographic mapping. Example: near 0, far 100 turns 0 back into
			// depth 50.
			point.z = (point.z + 1) * (camera.farClipPlane - camera.nearClipPlane) * 0.5f + camera.nearClipPlane;
		} else {
			// Inverse of the perspective mapping above. Example: near 1, far 101 turns -1 back
			// into depth 1. A z equal to (far+near)/(far-near) makes the divisor zero.
			point.z = -2 * camera.farClipPlane * camera.nearClipPlane / (camera.farClipPlane - camera.nearClipPlane) / (point.z - (camera.farClipPlane + camera.nearClipPlane) / (camera.farClipPlane - camera.nearClipPlane));
		}
		
		return camera.ViewportToWorldPoint (point);
	}

	/// <summary>
	/// Once the alert has been closed, it cannot be shown or hidden again through this call until
	/// Awake resets the flag.
	/// </summary>
	public void ShowHealthAlert(bool status)
	{
		if (HealthAlertShowed)
		{
			return;
		}
		
		HealthAlertPop.SetActive(status);
	}
	
	/// <summary>
	/// A failed refill plays the player's death animation. Either way, the alert will not return
	/// this level.
	/// </summary>
	public void CloseHealthAlert(bool isFillSuccess)
	{
		HealthAlertPop.SetActive(false);
		if (!isFillSuccess)
		{
			Player.Mee.Dieanim();
		}
		
		HealthAlertShowed = true;
	}
}
