using UnityEngine;

public class Checktargetposition : MonoBehaviour {
	public GameObject Targetobj;			// the enemy this icon marks
	public Vector3 Targetpos;

	void Update () {
		Targetpos=Targetobj.transform.position;
	}
}
