using UnityEngine;

public class Camrotate : MonoBehaviour {
	public static float Diff;				// 10 while the camera is still turning
	public float Speed=8f;

	void LateUpdate () {
		// The camera turns to the way the player faces once the follow has taken over.
		if(!Camfollow.Mee.enabled)
			return;
		Quaternion Rot=Player.Mee.transform.rotation;
		if(Quaternion.Angle(transform.rotation,Rot)>1f){
			transform.rotation=Quaternion.Slerp(transform.rotation,Rot,Speed*Time.deltaTime);
			Diff=10;
		}else{
			transform.rotation=Rot;
			Diff=0;
		}
	}
}
