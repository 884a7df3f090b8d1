/*
 * Runs a pause overlay tied to its GameObject's active state. Enabling it requests a delayed
 * full-screen ad, fades the children in, sets the time scale to 0 and writes the sound label and
 * setting. Disabling it cancels the pause ad, makes the children transparent and sets the time
 * scale back to 1.
 */
#region Using Directives
using UnityEngine;
#endregion
#region Class Pausescreen
public class Pausescreen : MonoBehaviour 
{
	public static bool Ismute;
	public GameObject Blackbg,Pausebg,Resume,Sound,Home,Rolloverobj1,Rolloverobj2;

	#region OnEnable
	void OnEnable()
	{
        Debug.Log("+++ Pausescreen.OnEnable()");
        AdVedioCallBack.Instance.ShowDelayFullScreen("11");

        Pauseup ();
		// This is set after Pauseup starts its tweens; all of them pass ignoretimescale, so they
		// still run while time is stopped.
		Time.timeScale=0;
		// When Ismute is set, the label reads SOUND  ON and 0 is stored under the
		// Upgradepage.Issoundmute key; otherwise it reads SOUND  OFF and 1 is stored.
		if(Ismute)
		{
			Sound.GetComponent<TextMesh>().text="SOUND  ON";
			PlayerPrefs.SetInt(Upgradepage.Issoundmute,0);
		}
		else
		{
			Sound.GetComponent<TextMesh>().text="SOUND  OFF";
			PlayerPrefs.SetInt(Upgradepage.Issoundmute,1);
		}
	}
	#endregion
	#region OnDisable
	void OnDisable()
	{
        Debug.Log("+++ Pausescreen.OnDisable()");
        AdVedioCallBack.Instance.CancelPauseAd();
        foreach (Transform child in transform)
		{
            iTween.ColorTo(child.gameObject, iTween.Hash("a", 0, "time", 0.01, "ignoretimescale", true));
		}
		Time.timeScale=1;
	}
	#endregion
	#region Pauseup
	void Pauseup()
	{
		// Every child is first made transparent almost instantly. The ColorTo calls below then
		// bring the named objects to full alpha over 2 seconds, which gives the fade-in.
		foreach (Transform child in transform)
        {
   			iTween.FadeTo(child.gameObject,iTween.Hash("a",0,"time",0.01,"ignoretimescale",true));
        }
        // The two rollover objects go to local y 20, and the overlay itself goes to world y 0.
        iTween.MoveTo (Rolloverobj1.gameObject, iTween.Hash ("y", 20, "time", 0.01, "islocal", true, "ignoretimescale", true));
		iTween.MoveTo (Rolloverobj2.gameObject, iTween.Hash ("y", 20, "time", 0.01, "islocal", true, "ignoretimescale", true));
        iTween.MoveTo(gameObject, iTween.Hash("y", 0, "time", 0.01,"ignoretimescale",true));
        iTween.ColorTo(Blackbg, iTween.Hash("a", 1, "time", 2, "delay", 0, "easetype", "Linear", "ignoretimescale", true));
        iTween.ColorTo(Pausebg, iTween.Hash("a", 1, "time", 2, "delay", 0, "easetype", "Linear", "ignoretimescale", true));
        iTween.ColorTo(Resume, iTween.Hash("a", 1, "time", 2, "delay", 0, "easetype", "Linear", "ignoretimescale", true));
        iTween.ColorTo(Sound, iTween.Hash("a", 1, "time", 2, "delay", 0, "easetype", "Linear", "ignoretimescale", true));
        iTween.ColorTo(Home, iTween.Hash("a", 1, "time", 2, "delay", 0, "easetype", "Linear", "ignoretimescale", true));
        iTween.ColorTo(Rolloverobj1, iTween.Hash("a", 1, "time", 2, "delay", 0, "easetype", "Linear", "ignoretimescale", true));
        iTween.ColorTo(Rolloverobj2, iTween.Hash("a", 1, "time", 2, "delay", 0, "easetype", "Linear", "ignoretimescale", true));
    }
	#endregion
}
#endregion
