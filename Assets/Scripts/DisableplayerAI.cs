using UnityEngine;

public class DisableplayerAI : MonoBehaviour {
	public bool Isdestroyed;				// set once the AI is dead

	// A named AI (a target of the mission) shows its name over it.
	public void Assignitsname(){
		if(GetComponent<TextMesh>())
			GetComponent<TextMesh>().text=transform.name;
	}
}
