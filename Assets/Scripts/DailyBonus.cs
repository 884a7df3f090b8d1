using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// Claim state lives in PlayerPrefs: the time of the last claim under keyy, and the number of days
/// claimed (0 to 8) under "DayKey".
/// </summary>
public class DailyBonus : MonoBehaviour {
	private static DateTime lasttime;
	static string keyy="DailyCoins";
	static string levelkey="RLevelCoin";
	TimeSpan currentdiff;
	static int[] daycoins=new int[]{500,500,500,500,500,500,500,500};
	void Start () {
	}
	void Testprint(){
		print ("Check:"+CheckDailyCoins());
	}

  // This method must be used to start DailyBonus timer
  public static void StartTimer()
	{
        lasttime = DateTime.Now;
        
        // Saved and read back in the invariant culture, so a change of the device's language or
        // region does not break the parse.
        PlayerPrefs.SetString(keyy, lasttime.ToString(CultureInfo.InvariantCulture));
	}

  // This method must be used to get time passed from last DailyBonus timer started
  public static TimeSpan GetFromLastTimer()
	{
		string previous="n";
		TimeSpan currentdiff=new TimeSpan();
		Debug.Log ("--Has keyy "+PlayerPrefs.HasKey(keyy));
		if (PlayerPrefs.HasKey(keyy)) {
		previous=PlayerPrefs.GetString(keyy);
			DateTime lastClaimTime;
			  lastClaimTime = DateTime.Parse(previous, CultureInfo.InvariantCulture);
			currentdiff = DateTime.Now - lastClaimTime;

					} else {
			print ("Not saved time..");
		}
        
       
        // With no saved time this is a zero span, which both callers treat as the first claim.
        return currentdiff;
	}

  // This method return DailyBonus value
  public static int CheckDailyCoins ()
	{
        int totaldcoins = 0;
        TimeSpan currentdiff = GetFromLastTimer();
        // DayKey above 7 means all eight entries of daycoins were paid.
        if (PlayerPrefs.GetInt("DayKey", 0) > 7)
        {
          //All daily boni are received
            return totaldcoins;
        }
        if (currentdiff.Minutes == 0 && currentdiff.Seconds == 0 && currentdiff.Hours == 0 && currentdiff.Days == 0)
        {
            totaldcoins = daycoins[0];
        }
      
        // Days counts whole days only, so 23h59m still gives 0 and no reward.
        if (currentdiff.Days >= 1)
        {
            int daynumber = PlayerPrefs.GetInt("DayKey", 0);

            totaldcoins = daycoins[daynumber];
        }
        return totaldcoins;
	}
  /// <summary>
  /// Same rules as CheckDailyCoins, but this one saves the claim.
  /// </summary>
  public static int AddDailyCoins ()
	{
        int totaldcoins = 0;
        TimeSpan currentdiff = GetFromLastTimer();
        if (PlayerPrefs.GetInt("DayKey", 0) > 7)
        {
          //All daily boni are received
            return totaldcoins;
        }
        if (currentdiff.Minutes == 0 && currentdiff.Seconds == 0 && currentdiff.Hours == 0 && currentdiff.Days == 0)
        {
            PlayerPrefs.SetInt("DayKey", 0);
            totaldcoins = daycoins[0];
            // Stores 1 and restarts the timer, so the next claim needs a full day.
            PlayerPrefs.SetInt("DayKey", 1);
            StartTimer();
        }
       
        if (currentdiff.Days >= 1)
        {
            int daynumber = PlayerPrefs.GetInt("DayKey", 0);

            totaldcoins = daycoins[daynumber];
            // For example, DayKey 3 pays daycoins[3] and stores 4.
            PlayerPrefs.SetInt("DayKey", daynumber + 1);

            StartTimer();
        }
        return totaldcoins;
	}

  // This method return day count like 1,2,4....
  public static int GetCurrentDay ()
	{
        return PlayerPrefs.GetInt("DayKey");
	}
}
