// Stands in for the iTween visual path editor component (iTweenPath): a named list of nodes whose points
// iTween.MoveTo follows under the "path" key.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	// The nodes of the active path with that name (case-insensitive), or null when there is none.
	public static Vector3[] GetPath(string requestedName)
	{
		foreach (iTweenPath path in FindObjectsOfType<iTweenPath>())
			if (string.Equals(path.pathName, requestedName, StringComparison.OrdinalIgnoreCase))
				return path.nodes.ToArray();
		Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
		return null;
	}
}
