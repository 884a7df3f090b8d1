/*
 * Scrolls this object's material texture vertically each frame, at a rate set by speed.
 */
using UnityEngine;

public class runimage : MonoBehaviour {
	public static runimage mee;
	private float Offset;
	public float speed = 5f;
	private bool touch;


	void Awake(){
		mee = this;
	}
	void Start() { 

	}
	void Update () {
		// The offset is computed from total time rather than accumulated, so changing speed at
		// runtime makes the texture jump.
		Offset = Time.time * speed;
		GetComponent<Renderer>().material.mainTextureOffset =  new Vector2 (0, Offset);
	}
}
