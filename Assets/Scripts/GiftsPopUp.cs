/*
 * Controls a gifts pop-up. On wake it starts a looping wobble on the gifts button, hides that
 * button and deactivates itself, recording the button's local position so SetGiftOrgPos can
 * restore it after SetInUpgradePos moves it. Show and Close fade the pop-up in and out, and Close
 * deactivates it through an iTween callback.
 */
using UnityEngine;

public class GiftsPopUp : MonoBehaviour {
    
    public static GiftsPopUp Instance;

    public GameObject giftsBtn;
    public Vector3 giftOrgPos;
    public GameObject[] gifts;

    Ray ray;
    RaycastHit hit;

    public Camera targetCam;
	public static string newGameId = string.Empty;
    void Awake(){
        Instance = this;
        // Rotates the button's first child to z -10 and back without end, taking 1 s each way.
        iTween.RotateTo(giftsBtn.transform.GetChild(0).gameObject, iTween.Hash("z", -10f, "time", 1, "loopType", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));

        CheckGiftsAvail();
        this.gameObject.SetActive(false);
        // Deactivating the object does not stop this method, so the position is still recorded.
        getGiftOrgPos();
    }

    void getGiftOrgPos(){
        giftOrgPos = giftsBtn.transform.localPosition;
    }

    public void SetGiftOrgPos(){
        giftsBtn.transform.localPosition = giftOrgPos;
        Debug.Log("Set GiftBtnOrgPos..");
    }

    public void SetInUpgradePos(){
        // Moves in local space to y -46.4 after a 2 s delay.
        iTween.MoveTo(giftsBtn, iTween.Hash("y", -46.4f, "time", 1, "delay", 2f, "islocal", true));
    }

    void OnEnable(){
        
    }

    void CheckGiftsAvail(){

        giftsBtn.SetActive(false);
    }

    void Fade(GameObject obj, string str){

        SpriteRenderer[] sprites = obj.GetComponentsInChildren<SpriteRenderer>();

        float fadeAmt = 0;

        // Any string other than "in" gives half alpha.
        if(str == "in"){
            fadeAmt = 1;
        } else {
            fadeAmt = 0.5f;
        }
        foreach (var _sprite in sprites) {

            Color clr = _sprite.color;
            clr.a = fadeAmt;
            _sprite.color = clr;

        }

        TextMesh[] txts = obj.GetComponentsInChildren<TextMesh>();
        foreach (var _txt in txts) {

            Color clr = _txt.color;
            clr.a = fadeAmt;
            _txt.color = clr;

        }

    }

    public void Show(){
        this.gameObject.SetActive(true);

        iTween.FadeTo(this.gameObject, iTween.Hash("a", 1, "time", .5f));

        float startAmt = .25f;
        // Each gift pops in 0.1 s after the one before; for example, the third starts at 0.45 s.
        foreach (var gift in gifts) {
            iTween.ScaleFrom(gift, iTween.Hash("scale", Vector3.zero, "time", 0.4f, "delay", startAmt, "easeType", iTween.EaseType.easeOutBack));

            startAmt += .1f;
        }

        CheckGiftsAvail();
    }

    public void Close(){
        // iTween calls Hide by name on this object when the fade ends, so renaming Hide stops the
        // pop-up from deactivating.
        iTween.FadeTo(this.gameObject, iTween.Hash("a", 0, "time", .3f, "delay", .3f, "oncomplete", "Hide", "oncompletetarget", this.gameObject));
    }

    void Hide(){
        this.gameObject.SetActive(false);
    }



	// Update is called once per frame
	void Update () {
	
	}

    void addGiftAmount (){
        PlayerPrefs.SetInt(Upgradepage.Earnedcash, PlayerPrefs.GetInt(Upgradepage.Earnedcash) + 1000);
        // The text is refreshed only when Totalcash is assigned; the cash is saved either way.
        if(Upgradepage.Mee.Totalcash)
            Upgradepage.Mee.Totalcash.text = PlayerPrefs.GetInt(Upgradepage.Earnedcash).ToString();
    }

}
