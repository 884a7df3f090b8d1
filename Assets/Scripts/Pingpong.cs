/*
 * Start begins an endless linear iTween RotateBy of -1 on the axis named by Axis, one cycle every
 * timetofinish seconds. Rotate and Rotate1 swing y between 180 and 0 each second by invoking each
 * other.
 */
#region Using Directives
using UnityEngine;
#endregion
#region Class Pingpong
public class Pingpong : MonoBehaviour 
{
	public string Axis="Z";
	public float timetofinish=1.5f;
	#region Start
	void Start ()
	{
		iTween.RotateBy(gameObject, iTween.Hash(Axis,-1,"time", timetofinish, "looptype", iTween.LoopType.loop,"easetype","Linear"));
	}
	void Rotate()
	{
	iTween.RotateTo(gameObject,iTween.Hash("y",180,"time",1,"easetype","easeoutexpo"));
		Invoke ("Rotate1", 1);
	}
	void Rotate1()
	{
		iTween.RotateTo (gameObject, iTween.Hash ("y", 0, "time", 1, "easetype", "easeoutexpo"));
		Invoke ("Rotate", 1);
	}
	#endregion
}
#endregion
