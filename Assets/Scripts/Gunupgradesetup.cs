/*
 * Runs one gun's upgrade panel. It reads the gun's upgrade levels from PlayerPrefs strings, shows
 * current stats and the next upgrade's cost on TextMesh labels, and pushes the resulting values
 * into static fields on Sniper or Weaponscript. Each saved string holds one digit per gun, and
 * character Gunnumber - 1 is this gun's level for that upgrade. Start schedules Checkvalues; each
 * purchase method checks Earnedcash, deducts the cost, increments the gun's digit, saves it and
 * calls Checkvalues again. When cash is short, Storepage.Mee shows a coin pack instead.
 */
using UnityEngine;

public class Gunupgradesetup : MonoBehaviour
{
	public bool Issnipergun;
	/// <summary>
	/// One-based position of this gun in the saved strings; every read and write in the purchase
	/// methods uses Gunnumber - 1.
	/// </summary>
	public int Gunnumber=1;
	/// <summary>
	/// Cost arrays are indexed by the current level, so entry 0 is the first purchase; once the
	/// level reaches the array's length, the button shows EQUIP and is disabled.
	/// </summary>
	public float[] Gunammocost;
	/// <summary>
	/// Read at level - 1, so entry 0 is the magazine count after the first purchase; at level 0
	/// Initialmagazines is shown instead.
	/// </summary>
	public float[] Gunammovalues;
	public float[] Gunscopecost;
	public float[] Gunscopevalues;
	public float[] Gunsielncercost;
	public float[] Gunsilentvalue;
	/// <summary>
	/// Indexed by the current magazine level, so the label shows the reload time paired with the
	/// next purchase's cost.
	/// </summary>
	public float[] Reloadtime;
	/// <summary>
	/// Stability and Power are indexed by scope level and are also read when the scope is maxed, so
	/// they need one more entry than Gunscopecost.
	/// </summary>
	public float[] Stability;
	public float[] Power;
	public TextMesh Ammoscosttext;
	public TextMesh Scopecosttext;
	public TextMesh Silencercosttext;
	public TextMesh AssignPowertext;
	public TextMesh AssignMagazinetext;
	public TextMesh AssignStabilitytext;
	public TextMesh AssignScopetext;
	public TextMesh AssignReloadtimetext;
	/// <summary>
	/// Label text used at level 0; Initialmagazines must parse as an integer because it also
	/// becomes Ammovalue.
	/// </summary>
	public string Initailpower;
	public string Initialmagazines;
	public string Initialstability;
	public string Initialscope;
	public string Initialreloadtime;
	[HideInInspector]
	public string Gunstring,Ammostring,Scopestring,Silencerstring;
	[HideInInspector]
	public int Gunindex,Gunscopeindex,Gunammoindex,Gunsilentindex;
	/// <summary>
	/// Reloaded from PlayerPrefs at the start of each purchase, so its value is not carried between
	/// calls.
	/// </summary>
	private int Totalcash;
	
	/// <summary>
	/// Results of Checkvalues, copied to the weapon's static fields at its end.
	/// </summary>
	private float Ammovalue,Scopvalue,Powevalue,Silencevalue;
	// Use this for initialization
	void Start ()
	{
		// Sets the magazine and scope buttons fully opaque before Checkvalues decides whether they
		// fade to half alpha.
		iTween.ColorTo (Ammoscosttext.transform.parent.gameObject, iTween.Hash ("alpha", 1, "time", 0.05f)); 
		iTween.ColorTo (Scopecosttext.transform.parent.gameObject, iTween.Hash ("alpha", 1, "time", 0.05f)); 
		// Checkvalues runs two seconds after Start; the four PlayerPrefs strings must have a digit
		// at Gunnumber - 1 by then, or indexing or parsing them throws.
		Invoke ("Checkvalues", 2f);
		

	}

	public void Checkvalues ()
	{

		if (Issnipergun) {
			Gunstring = PlayerPrefs.GetString (Upgradepage.Snippergunsunlocked);

			Ammostring = PlayerPrefs.GetString (Upgradepage.Snippergunammo);
			Scopestring = PlayerPrefs.GetString (Upgradepage.Snippergunscope);
			Silencerstring = PlayerPrefs.GetString (Upgradepage.Snippergunsilent);


		} else {
			Gunstring = PlayerPrefs.GetString (Upgradepage.Assaultgunsunlocked);
			Ammostring = PlayerPrefs.GetString (Upgradepage.Assalutgunammo);
			Scopestring = PlayerPrefs.GetString (Upgradepage.Assalutgunscope);
			Silencerstring = PlayerPrefs.GetString (Upgradepage.Assalutgunsilent);
		}
			
		// Example: with an ammo string of "0210" and Gunnumber 2, character 1 is '2', so
		// Gunammoindex is 2. A non-digit character makes int.Parse throw.
		Gunindex = int.Parse (Gunstring [Gunnumber - 1].ToString ());
		Gunammoindex = int.Parse (Ammostring [Gunnumber - 1].ToString ());
		Gunscopeindex = int.Parse (Scopestring [Gunnumber - 1].ToString ());
		Gunsilentindex = int.Parse (Silencerstring [Gunnumber - 1].ToString ());

		//Magazines
		if (Gunammoindex < 1) {
			AssignMagazinetext.text = Initialmagazines;
			Ammoscosttext.text = string.Empty + Gunammocost [Gunammoindex];
			AssignReloadtimetext.text = string.Empty + Reloadtime [Gunammoindex] + " sec";
			Ammoscosttext.transform.parent.gameObject.GetComponent<Collider>().enabled=true;

			iTween.FadeTo (Ammoscosttext.transform.parent.gameObject, iTween.Hash ("alpha", 1, "islocal", true, "time", 0.05f));
			Ammovalue = int.Parse (Initialmagazines);
				} else {
			AssignMagazinetext.text = string.Empty + Gunammovalues [Gunammoindex - 1];
			// Below the last level, the next cost and reload time are shown. At or beyond
			// Gunammocost.Length the upgrade is maxed: the button reads EQUIP, its collider is
			// off, and it fades to half alpha.
			if (Gunammoindex < Gunammocost.Length) {
				Ammoscosttext.text = string.Empty + Gunammocost [ Gunammoindex];
				AssignReloadtimetext.text = string.Empty + Reloadtime [Gunammoindex] + " sec";
				Ammoscosttext.transform.parent.gameObject.GetComponent<Collider>().enabled=true;

				iTween.FadeTo (Ammoscosttext.transform.parent.gameObject, iTween.Hash ("alpha", 1, "islocal", true, "time", 0.05f));
				Ammovalue = Gunammovalues [Gunammoindex - 1];
				
			} else {
				Ammoscosttext.text = "EQUIP";
				Ammoscosttext.transform.parent.gameObject.GetComponent<Collider>().enabled=false;
		
				iTween.FadeTo (Ammoscosttext.transform.parent.gameObject, iTween.Hash ("alpha", 0.5f, "islocal", true, "time", 0.5f));		
				Ammovalue = Gunammovalues [Gunammoindex - 1];

			}
		}

		//Scopes
		if (Gunscopeindex < 1) {
			AssignScopetext.text = Initialscope;
			Scopecosttext.text = string.Empty + Gunscopecost [Gunscopeindex];
			AssignStabilitytext.text= Initialstability;
			AssignPowertext.text=string.Empty+Initailpower;

		
			Scopecosttext.transform.parent.gameObject.GetComponent<Collider>().enabled=true;
			
			iTween.FadeTo (Scopecosttext.transform.parent.gameObject, iTween.Hash ("alpha", 1, "islocal", true, "time", 0.05f));
			Scopvalue = Gunscopevalues [Gunscopeindex];
			Powevalue = Power [Gunscopeindex];
		} else {
			// The label shows Gunscopevalues[level - 1], but Scopvalue and Powevalue take entry
			// [level]; for level 2 the label uses entry 1 and the weapon gets entry 2.
			AssignScopetext.text = string.Empty + Gunscopevalues [Gunscopeindex - 1];
			if (Gunscopeindex < Gunscopecost.Length) {
				Scopecosttext.text = string.Empty + Gunscopecost [Gunscopeindex];
				AssignStabilitytext.text= string.Empty + Stability[Gunscopeindex]+"%";
				AssignPowertext.text=string.Empty+Power[Gunscopeindex];
				
				Scopecosttext.transform.parent.gameObject.GetComponent<Collider>().enabled=true;
				iTween.FadeTo (Scopecosttext.transform.parent.gameObject, iTween.Hash ("alpha", 1, "islocal", true, "time", 0.05f));
				Scopvalue = Gunscopevalues [Gunscopeindex];
				Powevalue = Power [Gunscopeindex];
			} else {
				Scopecosttext.text = "EQUIP";
				Scopecosttext.transform.parent.gameObject.GetComponent<Collider>().enabled=false;	
				iTween.FadeTo (Scopecosttext.transform.parent.gameObject, iTween.Hash ("alpha", 0.5f, "islocal", true, "time", 0.5f));
				AssignStabilitytext.text= string.Empty + Stability[Gunscopeindex]+"%";
				AssignPowertext.text=string.Empty+Power[Gunscopeindex];
				Scopvalue = Gunscopevalues [Gunscopeindex];
				Powevalue = Power [Gunscopeindex];
			}
		}



		
		// Silencevalue is 1 only when the silencer level reaches Gunsielncercost.Length. At level
		// 0 the buy button is enabled; at levels in between, the button and label are left as they
		// were.
		Silencevalue = 0;
		if (Gunsilentindex < 1) {

			Silencercosttext.text = string.Empty + Gunsielncercost [Gunsilentindex];
			Silencercosttext.transform.parent.gameObject.GetComponent<Collider>().enabled=true;
			
			iTween.FadeTo (Silencercosttext.transform.parent.gameObject, iTween.Hash ("alpha", 1, "islocal", true, "time", 0.05f));
			Silencevalue = 0f;
		} else {
			if (Gunsilentindex < Gunsielncercost.Length) {
				Silencevalue = 0f;
			} else {
				Silencercosttext.text = "EQUIP";
				Silencercosttext.transform.parent.gameObject.GetComponent<Collider>().enabled=false;
				
				iTween.FadeTo (Silencercosttext.transform.parent.gameObject, iTween.Hash ("alpha", 0.5f, "islocal", true, "time", 0.5f));
				Silencevalue = 1f;

			}
		}
		// Sniper and Weaponscript are written through static fields, so whichever panel of that
		// type ran Checkvalues last sets the values.
		if (Issnipergun) {

			// The power fraction as a percentage. For example 0.75 gives 75 and 0.5 gives 50.
			Sniper.Powervalue = Mathf.RoundToInt (Powevalue * 100);
			Sniper.Magazinesvalue = Ammovalue;
			Sniper.Scopevalue = Scopvalue;
			Sniper.Silencevalue = Silencevalue; 
		
		
		} else {
			Weaponscript.Powervalue = Mathf.RoundToInt (Powevalue * 100);
			Weaponscript.Magazinesvalue = Ammovalue;
			Weaponscript.Scopevalue = Scopvalue;
			Weaponscript.Silencevalue = Silencevalue; 
		}
	}
	


	/// <summary>
	/// Buys the next magazine level at Gunammocost[Gunammoindex], using the index Checkvalues last
	/// set, so Checkvalues must have run first.
	/// </summary>
	public void Purchasemagazines ()
	{
		Debug.Log ("Earned cash" + PlayerPrefs.GetInt (Upgradepage.Earnedcash));
		Totalcash = PlayerPrefs.GetInt (Upgradepage.Earnedcash);
		if (Totalcash >= Gunammocost [Gunammoindex]) {

			// The float cost goes through ToString and int.Parse, so costs must be whole numbers:
			// 250 subtracts 250, while 250.5 would make int.Parse throw.
			Totalcash -= int.Parse (Gunammocost [Gunammoindex].ToString ());
			PlayerPrefs.SetInt (Upgradepage.Earnedcash, int.Parse (Totalcash.ToString ()));
			string Tempstring =string.Empty;
			if(Issnipergun)
			{
				Tempstring=PlayerPrefs.GetString (Upgradepage.Snippergunammo);
					
				// Increments this gun's digit and writes the string back. char.Parse needs a
				// one-character string, so the new level must stay at 9 or below.
				int tempint =int.Parse(Tempstring[Gunnumber-1].ToString());
				tempint++;
				char[] temparray= Tempstring.ToCharArray();
		
				temparray[Gunnumber-1]=char.Parse(tempint.ToString());

				
				Tempstring=new string(temparray);
				PlayerPrefs.SetString (Upgradepage.Snippergunammo,Tempstring);
		
			}else
			{	//Assalut rifles
				Tempstring=PlayerPrefs.GetString (Upgradepage.Assalutgunammo);		
				int tempint =int.Parse(Tempstring[Gunnumber-1].ToString());
				tempint++;
				char[] temparray= Tempstring.ToCharArray();		
				temparray[Gunnumber-1]=char.Parse(tempint.ToString());					
				Tempstring=new string(temparray);
				PlayerPrefs.SetString (Upgradepage.Assalutgunammo,Tempstring);
			}


			// Refreshes labels and weapon values from the string just saved.
			Checkvalues (); 
		} else {
			print("No inventory");
			// With too little cash nothing is saved and the store's coin pack is shown.
			Storepage.Mee.ShowHighestcoinpack();

		}
	}


	/// <summary>
	/// Same flow as Purchasemagazines.
	/// </summary>
	public void Purchasescopes ()
	{
		Totalcash = PlayerPrefs.GetInt (Upgradepage.Earnedcash);
		if (Totalcash >= Gunscopecost [Gunscopeindex]) {
			
			Totalcash -= int.Parse (Gunscopecost [Gunscopeindex].ToString ());
			PlayerPrefs.SetInt (Upgradepage.Earnedcash, int.Parse (Totalcash.ToString ()));
			string Tempstring =string.Empty;
			if(Issnipergun)
			{
				Tempstring=PlayerPrefs.GetString (Upgradepage.Snippergunscope);
				
				int tempint =int.Parse(Tempstring[Gunnumber-1].ToString());
				tempint++;
				char[] temparray= Tempstring.ToCharArray();
				
				temparray[Gunnumber-1]=char.Parse(tempint.ToString());
				
				
				Tempstring=new string(temparray);
				PlayerPrefs.SetString (Upgradepage.Snippergunscope,Tempstring);
				
			}else
			{	//Assalut rifles
				Tempstring=PlayerPrefs.GetString (Upgradepage.Assalutgunscope);		
				int tempint =int.Parse(Tempstring[Gunnumber-1].ToString());
				tempint++;
				char[] temparray= Tempstring.ToCharArray();		
				temparray[Gunnumber-1]=char.Parse(tempint.ToString());					
				Tempstring=new string(temparray);
				PlayerPrefs.SetString (Upgradepage.Assalutgunscope,Tempstring);
			}
			
			
			Checkvalues (); 
		} else {
			Storepage.Mee.ShowHighestcoinpack();
		}
	}

	/// <summary>
	/// Silencers use the same purchase flow, and the method also tells Upgradepage.Mee to show the
	/// equip option for the matching gun type.
	/// </summary>
	public void Purchasesilencers ()
	{
		Totalcash = PlayerPrefs.GetInt (Upgradepage.Earnedcash);
		if (Totalcash >= Gunsielncercost [Gunsilentindex]) {
			
			Totalcash -= int.Parse (Gunsielncercost [Gunsilentindex].ToString ());
			PlayerPrefs.SetInt (Upgradepage.Earnedcash, Mathf.CeilToInt (Totalcash));
			string Tempstring =string.Empty;
			if(Issnipergun)
			{
				Tempstring=PlayerPrefs.GetString (Upgradepage.Snippergunsilent);
				
				int tempint =int.Parse(Tempstring[Gunnumber-1].ToString());
				tempint++;
				char[] temparray= Tempstring.ToCharArray();
				
				temparray[Gunnumber-1]=char.Parse(tempint.ToString());
				
				
				Tempstring=new string(temparray);
				PlayerPrefs.SetString (Upgradepage.Snippergunsilent,Tempstring);
				Upgradepage.Mee.ShowEquipSilencer(true);
			}
			else
			{	//Assalut rifles
				Tempstring=PlayerPrefs.GetString (Upgradepage.Assalutgunsilent);		
				int tempint =int.Parse(Tempstring[Gunnumber-1].ToString());
				tempint++;
				char[] temparray= Tempstring.ToCharArray();		
				temparray[Gunnumber-1]=char.Parse(tempint.ToString());					
				Tempstring=new string(temparray);
				PlayerPrefs.SetString (Upgradepage.Assalutgunsilent,Tempstring);
				Upgradepage.Mee.ShowEquipAssultSilencer(true);
			}
			
			
			Checkvalues (); 
		} else {
			Storepage.Mee.ShowHighestcoinpack();

		}
	}

	/// <summary>
	/// Resets one gun's silencer digit to 0. Unlike the purchase methods, Assignedgunnumber is used
	/// directly as a zero-based index, and Checkvalues is not called afterwards.
	/// </summary>
	public void Clearsilencers (int Assignedgunnumber)
	{
	
		string Tempstring =string.Empty;
			if(Issnipergun)
			{
				Tempstring=PlayerPrefs.GetString (Upgradepage.Snippergunsilent);
				
				int tempint =int.Parse(Tempstring[Assignedgunnumber].ToString());
				tempint=0;
				char[] temparray= Tempstring.ToCharArray();
				
				temparray[Assignedgunnumber]=char.Parse(tempint.ToString());
				
				
				Tempstring=new string(temparray);
				PlayerPrefs.SetString (Upgradepage.Snippergunsilent,Tempstring);
				
			}else
			{	//Assalut rifles
				Tempstring=PlayerPrefs.GetString (Upgradepage.Assalutgunsilent);		
				int tempint =int.Parse(Tempstring[Assignedgunnumber].ToString());
				tempint=0;
				char[] temparray= Tempstring.ToCharArray();		
				temparray[Assignedgunnumber]=char.Parse(tempint.ToString());					
				Tempstring=new string(temparray);
				PlayerPrefs.SetString (Upgradepage.Assalutgunsilent,Tempstring);
			}
		
	}

	// Update is called once per frame
	void Update ()
	{
		// Pressing Space re-runs Checkvalues, refreshing the panel from PlayerPrefs.
		if (Input.GetKeyDown (KeyCode.Space)) {
			Checkvalues();
		}

	}
}
