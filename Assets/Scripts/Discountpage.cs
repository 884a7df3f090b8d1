/*
 * Slides the discount popup to y 0 to open and to y 30 to close, clearing the level selection's
 * open flag on close.
 */
using UnityEngine;

public class Discountpage : MonoBehaviour {

	public static Discountpage Instance;

	void Awake(){
		Instance = this;
	}

	void Update () {
	
	}

	public void Discountopen(){
		iTween.MoveTo (this.gameObject, iTween.Hash("y",0,"time",0.05,"delay",1.25));
	}

	public void Discountclose(){
		iTween.MoveTo (this.gameObject, iTween.Hash("y",30,"time",0.15,"delay",0.5));
		if (Levelselection.Mee) {
			Levelselection.Mee.Isdiscountopen = false;
		}
	}
}
