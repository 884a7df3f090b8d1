using UnityEngine;

public class Camrotate : MonoBehaviour {
	public static float Diff;				// 10 from the first move of a drag until the finger is lifted
	public float Yawlimit=40f;				// how far the aim turns left or right of the way the player faces
	public float Pitchlimit=15f;			// and up or down
	float Yaw,Pitch;

	void LateUpdate () {
		// The camera looks the way the player faces, turned by the aim, once the follow has taken over; in cover the
		// aim is let go.
		if(!Camfollow.Mee.enabled)
			return;
		if(!Player.Mee.Fpssetup.activeSelf)
			Yaw=Pitch=0;
		if(Input.touchCount==0||Input.GetTouch(0).phase==TouchPhase.Began)
			Diff=0;
		// A drag that did not start on a button; up from cover it turns the aim the way the finger goes, a pixel for a
		// pixel of the view (finer in the scope).
		else if(Input.GetTouch(0).phase==TouchPhase.Moved&&!UIcontrol.Mee.Isclicked&&Time.timeScale!=0){
			Diff=10;
			if(Player.Mee.Fpssetup.activeSelf){
				float Degrees=GetComponent<Camera>().fieldOfView/Screen.height;
				Yaw=Mathf.Clamp(Yaw+Input.GetTouch(0).deltaPosition.x*Degrees,-Yawlimit,Yawlimit);
				Pitch=Mathf.Clamp(Pitch-Input.GetTouch(0).deltaPosition.y*Degrees,-Pitchlimit,Pitchlimit);
			}
		}
		transform.rotation=Player.Mee.transform.rotation*Quaternion.Euler(Pitch,Yaw,0);
	}
}
