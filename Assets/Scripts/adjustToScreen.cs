/*
 * At Start, passes the x position through UIResolutionSet.newPosX, then rescales only x when
 * ShouldScale is set, or x and y when only scalexy is set; ShouldScale wins when both are true.
 */
using UnityEngine;

public class adjustToScreen : MonoBehaviour {
	
	void Awake () {
	}
	public bool ShouldScale;
	public bool scalexy;
	void Start ()
	{
		transform.position = new Vector3(UIResolutionSet.newPosX(transform.position.x),transform.position.y,transform.position.z);
		
		if(ShouldScale){
			transform.localScale = new Vector3(UIResolutionSet.newScaleValue(transform.localScale.x),transform.localScale.y,transform.localScale.z);
		}
		else if(scalexy){
			transform.localScale = new Vector3(UIResolutionSet.newScaleValue(transform.localScale.x),UIResolutionSet.newScaleValue(transform.localScale.y),transform.localScale.z);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
