using UnityEngine;
using System.Collections;

public class Enablebombset : MonoBehaviour {
	public static Enablebombset Mee;
	public GameObject Knifeprefab,Bombprefab;	// thrown copies, each with Disablecollider
	public GameObject Knifecamera;				// Knifecam that follows the knife
	[HideInInspector]
	public bool Isthorwn;

	void Awake () {
		Mee=this;
	}

	// Throws a grenade at UIcontrol's Targetposition after the delay.
	public IEnumerator Enablebombnow(float delay){
		Isthorwn=true;
		yield return new WaitForSeconds(delay);
		GameObject Bomb=Instantiate(Bombprefab,Player.Mee.Bombobj.transform.position,Quaternion.identity);
		Bomb.GetComponent<Disablecollider>().Targetpos=UIcontrol.Mee.Targetposition;
		Bomb.GetComponent<Disablecollider>().Isthrown=true;
		Isthorwn=false;
	}

	// Throws a knife at the enemy of the tapped knife icon after the delay, followed by the knife camera in slow motion.
	public IEnumerator Enableknifenow(float delay){
		Isthorwn=true;
		GameObject Enemy=UIcontrol.Targetobjecttotrace.GetComponent<Checktargetposition>().Targetobj;
		yield return new WaitForSeconds(delay);
		GameObject Knife=Instantiate(Knifeprefab,Player.Mee.Knifeobj.transform.position,Quaternion.identity);
		Knife.GetComponent<Disablecollider>().Target=Enemy;
		Knife.GetComponent<Disablecollider>().Isthrown=true;
		Knifecamera.GetComponent<Knifecam>().Lookobj=Knife;
		Knifecamera.SetActive(true);
		Time.timeScale=0.5f;
		while(Knife)
			yield return null;
		Knifecamera.SetActive(false);						// Knifecam has set normal speed again
		Isthorwn=false;
	}
}
