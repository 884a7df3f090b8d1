/*
 * Receives purchase results from the native payment side as comma-separated text, turns ads off
 * after a successful purchase, and passes the purchased item string to a one-shot callback. The
 * object is created and named PayCallback in Adunion4Unity's Init, which sends that name to the
 * native payment class. Awake then publishes the singleton and keeps the object across scene
 * loads.
 */
using UnityEngine;
using System;


public class AdPayCallback : MonoBehaviour
{
	private Action<string> callback_Str = null;
	private Action<int> callback_Int = null;
	
	#region instance
	private static AdPayCallback mInstance;
	public static AdPayCallback Instance {
		get { return mInstance; }
	}
	#endregion
	
	// Use this for initialization
	void Awake ()
	{
		Debug.Log("+++AdPayCallback Awake: ");
		mInstance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Expects "status,payid,item" and acts only on status "1". For example, "1,2,x" sets NoAds and
	/// passes "x" to the string callback. Both callbacks are then cleared, so each SetCallback
	/// covers one purchase, and callback_Int is cleared without being called.
	/// </summary>
	public void handleResult(string result){
		Debug.Log("+++AdPayCallback handleResult: "+ result);
		if(!string.IsNullOrEmpty(result)){
			string[] arrs = result.Split(',');
			if(arrs[0].Equals("1")){
				Debug.Log("+++AdPayCallback payid : "+ arrs[1]);
				Debug.Log("+++AdPayCallback payStr : "+ arrs[2]);
				CheckADFree(int.Parse(arrs[1]));
				if(callback_Int != null || callback_Str != null){
					if(callback_Str != null){
						callback_Str(arrs[2]);
					}
					callback_Int = null;
					callback_Str = null;
				}
			}
		}
	}

	//< --------- Pay ---------->
	public string[] skuList = { 
		"com.calvivia.unfinishedmission.unlockalllevels",
		"com.calvivia.unfinishedmission.unlockallguns",
		"com.calvivia.unfinishedmission.fullenergy",
		"com.calvivia.unfinishedmission.packet",
		"com.calvivia.unfinishedmission.box",
		"com.calvivia.unfinishedmission.crate",
		"com.calvivia.unfinishedmission.pile",
		"com.calvivia.unfinishedmission.plenty",
		"com.calvivia.unfinishedmission.load",
	};
	public void SetCallback(Action<string> action){
		
		callback_Str = action;
	}
	public void SetCallback(Action<int> action){
		
		callback_Int = action;
	}

	/// <summary>
	/// Any successful purchase sets NoAds to 1, whatever payID is. ShowBanner and ShowFullScreenAd
	/// read that key.
	/// </summary>
	public void CheckADFree(int payID){
		PlayerPrefs.SetInt("NoAds",1);
	}

}
