using UnityEngine;

public class Checkwaypoints : MonoBehaviour {
	public static Checkwaypoints Mee;
	public int Playercount;					// 0: the player works his way forward (+z), 1: back (-z)
	public float Rangetoactive=15f;			// spawn points this near the player (and 5 more) are used

	void Awake () {
		Mee=this;
	}
}
