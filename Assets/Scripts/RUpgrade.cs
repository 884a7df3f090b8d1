/*
 * Keeps one of two gun objects active and remembers which for getCurrentGun; Start selects gun1,
 * and UpgradeTo ignores any number but 1 or 2.
 */
using UnityEngine;

public class RUpgrade : MonoBehaviour {
	public static RUpgrade obj;
	public GameObject gun1,gun2;
	int current_gun=1;
	void Start () {
		obj = this;
		UpgradeTo(1);
		current_gun = 1;
	}
	public void UpgradeTo(int no){
		if (no == 1) {
			current_gun=1;
			gun1.gameObject.SetActive (true);
			gun2.gameObject.SetActive (false);
		}
		if (no == 2) {
			current_gun=2;
			gun1.gameObject.SetActive (false);
			gun2.gameObject.SetActive (true);
		}
	}
	public int getCurrentGun(){
		return current_gun;
	}
	void Update () {
	
	}
}
