/*
 * Declares two static GameObject slots shared by type name; Start is empty.
 */
#region Using Directives
using UnityEngine;
using DG.Tweening;
#endregion
#region Class Opponentmelee
public class Opponentmelee : MonoBehaviour 
{
	public static GameObject Meleeopponent, Silentkillopponent;
	#region Start
	void Start ()
	{
	}
	#endregion
}
#endregion
