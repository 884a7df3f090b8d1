/*
 * Tracks lives that refill over time and stores them in PlayerPrefs under "GameLifes", with the
 * start of the refill clock under "CounterTime". SetDefaults loads these values and credits
 * refills earned while the game was closed. It then starts a half-second poll of
 * GetTimeDifference, which awards one life per elapsed 900-second period and broadcasts the
 * seconds left through UpdateTimerTextsEvent. DecreaseLive spends a life unless a day-long
 * unlimited purchase or the "GivenLives" key is present, and restarts the clock when lives fall
 * from the maximum. Counts are clamped to 0–10 after each change.
 */
using UnityEngine;
using System;
using System.Globalization;

public class CountTimer : MonoBehaviour {

	public const int MAX_NO_OF_LIVES = 10;
	public const int TimeToGetLife = 900;
	public static int NoOfLives;
	public const string PURCHASE_UNLIMITEDLIVES = "purchase_unlimefdf";
	public DateTime CounterTime;

	private TimeSpan TimeDifference;
	private static CountTimer _instance;
	/// <summary>
	/// Returns the CountTimer found in the scene, or creates one on a new GameObject if none
	/// exists, so callers always get an instance.
	/// </summary>
	public static CountTimer Instance
	{
		get
		{
			if(!_instance)
			{
				_instance = FindObjectOfType(typeof (CountTimer)) as CountTimer;
			}
			
			if(!_instance)
			{
				_instance = new GameObject().AddComponent<CountTimer>();
			}
			return _instance;
		}
	}
	
	public delegate void UpdateTimerTexts(int totalSeconds);
	public static event UpdateTimerTexts UpdateTimerTextsEvent;
	public delegate void UpdateLivesText(int i);
	public static event UpdateLivesText UpdateLivesTextEvent;
	
	// Use this for initialization
	void Start () {
		// Keeps the timer object alive across scene loads.
		DontDestroyOnLoad(this);
	}
	public void AddLives()
	{
		AddLives(2);
	}
	void OnEnable()
	{
	}
	
	void OnDisable()
	{
	}
	
	public void SetDefaults()
	{
		if(!PlayerPrefs.HasKey ("GameLifes"))
			PlayerPrefs.SetInt ("GameLifes",MAX_NO_OF_LIVES);

		NoOfLives = PlayerPrefs.GetInt ("GameLifes");
		
		// Without a stored clock start, the current time is used, so no lives are credited for
		// elapsed time.
		CounterTime = DateTime.Parse(PlayerPrefs.GetString ("CounterTime", DateTime.Now.ToString (CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
		
		if(NoOfLives < MAX_NO_OF_LIVES)
		{
			TimeDifference = DateTime.Now - CounterTime;
			// Counts the whole periods elapsed since the clock start; for example, 2000 seconds
			// gives 2 lives.
			int subTime = (int)(TimeDifference.TotalSeconds / TimeToGetLife);
			NoOfLives +=subTime;
			NoOfLives = Mathf.Clamp(NoOfLives, 0, MAX_NO_OF_LIVES);
			PlayerPrefs.SetInt ("GameLifes",NoOfLives);
			
			subTime = (int)(TimeDifference.TotalSeconds % TimeToGetLife);
			
			// Subtracts the leftover seconds so the clock moves on by whole periods only. With
			// 2000 seconds the remainder is 200, so the clock advances 1800 seconds and those 200
			// count toward the next life.
			TimeDifference = new TimeSpan((int)TimeDifference.TotalDays,TimeDifference.Hours, TimeDifference.Minutes,TimeDifference.Seconds-subTime,TimeDifference.Milliseconds);
			
			CounterTime = CounterTime.Add (TimeDifference);
			PlayerPrefs.SetString ("CounterTime",CounterTime.ToString(CultureInfo.InvariantCulture));
		}
		
		// Polling runs every half second until lives are full.
		InvokeRepeating ("GetTimeDifference",0,0.5f);
	}
	
	void StartTimer()
	{
		NoOfLives--;
		// Only the first life spent from full starts a new clock; later losses keep the running
		// one.
		if(NoOfLives == (MAX_NO_OF_LIVES - 1))
		{
			CounterTime = DateTime.Now;
			PlayerPrefs.SetString ("CounterTime",CounterTime.ToString(CultureInfo.InvariantCulture));
			InvokeRepeating ("GetTimeDifference",0,0.5f);
		}
		
		NoOfLives = Mathf.Clamp(NoOfLives, 0, MAX_NO_OF_LIVES);
		PlayerPrefs.SetInt ("GameLifes",NoOfLives);
	}
	
	public void GetTimeDifference()
	{
		// At full lives the listeners get a last update and polling stops until StartTimer
		// restarts it.
		if(NoOfLives >= MAX_NO_OF_LIVES)
		{
			
			if(CountTimer.UpdateTimerTextsEvent != null)
			{
				CountTimer.UpdateTimerTextsEvent((int)TimeDifference.TotalSeconds);
			}
			CancelInvoke ("GetTimeDifference");
			return;
		}
		// Seconds until the next life: clock start plus 900 minus now, which turns negative once a
		// period has passed.
		TimeDifference = CounterTime.AddSeconds(TimeToGetLife).Subtract(DateTime.Now);
		
		if(TimeDifference.TotalSeconds <= 0)
		{
			// Grants one life per elapsed period and moves the clock on by one period, so a backlog
			// is credited one life per tick and the partial period keeps counting.
			NoOfLives++;
			NoOfLives = Mathf.Clamp(NoOfLives, 0, MAX_NO_OF_LIVES);
			PlayerPrefs.SetInt ("GameLifes",NoOfLives);
			CounterTime = CounterTime.AddSeconds(TimeToGetLife);
			PlayerPrefs.SetString ("CounterTime",CounterTime.ToString(CultureInfo.InvariantCulture));
			TimeDifference =  CounterTime.AddSeconds(TimeToGetLife).Subtract(DateTime.Now);
		}
		
		if(CountTimer.UpdateTimerTextsEvent != null)
		{
			CountTimer.UpdateTimerTextsEvent((int)TimeDifference.TotalSeconds);
		}
	}
	
	/// <summary>
	/// Adds bonus lives, clamps to the maximum and notifies the lives-text listeners; it does not
	/// touch the refill clock.
	/// </summary>
	public void AddLives(int addLives)
	{
		NoOfLives +=addLives;
		NoOfLives = Mathf.Clamp(NoOfLives, 0, MAX_NO_OF_LIVES);
		PlayerPrefs.SetInt ("GameLifes",NoOfLives);

		if(CountTimer.UpdateLivesTextEvent != null)
		{
			CountTimer.UpdateLivesTextEvent(NoOfLives);
		}
	}

	public void DecreaseLive()
	{
		if (PlayerPrefs.HasKey (PURCHASE_UNLIMITEDLIVES)) {
			// The purchase key holds a date string. After a full day the key is removed and lives
			// are spent normally; before that, lives stay at the maximum and nothing is spent.
			if(DateTime.Now.Subtract(DateTime.Parse (PlayerPrefs.GetString (PURCHASE_UNLIMITEDLIVES))).Days>=1)
			{
				PlayerPrefs.DeleteKey(PURCHASE_UNLIMITEDLIVES);
			}

			else
			{
				PlayerPrefs.SetInt ("GameLifes", MAX_NO_OF_LIVES);
				return;
			}
		}
		// While a "GivenLives" key exists, no life is spent.
		if (!PlayerPrefs.HasKey ("GivenLives")) {
			StartTimer ();
			print (">>>>DecreaseLive>>>>");
		}
	}
}
