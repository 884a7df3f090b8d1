using UnityEngine;

// The sniper gun: Gunfire and Zoom (sent up by UIcontrol) with the values Gunupgradesetup and UIcontrol set here.
public class Sniper : Gunscript {
	public static float Magazinesvalue=5;	// bullets in a magazine
	public static float Powervalue=80;		// damage of a shot
	public static float Scopevalue=4;		// zoom of the scope
	public static float Silencevalue;		// 1: silencer fitted

	protected override float Magazine { get { return Magazinesvalue; } }
	protected override float Power { get { return Powervalue; } }
	protected override float Scope { get { return Scopevalue; } }
}
