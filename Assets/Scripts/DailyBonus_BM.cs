/*
 * Drives the daily-bonus panel from the day count that DailyBonus keeps in PlayerPrefs. Awake
 * collects the dailyBonusObj_BM slots, greys them all, ticks each claimed day, whitens and labels
 * the next day to claim, works out the scrollbar position and hides the panel. Open and Close show
 * or hide the panel and the ad video icon, and each enable replays the entry tweens. ClaimBonus
 * credits the coins from DailyBonus.AddDailyCoins, ticks the slot just claimed, then closes the
 * panel and shows the success popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyBonus_BM : MonoBehaviour {

    public GameObject[] objectsType2,objectsType3;
    public Scrollbar _scrollBar;
    public GameObject bonusBtnsHolder;
    public dailyBonusObj_BM[] objects;
    public Text rewardTxt;
    public int TodayReward;
    public static bool dailyBonusOpened;
    public static DailyBonus_BM Instance;
    private float scrollToSet, val = 1000;
    public GameObject sucessPop;

    void Awake () {
        Instance = this;
       
        // Slot order follows the child order under bonusBtnsHolder, so child index i stands for
        // day i.
        objects = bonusBtnsHolder.GetComponentsInChildren<dailyBonusObj_BM>();
     
        for (int i = 0; i < objects.Length; i++)
        {
            Image[] imgs = objects[i].GetComponentsInChildren<Image>();
            foreach (Image img in imgs)
            {
                img.color = Color.grey;
            }

            objects[i].dayTxt.gameObject.SetActive(false);
        }
      
        
        // GetCurrentDay counts the days already claimed, so this index is the next day to claim (none once all are claimed).
        if (DailyBonus.GetCurrentDay() < objects.Length) objects[DailyBonus.GetCurrentDay()].dayTxt.gameObject.SetActive(true);
        for(int i=0;i< DailyBonus.GetCurrentDay(); i++)
        {
            objects[i].tick.gameObject.SetActive(true);
        }
        // Empty when every day is claimed, so no slot turns white.
        Image[] nextDayImgs = DailyBonus.GetCurrentDay() < objects.Length ? objects[DailyBonus.GetCurrentDay()].GetComponentsInChildren<Image>() : new Image[0];
        foreach (Image img in nextDayImgs)
        {
            img.color = Color.white;
        }

        // Because the panel is hidden here, Start first runs when Open activates it.
        gameObject.SetActive(false);
        sucessPop.SetActive(false);
        // Fraction of days claimed: with 3 of 8 claimed this is 3/8 = 0.375, and the float casts
        // stop integer division from truncating it to 0.
        scrollToSet = (float)DailyBonus.GetCurrentDay() / (float)objects.Length;
    }


    void Start()
    {
        _scrollBar.value = scrollToSet;
        Debug.Log("ScrollVal" + scrollToSet + " total" + objects.Length);
        Invoke("SetScrollVal", 0.5f);
    }


    void SetScrollVal()
    {
        _scrollBar.value = scrollToSet;
    }

    void OnEnable()
    {
        _scrollBar.value = scrollToSet;
        float scaleDelay=0.5f;
        foreach (GameObject go in objectsType2)
        {
            iTween.Stop(go);
            // Staggers the slot pop-ins: the first starts after 0.5 s, the next after 0.7 s, then
            // 0.9 s, and so on.
            iTween.ScaleFrom(go, iTween.Hash("Scale", Vector3.zero, "time", 1.0f, "delay", scaleDelay));
            scaleDelay += 0.2f;
        }
        foreach (GameObject go in objectsType3)
        {
            iTween.Stop(go);
            iTween.FadeFrom(go, iTween.Hash("a", 0, "time", 1.0f));           
        }

        dailyBonusOpened = true;
    }

    public void Close()
    {
        gameObject.SetActive(false);
        Adunion4Unity.Instance.ShowVideoIcon (Adunion4Unity.IconType.LEFT);
    }

    public void Open()
    {
        gameObject.SetActive(true);
        Adunion4Unity.Instance.HiddenVideoIcon ();
    }

    // used in ui button
    public void OpenMenu()
    {
       Close();
    }


    // used in ui button
    public void ClaimBonus()
    {
        // AddDailyCoins returns 0 when no bonus is due, which leaves the saved cash unchanged.
        PlayerPrefs.SetInt(Upgradepage.Earnedcash,PlayerPrefs.GetInt(Upgradepage.Earnedcash)+DailyBonus.AddDailyCoins());
        if (GameObject.Find("Cashtext"))
        {
            GameObject.Find("Cashtext").GetComponent<TextMesh>().text = PlayerPrefs.GetInt(Upgradepage.Earnedcash).ToString();
        }

        Debug.Log("--Current Dayis== " + DailyBonus.GetCurrentDay());
        // Once AddDailyCoins has advanced the day count, the slot just claimed sits at that count
        // minus one.
        objects[DailyBonus.GetCurrentDay() - 1].tick.gameObject.SetActive(true);
        Invoke("Close", 0.5f);
        Invoke("ShowSuccess", 0.5f);
    }
    void ShowSuccess()
    {
        if (sucessPop) {
            sucessPop.SetActive (true);
            iTween.MoveFrom (sucessPop, iTween.Hash ("y", sucessPop.transform.position.y - 5.0f, "time", 1));
            iTween.FadeFrom (sucessPop, iTween.Hash ("a", 0, "time", 0.5f));
            iTween.FadeTo (sucessPop, iTween.Hash ("a", 0, "time", 0.5f, "delay", 2.5f));
            // The fade-out ends at 3 s; after the destroy, a later call sees sucessPop as null and
            // skips.
            Destroy (sucessPop, 4);
        }
    }
}
