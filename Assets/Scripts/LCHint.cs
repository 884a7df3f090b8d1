/*
 * Exposes the last awakened instance through Instance, with three hint sprites and a static array
 * of three level hint texts.
 */
using UnityEngine;

public class LCHint : MonoBehaviour
{
		public Sprite silencer,armour,bombBarel;
		public static string[] discriptions = {"Use Silencer to complete this level easily","Use Armour to survive for long time","Blast the barells to make more damage"};
		public static LCHint Instance;
		// Use this for initialization
		void Awake ()
		{
			Instance = this;
		}
}
