using UnityEngine;

/// <summary>
/// The first scene. Gives a new save its starting values once, starts the lives timer, then opens
/// the tutorial (Helplevel1 through Loading) until Isshown reads "true", else the menu.
/// </summary>
public class Premenu : MonoBehaviour
{
	public static string Isshown = "Isshown";

	void Start ()
	{
		// The SDK and its callback objects are made at the start, so the tutorial's pause can ask for its ad.
		Adunion4Unity.Instance.CloseBanner ();
		Setdefault (Upgradepage.Levelsunlocked, 1);
		// One character per gun, '1' owned: the first sniper and the first assault gun come free.
		Setdefault (Upgradepage.Snippergunsunlocked, "100000");
		Setdefault (Upgradepage.Assaultgunsunlocked, "100000");
		Setdefault (Upgradepage.Snippergunammo, "000000");
		Setdefault (Upgradepage.Snippergunscope, "000000");
		Setdefault (Upgradepage.Snippergunsilent, "000000");
		Setdefault (Upgradepage.Assalutgunammo, "000000");
		Setdefault (Upgradepage.Assalutgunscope, "000000");
		Setdefault (Upgradepage.Assalutgunsilent, "000000");
		Setdefault (Upgradepage.Armorunlocked, "000000");
		Setdefault (Upgradepage.Equipmentunlocked, "000000");
		Setdefault (Upgradepage.Meleeunlocked, "000000");
		Setdefault (Upgradepage.Puchasealllevels, "false");
		Setdefault (Upgradepage.Knifesavailable, 3);
		Setdefault (Upgradepage.Bombsavailable, 3);
		Setdefault (Upgradepage.Medikitavailable, 3);
		CountTimer.Instance.SetDefaults ();
		// The timer's own Start (DontDestroyOnLoad) runs before the next scene replaces this one.
		Invoke ("Loadnext", 0.5f);
	}

	void Setdefault (string key, int value)
	{
		if (!PlayerPrefs.HasKey (key)) {
			PlayerPrefs.SetInt (key, value);
		}
	}

	void Setdefault (string key, string value)
	{
		if (!PlayerPrefs.HasKey (key)) {
			PlayerPrefs.SetString (key, value);
		}
	}

	void Loadnext ()
	{
		if (PlayerPrefs.GetString (Isshown) != "true") {
			Loading.Levelname = "Helplevel1";
			Application.LoadLevel ("Loading");
		} else {
			Application.LoadLevel ("Menu");
		}
	}
}
