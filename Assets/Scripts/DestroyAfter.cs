using UnityEngine;

public class DestroyAfter : MonoBehaviour {
	public float destroyAfter=2f;

	void OnEnable(){
		// The count starts each time the object shows, so a copy kept hidden waits for its turn.
		Invoke("Destroynow",destroyAfter);
	}
	void OnDisable(){
		CancelInvoke("Destroynow");
	}
	void Destroynow(){
		Destroy(gameObject);
	}
}
