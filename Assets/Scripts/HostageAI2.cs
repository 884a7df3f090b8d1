using UnityEngine;

public class HostageAI2 : MonoBehaviour {
	public bool Activenow=true;				// a hostage: carries no gun and must not be shot
	public GameObject Hostage;				// the hostage held
	public GameObject Hostagepos;			// where the hostage is held
	public float Timetoshoothostage;
}
