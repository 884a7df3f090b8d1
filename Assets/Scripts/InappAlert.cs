/*
 * Popup singleton that starts hidden. Show activates one random entry of packs and resets both
 * static visit counters to zero; Close hides it after half a second.
 */
using UnityEngine;

public class InappAlert : MonoBehaviour
{
		public static InappAlert Instance ;
		public TextMesh[] Pricevalues;
		public static int upgradeVisits ;
		public static int levelFailVisits;
		public GameObject[] packs ;
		void Awake () {
				Instance =this;
				Hide();
		}
		public void Show () {
				gameObject.SetActive (true);
				foreach (GameObject g in packs) {
						g.SetActive(false);
				}
				packs [Random.Range (0, packs.Length)].SetActive (true);
				upgradeVisits = 0;
				levelFailVisits =0;
		}
		public void Hide () {
				gameObject.SetActive (false);
		}
		public void Close () {
				Invoke("Hide",0.5f);       
		}
}
