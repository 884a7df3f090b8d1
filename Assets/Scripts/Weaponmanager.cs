/*
 * Shows one weapon from Weapons at a time and keeps UIcontrol.Issilentfire in step with the
 * silencer value of the active weapon's Sniper or Weaponscript. OnEnable runs before Start, so
 * Changeweapon applies the static Changedweaponnumber first, and Start then sets the flag again by
 * matching that number to UIcontrol's primary or secondary slot.
 */
using UnityEngine;

public class Weaponmanager : MonoBehaviour {

	public int Weaponnumber;
	public GameObject[] Weapons;
	public Animation Animobject;
	public static Weaponmanager Mee;

	public static int Changedweaponnumber = 1;
	public static int Assaultsilent;
	public static int Snipersilent;

	private void Awake()
	{
		Mee = this;
	}
	private void Start()
	{
		Animobject.CrossFade("Draw",0.5f);
		Checksilencervalue ();
		if(Changedweaponnumber == UIcontrol.Mee.Primaryweapon)
		{
			if(Snipersilent == 1)
			{
				UIcontrol.Issilentfire = true;
			}
			else
			{
				UIcontrol.Issilentfire = false;
			}
		}
		// Checked after the primary match, so if both slots equal Changedweaponnumber, the
		// Assaultsilent value wins.
		if(Changedweaponnumber == UIcontrol.Mee.Secondaryweapon)
		{
			if(Assaultsilent == 1)
			{
				UIcontrol.Issilentfire = true;
			}
			else
			{
				UIcontrol.Issilentfire = false;
			}
		}
	}

	// to activate or deactivate weapons  //
	private void OnEnable()
	{
		Debug.Log ("+++ Weaponmanager.OnEnable()");
		if(GetComponent<AudioSource>() && !Pausescreen.Ismute)
		{
			GetComponent<AudioSource>().Play();
		}
		Changeweapon(Changedweaponnumber);
	}
	public void Changeweapon(int Number)
	{
		Animobject.CrossFade("Draw",0.5f);
		// Starts at index 1, so Weapons[0] is never toggled; a Number of 0 or past the end turns
		// every other weapon off.
		for(int i=1;i<Weapons.Length;i++)
		{
			if(i == Number)
			{
				Weapons[i].SetActive(true);
			}
			else
			{
				Weapons[i].SetActive(false);
			}
		}
		Checksilencervalue ();
	}

	// To check that silence is present or not
	private void Checksilencervalue()
	{
		for(int i=1; i<Weapons.Length;i++)
		{
			if(Weapons[i].activeSelf)
			{
				if(Weapons[i].GetComponent<Sniper>())
				{
					// Read from a static on Sniper, so all snipers share one value; the last
					// active weapon in the loop decides Issilentfire.
					Snipersilent =  int.Parse(Sniper.Silencevalue.ToString());
					if(Snipersilent == 1)
					{
						UIcontrol.Issilentfire = true;
					}
					else
					{
						UIcontrol.Issilentfire = false;
					}
				}
				if(Weapons[i].GetComponent<Weaponscript>())
				{
					Assaultsilent = int.Parse(Weaponscript.Silencevalue.ToString());
					if(Assaultsilent == 1)
					{
						UIcontrol.Issilentfire = true;
					}
					else
					{
						UIcontrol.Issilentfire = false;
					}
				}
			}
		}
	}

}
