using UnityEngine;

public class Camfollow : MonoBehaviour {
	public static Camfollow Mee;
	public float Diff;						// 10 while the camera is still catching up
	public Vector3 Offset=new Vector3(0,1.5f,0);
	public float Speed=12f;

	void Awake () {
		Mee=this;
	}

	void LateUpdate () {
		Vector3 Pos=Player.Mee.transform.position+Offset;
		if(Vector3.Distance(transform.position,Pos)>0.05f){
			transform.position=Vector3.MoveTowards(transform.position,Pos,Speed*Time.deltaTime);
			Diff=10;
		}else{
			transform.position=Pos;
			Diff=0;
		}
	}

	// Puts the camera on the player at once (the end of the opening path hands over here).
	public void Setposnow(){
		transform.position=Player.Mee.transform.position+Offset;
		transform.rotation=Player.Mee.transform.rotation;
		Diff=0;
		Player.Mee.Checkenemies();
	}
}
