/*
 * Each time it is enabled, fades its object in over 0.25 s, fades it out after 0.45 s, and
 * deactivates it after one second.
 */
using UnityEngine;

public class Makealpha : MonoBehaviour {

    void OnEnable()
    {
        iTween.FadeTo(gameObject, iTween.Hash("a", 1, "time", .25, "easetype", "Linear"));
        iTween.FadeTo(gameObject, iTween.Hash("a", 0, "time", .2, "delay", .45, "easetype", "Linear"));
		// Drops a deactivation still pending from an earlier enable, so the one-second timer
		// restarts.
		CancelInvoke();
        Invoke("Makeitnow", 1f);
    }
    void Makeitnow()
    {
        this.gameObject.SetActive(false);
    }
}
