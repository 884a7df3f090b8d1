// The cover-shooter controls scene ("Covershooter"): what ShootControls, AnimControlScript, ControllerScript,
// CamRestrictions and RUpgrade look up by name, the GUITexture buttons, the character's animator states,
// the cover points of each wave with their camera limits, the main camera, and two targets on the ground in front of
// the first cover point, one where the aim turned to the left limit looks, one at the right limit.
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildCover(string name)
	{
		// The camera rig first: AnimControlScript.Start reads ControllerScript.obj, set in ControllerScript.Start.
		GameObject rig = Add("CamController", typeof(ControllerScript));
		Children(rig, "finalcampoint", "initcampoint");
		GameObject eye = Plain("Main Camera", rig.transform);
		eye.tag = "MainCamera";
		eye.transform.localPosition = Vector3.zero;
		rig.transform.FindChild("finalcampoint").localPosition = new Vector3(0.3f, 0.2f, 1.5f);
		Camera cam = eye.AddComponent<Camera>();
		cam.fieldOfView = 60;
		rig.GetComponent<ControllerScript>().cam = cam;

		GameObject player = Add("player");
		GameObject solder = Add("Solder", typeof(Animator), typeof(CoverAnimator), typeof(AnimControlScript));
		solder.transform.parent = player.transform;
		GameObject gun = Plain("Gun", solder.transform);
		Children(gun, "gun_direction", "bulletReleasePoint");
		GameObject gun2 = Plain("Gun2", solder.transform);

		// Cover points per wave; each point has a camera point with its limits (yaw left/right, aim height bottom/top).
		AnimControlScript anim = solder.GetComponent<AnimControlScript>();
		int points = 0;
		foreach (int wave in new[] { 3, 2 })
		{
			anim.waves.Add(wave);
			points += wave;
		}
		for (int i = 0; i < points; i++)
		{
			GameObject spot = Plain("CharLoc" + (i + 1), null);
			spot.transform.position = new Vector3(-4 + 4 * i, -3, 5);
			anim.CharLocs.Add(spot);
			roots.Add(spot);
			GameObject view = Plain("CamLoc" + (i + 1), null);
			view.transform.position = spot.transform.position + new Vector3(0, 1.5f, -5);
			CamRestrictions limits = view.AddComponent<CamRestrictions>();
			limits.leftlimit = 330 - 5 * i;
			limits.rightlimit = 30 + 5 * i;
			limits.bottomlimit = -2;
			limits.toplimit = 1 + i;
			anim.CamLocs.Add(view);
			roots.Add(view);
		}
		player.transform.position = anim.CharLocs[0].transform.position;
		rig.transform.position = anim.CamLocs[0].transform.position;

		GameObject controls = Add("ShootControls", typeof(ShootControls));
		controls.GetComponent<ShootControls>().runningcam = cam;
		GameObject upgrade = Add("RUpgrade", typeof(RUpgrade));
		upgrade.GetComponent<RUpgrade>().gun1 = gun;
		upgrade.GetComponent<RUpgrade>().gun2 = gun2;

		// The only colliders of the scene: the ground the characters stand on, and the targets (Shott hits what the
		// centre of the view looks at).
		GameObject ground = Plain("Ground", null);
		GameObject left = Plain("Targetleft", null);
		GameObject right = Plain("Targetright", null);
		roots.AddRange(new[] { ground, left, right });
		Fill();
		foreach (GameObject root in roots)
			foreach (BoxCollider box in root.GetComponentsInChildren<BoxCollider>(true))
				box.enabled = false;
		Solid(ground, new Vector3(0, -3.5f, 20), new Vector3(60, 1, 60));
		Solid(left, new Vector3(-9.5f, -1.5f, 10.5f), new Vector3(3, 3, 1));
		Solid(right, new Vector3(1.5f, -1.5f, 10.5f), new Vector3(3, 3, 1));
	}

	static void Solid(GameObject go, Vector3 position, Vector3 size)
	{
		go.transform.position = position;
		go.GetComponent<BoxCollider>().size = size;
		go.GetComponent<BoxCollider>().enabled = true;
	}
}

// The character's animator controller: the states AnimControlScript asks for follow its parameters
// (cover idle, stand to the fire idle, fire, run), and the fire and stand clips report their progress.
public class CoverAnimator : MonoBehaviour
{
	const float FireClip = 0.5f;
	Animator anim;
	float fired;

	void Awake()
	{
		anim = GetComponent<Animator>();
		anim.Play("CoverIdle[R-Cover]");
	}

	void Update()
	{
		fired = anim.GetBool("FireOnce") ? fired + Time.deltaTime : 0;
		anim.SetFloat("FireComplete", fired / FireClip);
		anim.SetFloat("StandComplete", anim.GetBool("StandToAim") ? 1 : 0);
		if (anim.GetBool("StartRun"))
			anim.Play("Run");
		else if (!anim.GetBool("StandToAim"))
			anim.Play("CoverIdle[R-Cover]");
		else
			anim.Play(anim.GetBool("FireOnce") ? "Fire[R-Cover]" : "FireIdle[R-Cover]");
	}
}
