using UnityEngine;

/// <summary>
/// Whether the pointer is over a canvas (UI) object, so the 3D buttons under it are skipped.
/// </summary>
public class Checkforcanvasobjects
{
	public static bool CheckForCanvasObjectsfunc ()
	{
		// Canvas objects sit on the UI layer: a ray from the pointer that meets one belongs to the canvas.
		Camera cam = Object.FindObjectOfType (typeof(Camera)) as Camera;
		RaycastHit hit;
		return Physics.Raycast (cam.ScreenPointToRay (Input.mousePosition), out hit, 1000, 1 << LayerMask.NameToLayer ("UI"));
	}
}
