/*
 * Holds one bonus day's tick image, own image and day label.
 */
using UnityEngine;
using UnityEngine.UI;

public class dailyBonusObj_BM : MonoBehaviour {

    public Image tick, thisImg;
    public Text dayTxt;

}
