/*
 * A component whose Start and Update both have empty bodies.
 */
using UnityEngine;

public class Assignleveldata : MonoBehaviour {

	void Start () {

	}

	void Update () {

	}
}
