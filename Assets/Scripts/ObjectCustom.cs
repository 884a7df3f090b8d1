/*
 * Serializable inspector record holding a GameObject with transform property, direction and a
 * multiplier limited to -10..10.
 */
using UnityEngine;

[System.Serializable]
public class ObjectCustom
{
	public GameObject MainObject;
	public TransformProperty transformPropery;
	public Direction direction;
	[Range(-10f, 10f)]
	public float Multiply;
}
