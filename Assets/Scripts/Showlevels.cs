using UnityEngine;

public class Showlevels : MonoBehaviour {

	// The level's own ambient sound; UIcontrol fades it with the rest of the level audio.
	void Start () {
		if(GetComponent<AudioSource>()&&!Pausescreen.Ismute){
			GetComponent<AudioSource>().loop=true;
			GetComponent<AudioSource>().Play();
		}
	}
}
