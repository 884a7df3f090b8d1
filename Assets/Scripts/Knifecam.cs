/*
 * Keeps facing Lookobj; once it is gone, resets time scale to 1.
 */
using UnityEngine;

public class Knifecam : MonoBehaviour {
	public GameObject Lookobj;
	void Update(){
		if(Lookobj){
			transform.LookAt(Lookobj.transform);
		}
		else{
			Time.timeScale = 1f;
		}
	}
}
