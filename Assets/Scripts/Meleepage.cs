/*
 * Runs a melee shop screen: buy buttons are labelled "Equip" or with their price from a saved
 * string of per-item '0'/'1' unlock flags. A mouse release raycasts from this object's camera to
 * find a clicked buy button; unlocked items are equipped through the upgrade page, and locked ones
 * go to a purchase that spends saved cash, sets the flag and relabels the button. The static
 * Meleecountselected holds the button index plus two.
 */
using UnityEngine;

public class Meleepage : MonoBehaviour {


	public GameObject Meleeset;


	public GameObject[] Buybuttons;

	public float[] Costofmelees;

	int layerMasknew;
	Ray ray;
	RaycastHit hit;

	public static int Meleecountselected = 1;
	int Meleenumber;
	string temp;
	float Availablecash ;
	// Use this for initialization
	void Start () {
	

		for(int i =0; i < Buybuttons.Length; i ++){
			Checkmelees(i);
		}

	
		// The mask is inverted, so the ray hits every layer except 14.
		layerMasknew = 1<<14;
		layerMasknew = ~layerMasknew;
		// This runs after the label loop, so it overrides any selection Checkmelees set there.
		Meleecountselected = 1;
		Meleeclick.Clickcount = 0;
	
	}



	// Update is called once per frame
	void Update () {
		
		
		if(  Input.GetMouseButtonUp(0))
		{
			// Releases over canvas UI are ignored.
			if(Checkforcanvasobjects.CheckForCanvasObjectsfunc()){
				
				return;
			}
			ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray,out hit,1000,layerMasknew))
			{
				if(hit.transform.name.Contains("buybtn")){
					Menusounds.Mee.Playbuttonsound(3);
					// Characters after the tenth are read as a 1-based number, so a trailing "3"
					// gives index 2.
					Meleenumber = int.Parse(hit.transform.name.Substring(10))-1;
					// Refreshing the label first keeps the "Equip" check below current with the
					// saved flags.
					Checkmelees(Meleenumber);


					if(hit.transform.FindChild("Buytext").GetComponent<TextMesh>().text != "Equip"){

						Purchasemelees(Meleenumber,hit.transform);
					}else{
						Meleecountselected = Meleenumber +2;
						Meleeclick.Clickcount = 0;
						Currentupgradespage.Mee.Isinupgrade = "Upgrade";
						Upgradepage.Mee.ShowEquipMeleeItem(Meleecountselected-2);
					}

					if(hit.transform.parent.name =="Meleeset"){
						Buttonanim(hit.transform.gameObject);
					}
						
				}



				
				
			}
			
			
			
			
		}
	}


	void Checkmelees(int thisnumber){
		temp = PlayerPrefs.GetString(Upgradepage.Meleeunlocked);
		
		
		char[] statetemp = temp.ToCharArray();
		
		if(statetemp[thisnumber] == '1')
		{
			Buybuttons[thisnumber].transform.FindChild("Buytext").GetComponent<TextMesh>().text = "Equip"; 	
			Meleecountselected = thisnumber + 2;
		}else{
			Buybuttons[thisnumber].transform.FindChild("Buytext").GetComponent<TextMesh>().text = System.String.Empty+Costofmelees[thisnumber];
		}
		
		
	}


	void Purchasemelees (int thispurchase,Transform obj){

		Availablecash =  PlayerPrefs.GetInt(Upgradepage.Earnedcash) ;
		print("No cash"+Availablecash);
		temp = PlayerPrefs.GetString(Upgradepage.Meleeunlocked);
		char[] statetemp = temp.ToCharArray();
		
		// Cash is saved as an int and rounded up, so 100 minus a cost of 49.5 saves 51.
		if(Availablecash>= Costofmelees[thispurchase])
		{
			Availablecash -= Costofmelees[thispurchase];

			statetemp[thispurchase]='1';
				
			PlayerPrefs.SetString(Upgradepage.Meleeunlocked,new string(statetemp));
			PlayerPrefs.SetInt(Upgradepage.Earnedcash,Mathf.CeilToInt(Availablecash));
			Upgradepage.Mee.Checkcash();
			

			int tempmelleunlocked = PlayerPrefs.GetInt(Upgradepage.Totalmeleeunlocked);
			tempmelleunlocked++;PlayerPrefs.SetInt(Upgradepage.Totalmeleeunlocked,tempmelleunlocked);
			if(obj.GetChild(2))obj.GetChild(2).gameObject.SetActive(false);
			
		}else{
						Storepage.Mee.ShowHighestcoinpack();
		
		}
		
		// Relabels the button, showing "Equip" after a successful purchase.
		Checkmelees(thispurchase);
		
	}


	void Buttonanim (GameObject obj){

		iTween.PunchScale(obj,iTween.Hash("x",-0.25,"y",-0.25,"time",0.75,"easetype","Linear")); 
	}
}
