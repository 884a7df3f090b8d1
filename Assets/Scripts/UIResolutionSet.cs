using UnityEngine;

/// <summary>
/// Places laid out for a 16:9 screen: x positions and scales are stretched by the ratio of the
/// real screen's aspect to the design aspect, so a wider screen pushes them outwards.
/// </summary>
public class UIResolutionSet
{
	static float Designaspect = 16f / 9f;

	public static float newPosX (float x)
	{
		return x * ((float)Screen.width / (float)Screen.height) / Designaspect;
	}

	public static float newScaleValue (float s)
	{
		return s * ((float)Screen.width / (float)Screen.height) / Designaspect;
	}

	public static Vector3 checkPosition (Vector3 pos)
	{
		return new Vector3 (newPosX (pos.x), pos.y, pos.z);
	}
}
