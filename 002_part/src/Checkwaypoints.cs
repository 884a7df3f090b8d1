using UnityEngine;

public class Checkwaypoints : MonoBehaviour {
	public static Checkwaypoints Mee;
	public int Playercount;					// 0: the player works his way forward (+z), 1: back (-z)
	public float Rangetoactive=15f;			// cover points and spawn points this near the player are used

	void Awake () {
		Mee=this;
	}

	void Update () {
		// Only the cover points (children) within range of the player can be tapped.
		foreach(Transform child in transform){
			child.gameObject.SetActive(Vector3.Distance(child.position,Player.Mee.transform.position)<Rangetoactive);
		}
	}
}
