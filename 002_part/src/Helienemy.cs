using UnityEngine;

public class Helienemy : MonoBehaviour {
	public GameObject Enemypos;				// seat on the helicopter
	public GameObject Helicopterobject;		// the helicopter carrying the enemy

	void LateUpdate () {
		// The enemy rides on its seat while the helicopter flies.
		if(Enemypos&&Helicopterobject&&Helicopterobject.activeInHierarchy){
			transform.position=Enemypos.transform.position;
		}
	}
}
