// The mission scenes LEVEL1..LEVEL25 (and, through BuildMission, the body of the tutorial scenes): the HUD that
// UIcontrol taps by name, the player with its camera and weapons, cover points, enemy spawners and the enemy
// template, the pause panel, the melee dial, and the van with its trigger zones on the van level.
// Tap targets sit half a grid step off the generic builder's grid (x/y = k*0.25 + 0.125), so no plain object
// ever covers them; the HUD sits at z -150, in front of everything else.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	public const string VanLevel = "LEVEL5";

	static partial void BuildLevel(string name)
	{
		BuildMission(name);
	}

	// The mission scene, filled and fixed up. A caller adding scripts afterwards fills only those with Fill(script):
	// a second Fill() would give Leveltarget a helicopter and bosses again.
	public static void BuildMission(string name)
	{
		// HUD first: its Awake must run before the weapons show their bullets.
		UIcontrol ui = Add("UIsetup", typeof(UIcontrol)).GetComponent<UIcontrol>();
		ui.Firebtn = Hud("Fire", ui.transform, 8.125f, -4.875f);
		ui.Zoombtn = Hud("Zoom", ui.transform, -8.125f, -4.875f);
		ui.Swapbtn = Hud("Swap", ui.transform, 8.125f, -3.875f);
		ui.Dockbtn = Hud("Dock", ui.transform, 6.125f, -4.875f);
		ui.Checkknife = Hud("Checkknifes", ui.transform, 1.125f, -4.875f);
		ui.Checkbomb = Hud("Checkbombs", ui.transform, -1.875f, -4.875f);
		ui.Medikitset = Hud("Medikit", ui.transform, -3.875f, -4.875f);
		ui.Pausebuttonobj = Hud("Pausebutton", ui.transform, -8.125f, 4.875f);
		ui.Initialtext = Hud("Initialtext", ui.transform, 0.125f, -2.125f);
		Plain("Text", ui.Initialtext.transform);
		// Okbtn shows when the opening text pauses the game (Leveltarget.Makeidle).
		Hud("Okbtn", ui.Initialtext.transform, 0.125f, -2.875f).SetActive(false);

		// Pause panel: Pausescreen wakes when Pausebutton shows it.
		ui.Pausesetup = Hud("Pausesetup", ui.transform, 0.125f, 0.125f);
		Pausescreen pause = ui.Pausesetup.AddComponent<Pausescreen>();
		pause.Resume = Hud("Resume", ui.Pausesetup.transform, -2.875f, 1.125f);
		pause.Sound = Hud("Sound", ui.Pausesetup.transform, 0.125f, 1.125f);
		pause.Home = Hud("Home", ui.Pausesetup.transform, 3.125f, 1.125f);
		Fill(pause);

		// Melee dial: the needle (Meleecheck) turns with Rotateparent; a tap on Melee while it overlaps the shown
		// yellow zone is a hit.
		ui.Meleesetup = Plain("Meleesetup", ui.transform);
		ui.Meleesetup.transform.position = new Vector3(0.125f, 0.125f, -100f);
		ui.Rotateparent = Plain("Rotateparent", ui.Meleesetup.transform);
		ui.Rotateparent.transform.localPosition = Vector3.zero;
		Meleeclick dial = ui.Rotateparent.AddComponent<Meleeclick>();
		GameObject needle = Plain("Needle", ui.Rotateparent.transform);
		needle.transform.localPosition = new Vector3(0, 1f, 0);
		needle.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
		needle.GetComponent<BoxCollider2D>().isTrigger = true;
		needle.AddComponent<Meleecheck>();
		dial.Allyellows = Enumerable.Range(1, 4).Select(i => Plain("Yellow" + i, ui.Meleesetup.transform)).ToArray();
		for (int i = 0; i < dial.Allyellows.Length; i++)
		{
			// Zone i spans about 40 degrees, clockwise from the top at 90 + 30 * i degrees.
			float angle = (90f + 30f * i) * Mathf.Deg2Rad;
			dial.Allyellows[i].transform.localPosition = new Vector3(Mathf.Sin(angle), Mathf.Cos(angle), 0);
			dial.Allyellows[i].AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		}
		GameObject melee = Plain("Melee", ui.Meleesetup.transform);
		melee.transform.localPosition = new Vector3(0, -1.75f, -50f);
		ui.Alphascreen = Plain("Alphascreen", ui.transform);
		ui.Alphascreen.AddComponent<Makealpha>();

		// The player: health, aiming view, knife and grenade in hand, the melee camera; AIMOVE runs him between covers.
		Player player = Add("Player", typeof(Player), typeof(AIMOVE)).GetComponent<Player>();
		player.transform.position = new Vector3(0.125f, 0, 0);
		player.Meleecam = Plain("Meleecam", player.transform);
		player.Meleecam.AddComponent<Camera>();
		Fill(player.Meleecam.AddComponent<Melecam>());

		// The camera the player aims with: the opening path (Initialcam), then Camfollow, Camrotate and Movetothis.
		iTweenPath path = Add("Path1", typeof(iTweenPath)).GetComponent<iTweenPath>();
		path.pathName = "Path1";
		path.nodes.AddRange(new[] { new Vector3(10, 8, -20), new Vector3(5, 5, -10), new Vector3(0.125f, 1.5f, -2) });
		GameObject cam = Add("Maincamera", typeof(Initialcam), typeof(Camfollow), typeof(Movetothis), typeof(Camrotate));
		cam.tag = "MainCamera";
		cam.GetComponent<Camera>().orthographic = false;
		cam.GetComponent<BoxCollider>().enabled = false;
		cam.transform.position = new Vector3(10, 8, -20);
		cam.GetComponent<Camfollow>().enabled = false;
		cam.GetComponent<Movetothis>().enabled = false;
		cam.GetComponent<Movetothis>().Cam = cam.GetComponent<Camera>();
		cam.GetComponent<Initialcam>().Targetlookobj = player.gameObject;
		player.Maincam = cam;

		// Weapons: index = weapon number; 1-6 assault guns (Weaponscript), 7-13 sniper guns (Sniper).
		Weaponmanager weapons = Add("Weaponmanager", typeof(Weaponmanager)).GetComponent<Weaponmanager>();
		weapons.Weapons = new GameObject[14];
		weapons.Weapons[0] = Plain("Noweapon", weapons.transform);
		for (int i = 1; i <= 13; i++)
		{
			weapons.Weapons[i] = Plain(i <= 6 ? "Assault" + i : "Sniper" + (i - 6), weapons.transform);
			Fill(i <= 6 ? (MonoBehaviour)weapons.Weapons[i].AddComponent<Weaponscript>() : weapons.Weapons[i].AddComponent<Sniper>());
		}
		Add("Changeweapon", typeof(Changeweapon));

		// Templates, under an inactive holder: Instantiate gives live copies.
		GameObject prefabs = Plain("Prefabs", null);
		prefabs.SetActive(false);
		GameObject enemy = Enemy("Enemy", prefabs.transform);
		GameObject opponent = Enemy("Opponent", prefabs.transform);
		opponent.AddComponent<Opponentmelee>();
		GameObject knife = Plain("Knife", prefabs.transform);
		knife.AddComponent<Disablecollider>();
		GameObject bomb = Plain("Grenade", prefabs.transform);
		bomb.AddComponent<Disablecollider>();
		GameObject blood = Plain("Blood", prefabs.transform);
		blood.AddComponent<DestroyAfter>();

		Enablebombset throws = Add("Enablebombset", typeof(Enablebombset)).GetComponent<Enablebombset>();
		throws.Knifeprefab = knife;
		throws.Bombprefab = bomb;
		throws.Knifecamera = Plain("Knifecamera", throws.transform);
		throws.Knifecamera.AddComponent<Camera>();
		throws.Knifecamera.AddComponent<Knifecam>();
		throws.Knifecamera.SetActive(false);

		// Cover points the player can run to (Movetothis), under Checkwaypoints (the player faces +z). He works his way
		// forward: the left one lies further on, so it is in view from the right one (and both from the start).
		GameObject covers = Add("Checkwaypoints", typeof(Checkwaypoints));
		covers.transform.position = new Vector3(0.125f, 0, 0);
		Cover("Coverright", covers.transform, 4.125f, 6, "CanmoveRight");
		Cover("Coverleft", covers.transform, -3.875f, 14, "CanmoveLeft");

		// The mission: level data, timer, waves of the enemy template from the spawn points.
		Leveltarget target = Add("Leveltarget", typeof(Leveltarget)).GetComponent<Leveltarget>();
		// Move points left and right of the way the player faces, so he has to aim (Checkfornewmovepoint picks among them).
		GameObject movepoints = Plain("Movepoints", target.transform);
		GameObject sight = Plain("Sightpoint1", movepoints.transform);
		sight.transform.position = new Vector3(-3.875f, 0, 20);
		GameObject sight2 = Plain("Sightpoint2", movepoints.transform);
		sight2.transform.position = new Vector3(4.125f, 0, 24);
		enemy.GetComponent<MoveAI>().Movepoint = sight2;
		target.Normalenemies = new[] { enemy };
		target.MoveAIComponentHolders = new MoveAI[1];
		target.Spawnpointscontainer = Plain("Spawnpoints", target.transform);
		Plain("Spawnpoint1", target.Spawnpointscontainer.transform).transform.position = new Vector3(2.125f, 0, 15);
		Plain("Spawnpoint2", target.Spawnpointscontainer.transform).transform.position = new Vector3(-1.875f, 0, 15);
		// What the level data gives when the level is opened without a level chosen.
		target.Timeseconds = 180;
		target.Noofenemiestokill = 2;
		target.Totalenemies = 1;
		target.Enemiesperwave = 1;
		target.Spawninterval = 1;
		target.Bossspawninterval = 100;
		target.AIplayerhealth = 50;

		// Spawners: an enemy that walks to the left move point, and the melee opponent standing just behind the player
		// (out of the way of his view of the covers and the enemies).
		Instantiateplayers spawner = Add("SpawnerA", typeof(Instantiateplayers)).GetComponent<Instantiateplayers>();
		spawner.transform.position = new Vector3(-3.875f, 0, 25);
		spawner.Prefabtobeinstantiate = enemy;
		spawner.Movepoint = sight;
		spawner = Add("SpawnerB", typeof(Instantiateplayers)).GetComponent<Instantiateplayers>();
		spawner.transform.position = new Vector3(2.125f, 0, -1);
		spawner.Prefabtobeinstantiate = opponent;
		spawner.Stayhere = true;

		Add("Level", typeof(Showlevels));
		Add("Buyclick", typeof(Buyclick));
		Add("Storepage", typeof(Storepage));

		if (name == VanLevel)
		{
			// The van drives along +x once Timetostart is over (a second and a half after the opening text), across the
			// player's view; the zone it has reached when a shot stops it decides the level: Vansafe, Vanstay, Vanreached.
			GameObject van = Add("Van", typeof(Vehicle), typeof(Rigidbody));
			van.transform.position = new Vector3(-20.125f, 0, 40);
			van.transform.rotation = Quaternion.Euler(0, 90, 0);
			van.GetComponent<BoxCollider>().size = new Vector3(2, 2, 4);
			van.GetComponent<Rigidbody>().mass = 10000;
			van.GetComponent<Vehicle>().Checkforthis = true;
			van.GetComponent<Vehicle>().Timetostart = 8;
			Zone("Vansafe", new Vector3(-10.125f, 0, 40));
			Zone("Vanstay", new Vector3(4.125f, 0, 40));
			Zone("Vanreached", new Vector3(20.125f, 0, 40));
			Zone("Vanfall", new Vector3(0.125f, 0, 60));
		}

		Fill();

		// By-name fix-ups after the generic fill. The control and dial groups only hold buttons: a press between the
		// buttons is a drag to aim.
		ui.UIcontrolsgrp.GetComponent<BoxCollider>().enabled = false;
		ui.Meleesetup.GetComponent<BoxCollider>().enabled = false;
		ui.Pausesetup.SetActive(false);
		ui.Meleesetup.SetActive(false);
		ui.Alphascreen.SetActive(false);
		player.Fpssetup.SetActive(false);
		player.Knifeobj.SetActive(false);
		player.Bombobj.SetActive(false);
		player.Followbulletsetup.SetActive(false);
		player.Meleecam.SetActive(false);
		player.Meleecam.GetComponent<Melecam>().Bloodparticleprefab = blood;
		player.Meleecam.GetComponent<Melecam>().Bloodparticle = null;
		player.Meleecam.GetComponent<Melecam>().timetoshow = new[] { 0.5f, 0.5f };
		player.Meleecam.GetComponent<Melecam>().Bloodpos = player.Meleecam.GetComponent<Melecam>().Bloodpos.Take(2).ToArray();
		player.Tagetshootai.transform.position = new Vector3(0.125f, 1.2f, 0);
		foreach (BoxCollider part in player.GetComponentsInChildren<BoxCollider>(true))
			part.enabled = false;
		target.Bossenemies = new GameObject[0];
		target.Helicopterenemy = null;
		Buyclick buy = Named("Buyclick").GetComponent<Buyclick>();
		buy.Cam = buy.gameObject;
		buy.Medikit.name = "Medikitset";
		// In a mission the kits are bought as on the menu's kit page (MenuScene).
		Kitbuttons(buy);
		Storepage store = Named("Storepage").GetComponent<Storepage>();
		store.Cam = store.gameObject;
	}

	// A HUD button at its own screen point, in front of the scene.
	static GameObject Hud(string name, Transform parent, float x, float y)
	{
		GameObject go = Plain(name, parent);
		go.transform.position = new Vector3(x, y, -150f);
		go.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.2f);
		return go;
	}

	// An enemy: body and head colliders, the knife and grenade icons over it (tapped through the UI camera), and
	// its gun (PlayerShooting with bulleteffect), hidden until it fires.
	static GameObject Enemy(string name, Transform parent)
	{
		GameObject go = Plain(name, parent);
		go.AddComponent<MoveAI>();
		go.AddComponent<DisableplayerAI>();
		go.GetComponent<BoxCollider>().center = new Vector3(0, 0.8f, 0);
		go.GetComponent<BoxCollider>().size = new Vector3(1, 1.6f, 1);
		GameObject head = Plain("Head", go.transform);
		head.transform.localPosition = new Vector3(0, 1.8f, 0);
		head.GetComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 0.4f);
		foreach (string icon in new[] { "Knifeicon", "Bombicon" })
		{
			GameObject mark = Plain(icon, go.transform);
			mark.tag = icon;
			mark.transform.localPosition = new Vector3(0, 3.125f, -60f);
			mark.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.2f);
			mark.AddComponent<Checktargetposition>().Targetobj = go;
			mark.SetActive(false);
		}
		MoveAI ai = go.GetComponent<MoveAI>();
		ai.Shootsound = new AudioClip();
		ai.Gun = Plain("Gunholder", go.transform);
		ai.Gun.transform.localPosition = new Vector3(0, 1.2f, 0.5f);
		GameObject gun = Plain("Gun", ai.Gun.transform);
		gun.AddComponent<ParticleSystem>();
		gun.AddComponent<LineRenderer>();
		Plain("FaceLight", gun.transform).AddComponent<Light>();
		PlayerShooting shooting = gun.AddComponent<PlayerShooting>();
		shooting.Gunsit = Plain("Gunsit", gun.transform);
		shooting.Gunstand = Plain("Gunstand", gun.transform);
		shooting.Defaultgun = Plain("Defaultgun", gun.transform);
		GameObject fire = Plain("Bulleteffect", gun.transform);
		bulleteffect bullets = fire.AddComponent<bulleteffect>();
		bullets.Bulletobjs = Enumerable.Range(1, 5).Select(i => Plain("Bullet" + i, fire.transform)).ToArray();
		foreach (GameObject b in bullets.Bulletobjs)
		{
			b.AddComponent<Rigidbody>();
			b.GetComponent<BoxCollider>().enabled = false;
			b.SetActive(false);
		}
		bullets.Bulletbouncesouds = new[] { new AudioClip() };
		ai.Gun.SetActive(false);
		return go;
	}

	static void Cover(string name, Transform parent, float x, float z, string tag)
	{
		GameObject go = Plain(name, parent);
		go.transform.position = new Vector3(x, 0.125f, z);
		go.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
		go.tag = tag;
	}

	static void Zone(string name, Vector3 position)
	{
		GameObject go = Add(name);
		go.transform.position = position;
		go.GetComponent<BoxCollider>().size = new Vector3(4, 4, 4);
		go.GetComponent<BoxCollider>().isTrigger = true;
	}
}
