/*
 * Shows a random sniping fact in a TextMesh when the object wakes, and keeps a saved counter,
 * factOrder, that advances by one on each wake and wraps to 0.
 */
using UnityEngine;

public class Facts : MonoBehaviour {

	private string[] _facts = new string[]{"The word 'Sniper' is derived from the people who used to shoot a bird \n   called 'The Snipe' in the late 1700's.",
	"The longest confirmed kill of 1.54 miles was shot by Super Sniper \n  Craig Harrison.",
	" As blood flow in fingers can affect the shot, snipers are trained to \n shoot between heartbeats!",
	"The most successful woman sniper, Lyudmila Pavlinchenko has \n 309 confirmed kills.",
    "Snipers mostly work in teams of two, the other one is called the Spotter.",
    "Snipers use much less ammunition per kill and extremely cost effective.",
    "The sound of the gun being fired will never be heared by the casualty \n   and the people around them.",
    "A sniper can demoralise the enemy by removing high ranking targets and \n   commanders.",
    "With 505 confirmed kills in 100 days, Sniper Simo Hayha has the maximum \n   kills record." ,
	"Sniper Mike Plumb prevented a suicide by shooting a gun of the man's hand.",
	"Snipers wear heavily camouflaged suits called Ghillie Suits. ",
	"Snipers master the art of remaining at a single spot for countless hours \n   without being detected." ,
	"Wind Speed, Temperature and Humidity are factors that snipers have to keep \n   in mind while shooting. ",
	"During World War II, the Soviet Army had over 2,000 female snipers.",
	"Snipers stick with one favourite rifle throughout."
	};
	public TextMesh factTxt;
    /// <summary>
    /// Static copy of the saved counter, readable by other scripts.
    /// </summary>
    public static int factOrder;

    public static Facts Instance;
	// Use this for initialization
	void Awake () 
	{
		Instance = this;
        factOrder = PlayerPrefs.GetInt("factOrder", 0);
		// The fact shown is picked at random, independent of factOrder.
		factTxt.text = _facts[Random.Range(0,_facts.Length)];
        // With 15 facts the counter runs from 0 to 15: a stored 14 becomes 15, and a stored 15
        // wraps to 0.
        if (factOrder < _facts.Length){
            factOrder++;
        } else {
            factOrder = 0;
        }

        // Saved on every wake, so the count carries over between sessions.
        PlayerPrefs.SetInt("factOrder", factOrder);

	}
}
