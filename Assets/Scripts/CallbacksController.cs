using UnityEngine;

public class CallbacksController
{
	// Video rewards in coins: saved with the cash, and shown at once on the page that shows the cash.
	public static void AddCoinsNew (int coins)
	{
		int cash = PlayerPrefs.GetInt (Upgradepage.Earnedcash) + coins;
		PlayerPrefs.SetInt (Upgradepage.Earnedcash, cash);
		if (Upgradepage.Mee) {
			Upgradepage.Mee.Checkcash ();
		}
		if (Checklevelstatus.Obj && Checklevelstatus.Obj.Cashbtn.transform.FindChild ("Cashtext")) {
			Checklevelstatus.Obj.Cashbtn.transform.FindChild ("Cashtext").GetComponent<TextMesh> ().text = string.Empty + cash;
		}
	}
}
