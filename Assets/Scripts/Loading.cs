/*
 * Shows a looping "Loading" dot animation and, three seconds after Start, loads the scene named by
 * the static Levelname.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class Loading : MonoBehaviour {

    void Awake()
    {
        // Invoke runs on scaled time, so a time scale of zero left by a paused scene would keep
        // Navigatetolevel from ever firing.
        Time.timeScale = 1f;
    }
    public static string Levelname;
    public TextMesh Loadingtext;
	// Use this for initialization
	void Start () {
        
     
        StartCoroutine(Texts());
        Invoke("Navigatetolevel", 3f);
	}
	void Navigatetolevel()
    {        
        Application.LoadLevel(Levelname);
    }

    IEnumerator Texts()
    {
        Loadingtext.text = "Loading.";
        yield return new WaitForSeconds(.15f);
        Loadingtext.text = "Loading..";
        yield return new WaitForSeconds(.15f);
        Loadingtext.text = "Loading...";
        yield return new WaitForSeconds(.15f);
        Loadingtext.text = "Loading.";
        yield return new WaitForSeconds(.15f);
        Loadingtext.text = "Loading..";
        yield return new WaitForSeconds(.15f);
        Loadingtext.text = "Loading...";
        yield return new WaitForSeconds(.15f);
        // Restarts itself, so the dots loop until the scene change destroys this object.
        StartCoroutine(Texts());
    }
}
