using UnityEngine;

public class Helienemy : MonoBehaviour {
	public GameObject Enemypos;				// seat on the helicopter
	public GameObject Helicopterobject;		// the helicopter carrying the enemy
}
