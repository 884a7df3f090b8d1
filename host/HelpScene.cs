// The tutorial scenes Helplevel1 and Helplevel2: a mission scene (BuildMission) with Level1help or Level2help,
// their hints filled generically, and by name the HUD buttons the steps point at, the cover the move step points
// at, and the Tap button that leads on (hidden until the last step).
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildHelp(string name)
	{
		BuildMission(name);
		UIcontrol ui = Named("UIsetup").GetComponent<UIcontrol>();
		if (name == "Helplevel1")
		{
			Level1help help = Add("Level1help", typeof(Level1help)).GetComponent<Level1help>();
			help.Zoom = ui.Zoombtn;
			help.Pausebtn = ui.Pausebuttonobj;
			help.Tap = Hud("Tap", help.transform, 4.125f, 2.125f);
			Fill(help);
			// The glow is only drawn over the zoom button; taps go to the button.
			help.Glow1.GetComponent<Collider>().enabled = false;
			Say(help.Targettext, "Kill the enemies to complete the mission.");
			Say(help.Timetext, "Finish before the time runs out.");
			Say(help.Zoomtext, "Tap Zoom to look through the scope.");
			Say(help.Aimtext, "Drag to aim at the enemy.");
			Say(help.Firetext, "Tap Fire to shoot.");
			Say(help.Rewardtext, "Well done! Tap to go on.");
			// The sniper lesson has no melee opponent.
			Opponentspawner().SetActive(false);
		}
		else
		{
			Level2help help = Add("Level2help", typeof(Level2help)).GetComponent<Level2help>();
			help.Dock = ui.Dockbtn;
			help.Swap = ui.Swapbtn;
			help.Fire = ui.Firebtn;
			help.Zoom = ui.Zoombtn;
			help.Medikit = ui.Medikitset;
			help.Knife = ui.Checkknife;
			help.Bomb = ui.Checkbomb;
			help.Bulletset = ui.Bulletsetup;
			help.Pausebtn = ui.Pausebuttonobj;
			help.Canmoveobj = Named("Coverright");
			help.Tap = Hud("Tap", help.transform, 4.125f, 2.125f);
			Fill(help);
			// The glow is only drawn over the knife button; taps go to the button.
			help.Glow1.GetComponent<Collider>().enabled = false;
			Say(help.Healtext, "Tap the medikit to heal.");
			Say(help.Knifetext, "Tap the knife to take it.");
			Say(help.Checkknifetext, "Tap the knife icon over an enemy to throw.");
			Say(help.Movetext, "Tap the cover to run there.");
			Say(help.Meleetext, "Tap Melee when the needle is in the yellow zone.");
			Say(help.Rewardtext, "Training complete! Tap to go on.");
			// The melee opponent waits beside the right cover, out of reach until the player has moved there.
			Opponentspawner().transform.position = new Vector3(5.125f, 0, 7);
		}
	}

	static void Say(GameObject hint, string text)
	{
		hint.GetComponent<TextMesh>().text = text;
	}

	// The spawner of the melee opponent.
	static GameObject Opponentspawner()
	{
		return roots.Select(r => r.GetComponent<Instantiateplayers>()).First(s => s != null && s.Prefabtobeinstantiate.GetComponent<Opponentmelee>() != null).gameObject;
	}
}
