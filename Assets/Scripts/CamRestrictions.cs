using UnityEngine;

/// <summary>
/// Camera limits for one cover point. Top and bottom are world Y for the aim target; left and right
/// are yaw angles in degrees.
/// </summary>
public class CamRestrictions : MonoBehaviour {

	public float leftlimit,rightlimit,toplimit,bottomlimit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
