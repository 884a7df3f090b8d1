/*
 * Runs a melee timing dial that spins until a hit is scored. Checkstatus scores a hit only while
 * Meleecheck reports an overlap with a yellow zone. A hit moves the static Clickcount to the next
 * yellow, adds bonus points, and adds one to the silent-kill total in PlayerPrefs.
 */
using UnityEngine;

public class Meleeclick : MonoBehaviour {
    public float Maxvalue;
    public float Minvalue = 20f;
    private float Rotationvalue=30f;
    public bool Ismeleenow;
    public int Hitcount;
    public static bool Returnrotation;
    public GameObject[] Allyellows;
    public static int Clickcount;
    private RaycastHit hit;
    private Ray ray;
    // Use this for initialization
    void Awake () {
        
    }
    void OnEnable()
    {
        Ismeleenow = false;
        // Rotating by zero leaves the rotation as it was, so the dial resumes from its last angle.
        transform.Rotate(0f, 0f, 0f);
        Setyellows(Clickcount);
    }

    public void Checkstatus()
    {              
        if (Hitcount == 1 && !Ismeleenow)
        {
            // Below three clicks the bonus is Meleecountselected*100, e.g. 200 for type 2. At
            // three it stays on the third yellow, resets the melee type to 1 in UIcontrol, and
            // adds a flat 100.
            if (Clickcount < 3)
            {
                Clickcount++;
                Setyellows(Clickcount);
                UIcontrol.Extrabonus += Meleepage.Meleecountselected * 100;
            }
            else
            {
                Meleepage.Meleecountselected = 1;
				if(UIcontrol.Mee)
				{
					UIcontrol.Mee.Meleetypeattack = Meleepage.Meleecountselected;
					UIcontrol.Mee.InitialMeleetypeattack = Meleepage.Meleecountselected;
				}
                Clickcount = 3;
                Setyellows(Clickcount);
                UIcontrol.Extrabonus +=  100f;
            }
            // Stops the dial and blocks repeat hits until LeftControl or a re-enable clears the
            // flag.
            Ismeleenow = true;
            // Lifetime silent-kill count, stored under the key held in
            // Upgradepage.Totalsilentkills.
            int Totalsilentkillstrack = PlayerPrefs.GetInt(Upgradepage.Totalsilentkills);
            Totalsilentkillstrack++;
            PlayerPrefs.SetInt(Upgradepage.Totalsilentkills, Totalsilentkillstrack);
        }
    }
    // Update is called once per frame
    void LateUpdate ()
    {
        if (!Ismeleenow)
        {
            // Turns 6 degrees per frame rather than per second, so the spin speed follows the
            // frame rate.
            transform.Rotate(0f, 0f, -6f);
        }
        if (Input.GetKeyDown(KeyCode.RightControl))
        {
            Checkstatus();
        }
        if (Input.GetKeyDown(KeyCode.LeftControl))
        {
            Ismeleenow = false;
        }
    }
    /// <summary>
    /// Activates only the yellow at index Num; a Num outside the array hides them all.
    /// </summary>
    void Setyellows(int Num)
    {
        for(int i = 0; i < Allyellows.Length; i++)
        {
            if(i==Num)
            {
                Allyellows[i].SetActive(true);
            }
            else
            {
                Allyellows[i].SetActive(false);
            }
        }
    }

}
