using UnityEngine;

/// <summary>
/// The menu's sounds: button clicks and the two background tracks (0 menu, 1 level selection).
/// Nothing starts while Pausescreen.Ismute is set.
/// </summary>
public class Menusounds : MonoBehaviour
{
	public static Menusounds Mee;
	public AudioSource[] Buttonsounds;
	public AudioSource[] Backgroundsounds;
	public GameObject Levelpopupopen;

	void Awake ()
	{
		Mee = this;
	}

	void Start ()
	{
		Menu2 ();
	}

	public void Playbuttonsound (int index)
	{
		if (!Pausescreen.Ismute) {
			Buttonsounds [index].Play ();
		}
	}

	// Stops the first count background tracks before another one starts.
	public void Stopall (int count)
	{
		for (int i = 0; i < count; i++) {
			Backgroundsounds [i].Stop ();
		}
	}

	public void Levelselectionsound ()
	{
		if (!Pausescreen.Ismute) {
			Backgroundsounds [1].Play ();
		}
	}

	public void Menu2 ()
	{
		if (!Pausescreen.Ismute) {
			Backgroundsounds [0].Play ();
		}
	}
}
