using UnityEngine;

/// <summary>
/// Buys guns for cash: a bought gun gets a '1' at its index of the saved sniper or assault unlock
/// string. With too little cash the store's coin pack offer opens instead.
/// </summary>
public class Purchasegun : MonoBehaviour
{
	public static Purchasegun Mee;
	public bool Issniper;
	public int Helpcount;
	public GameObject Helparrow;
	public float[] Snipercosts;
	public float[] Assaultcosts;

	void Awake ()
	{
		Mee = this;
	}

	public void Purchasesniper (int index)
	{
		Buygun (Upgradepage.Snippergunsunlocked, index, Snipercosts [index]);
	}

	public void Purchaseassault (int index)
	{
		Buygun (Upgradepage.Assaultgunsunlocked, index, Assaultcosts [index]);
	}

	void Buygun (string key, int index, float cost)
	{
		float Availablecash = PlayerPrefs.GetInt (Upgradepage.Earnedcash);
		if (Availablecash >= cost) {
			Availablecash -= cost;
			char[] guns = PlayerPrefs.GetString (key).ToCharArray ();
			guns [index] = '1';
			PlayerPrefs.SetString (key, new string (guns));
			PlayerPrefs.SetInt (Upgradepage.Earnedcash, Mathf.CeilToInt (Availablecash));
			Upgradepage.Mee.Checkcash ();
			// The help arrow points at the guns until the first one is bought.
			Helpcount++;
			iTween.FadeTo (Helparrow, iTween.Hash ("a", 0, "time", 0.25f));
		} else {
			Storepage.Mee.ShowHighestcoinpack ();
		}
	}
}
