/*
 * Cross-fades Playanim's Animator through Clipname in order, waiting Delay[i] before the next clip
 * and wrapping to the first. A Delay entry of 0 or less stops the cycle.
 */
using UnityEngine;

public class Introanim : MonoBehaviour
{
		public GameObject Playanim;
		public AnimationClip[] Clipname;
		public float[] Delay;
		private int i;
		// Use this for initialization
		void Start ()
		{
				if (Playanim && Clipname.Length > 0) {
						Playnow ();
				}
		}

		void Playnow ()
		{
		print("Clipname"+Clipname[i].name);
				Playanim.GetComponent<Animator> ().CrossFade (Clipname [i].name, 0.05f);
				if (Delay [i] > 0) {
						Invoke ("Playnow", Delay [i]);
						if (i < Clipname.Length - 1) {
								i++;
						} else {
								i=0;
						}
				}
	
		}
}
