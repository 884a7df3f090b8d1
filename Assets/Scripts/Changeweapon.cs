using UnityEngine;
using System.Collections;

public class Changeweapon : MonoBehaviour {
	public static Changeweapon Mee;

	void Awake () {
		Mee=this;
	}

	// Takes out weapon Number after the delay; the other one (Othernumber) is put away by Weaponmanager.
	public IEnumerator Changeweaponnow(int Number,int Othernumber,float delay){
		yield return new WaitForSeconds(delay);
		Weaponmanager.Mee.Changeweapon(Number);
	}
}
