/*
 * Runs one level's mission state: timer, enemy spawning, and intro and boss texts. Awake sets the
 * static Mee, loads the level's settings from XML unless the scene is a help level, resets
 * MoveAI's static flags, and schedules the spawn-point scan and the intro text. LateUpdate counts
 * targetseconds down into UIcontrol's timer text and, at zero, can mark the player spotted and
 * stop the timer. Createenemies compares Enemieskilled with the interval settings to activate the
 * helicopter, spawn one boss, or spawn a wave of normal enemies. Each spawn uses the position that
 * Checkspwanpoints picks. Checkforstandshoot collects all MoveAI objects into obj, which
 * Muteallplayershooting later walks.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class Leveltarget : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Awake to the instance that woke last, so the level state is reachable
    /// without a reference.
    /// </summary>
    public static Leveltarget Mee;
    /// <summary>
    /// Loaded from the level's Enemiestokill attribute by Getdata.
    /// </summary>
    public int Noofenemiestokill;
    /// <summary>
    /// Createenemies tests this with modulus checks to choose between helicopter, boss and wave
    /// spawning.
    /// </summary>
    public int Enemieskilled;
    /// <summary>
    /// Set by Getdata from Snipermission; when true, Checkspwanpoints skips distance filtering and
    /// picks among spawn points that are already active.
    /// </summary>
    public bool Issnipermode;
    /// <summary>
    /// Set by Getdata from the Silentmission attribute; any nonzero value means true.
    /// </summary>
    public bool Issilenmission;
    /// <summary>
    /// Rebuilt by Getdata with Targetvalue entries read from Targetname1, Targetname2 and so on;
    /// for example, Targetvalue 3 reads Targetname1 to Targetname3.
    /// </summary>
    public string[] Enemytarget_Name;
    /// <summary>
    /// Indexed by Bosscount in step with Bossenemies, so it needs at least as many entries as
    /// bosses that get spawned.
    /// </summary>
    public string[] Assignnametoboss;
    /// <summary>
    /// When assigned, it takes the place of boss spawning in Createenemies; LateUpdate also uses it
    /// for the bomb timer sound.
    /// </summary>
    public GameObject Helicopterenemy;

    /// <summary>
    /// Once true, LateUpdate stops counting down and stops updating the timer text; it is set when
    /// the countdown reaches zero.
    /// </summary>
    [HideInInspector]
    public bool Stoptimer;
    /// <summary>
    /// Overwritten by Getdata from Spotanim; decides whether the timer running out calls
    /// Player.Mee.Playerspotted.
    /// </summary>
    public bool Isspotanimtoshow = true;
    /// <summary>
    /// Exact kill count at which the helicopter is activated, in addition to every multiple of
    /// Bossspawninterval.
    /// </summary>
    public int Bossbaseonkillcount = 100;
    /// <summary>
    /// Health given to each spawned normal enemy's MoveAI.
    /// </summary>
    public int AIplayerhealth = 10;
    /// <summary>
    /// Health given to each spawned boss's MoveAI.
    /// </summary>
    public int AIBosshealth = 10;
    /// <summary>
    /// Level length in seconds; Awake copies it into targetseconds after Getdata has replaced it.
    /// </summary>
    public int Timeseconds = 300;

    private float startTime;
    private float restSeconds; // how many seconds remain (float) 
    private int roundedRestSeconds; // how many seconds remain (int) 
    private int displaySeconds; // how many seconds should be displayed 
    private int displayMinutes; // how many minutes should be displayed
    private float countDownSeconds;
    /// <summary>
    /// Last formatted time; it is kept while targetseconds is negative, so the display holds its
    /// last value.
    /// </summary>
    private string text;
    /// <summary>
    /// Reduced by Time.deltaTime in every LateUpdate until the level completes or Stoptimer is set.
    /// </summary>
    public float targetseconds = 0f;
    /// <summary>
    /// Prefabs for normal enemies; each wave member picks one at random.
    /// </summary>
    public GameObject[] Normalenemies;
    /// <summary>
    /// Its children are the spawn points; Checkspwanpoints toggles their active state and picks one
    /// of them.
    /// </summary>
    public GameObject Spawnpointscontainer;
    /// <summary>
    /// Remaining spawn budget from Enemiestospawn, reduced by one per enemy or boss. It is checked
    /// only before a wave starts, so a wave spawns all Enemiesperwave enemies even if the budget
    /// runs out partway.
    /// </summary>
    public int Totalenemies;
    public int Enemiesperwave;
    /// <summary>
    /// A wave spawns when Enemieskilled is a multiple of this value; zero throws
    /// DivideByZeroException when that check is reached.
    /// </summary>
    public int Spawninterval;
    /// <summary>
    /// Boss prefabs, spawned in array order through Bosscount.
    /// </summary>
    public GameObject[] Bossenemies;
    /// <summary>
    /// Index of the next boss; once it equals Bossenemies.Length, no further bosses spawn.
    /// </summary>
    public int Bosscount;
    /// <summary>
    /// Boss or helicopter interval in kills; zero throws DivideByZeroException in Createenemies
    /// unless the Bossbaseonkillcount match decides the branch first.
    /// </summary>
    public int Bossspawninterval;
    /// <summary>
    /// Scratch list, cleared at the end of every Checkspwanpoints call.
    /// </summary>
    private List<GameObject> Spawncollection = new List<GameObject>();
    private int Bossspawncount;
    /// <summary>
    /// Keeps its previous value when no spawn point is active, so the next enemy appears at the
    /// last chosen spot (Vector3.zero before any pick).
    /// </summary>
    private Vector3 Spawnposition;
    private int val;
    private int Namecount;
    private int i;
    static Vector3 Playerpos;
    private float distance;
    /// <summary>
    /// Filled and cleared within a single Checkforstandshoot call.
    /// </summary>
    private List<GameObject> Newstandshoots = new List<GameObject>();
    /// <summary>
    /// Replaced by each Checkforstandshoot scan with every active MoveAI object; until the first
    /// scan it holds its serialized contents.
    /// </summary>
    public GameObject []obj;
    private int Count;

    [HideInInspector]
    public int Ischecked;
    public TextAsset textFile;
    private int Xmlenemies;
    private int Xmlenemyindex;
    private int Xmlsniper;
    private int Xmlsilent;
    private int Xmlspot;
    /// <summary>
    /// Parsed once from the Levelsdata resource and shared by all later instances, because Getdata
    /// only loads it while it is null.
    /// </summary>
    public static XmlDocument xmlDoc;
    /// <summary>
    /// Intro text from the Leveltext attribute, shown by Showleveltext(1, ...).
    /// </summary>
    private string Leveltext1;
    /// <summary>
    /// Second text from Additionaltext, shown by Showleveltext with any other count, e.g. when the
    /// helicopter appears.
    /// </summary>
    private string Leveltext2;
    private int Stringcount;
    public string Boss = "*************//*********";

    /// <summary>
    /// Replaced on each Checkforstandshoot call by FindObjectsOfType, so it holds only the MoveAI
    /// components active at that moment.
    /// </summary>
    public MoveAI[] MoveAIComponentHolders;// Declare arrays

    private void Awake()
    {
        Mee = this;
        // Scenes whose name contains Helplevel skip XML loading and keep the Inspector values.
        if (!Application.loadedLevelName.Contains("Helplevel"))
        {
            Getdata();
        }
        // Statics outlive scene loads, so these flags would otherwise carry the previous level's
        // state.
        MoveAI.Isenemyseen = false;
        MoveAI.Islevelcomplete = false;
        MoveAI.Isattacking = false;

        // After two seconds Makecall runs Checkspwanpoints, which sets the spawn points' active
        // states and an initial Spawnposition.
        Invoke("Makecall", 2f);

        // Must follow Getdata so the countdown starts from the level's Timervalue.
        targetseconds = Timeseconds;
        Invoke("Showtextnow", 1f);
        Invoke("runActions", 0.5f);
    }
    void runActions()
    {
    }
    void Showtextnow()
    {
        // Shows the intro text with a 2-second delay, except in help levels.
        if (!Application.loadedLevelName.Contains("Helplevel"))
        {
            Showleveltext(1,2f);
        }
    }
    static List<int> savedList = new List<int>();
    void LateUpdate()
    {
        // RightControl runs the stand-and-shoot check at once.
        if (Input.GetKeyDown(KeyCode.RightControl))
        {
            Checkforstandshoot();
        }
       
        // After completion or a stop, the timer is frozen and its text is no longer refreshed.
        if (MoveAI.Islevelcomplete || Stoptimer)
        {
            return;
        }

        targetseconds -= Time.deltaTime; // calculate how many seconds are left 
        restSeconds = targetseconds;

		if(restSeconds==60)	{		}

		if(restSeconds==0)	{		}

        roundedRestSeconds = Mathf.CeilToInt(restSeconds); // convert the float value 
        // in an int value that is rounded up


        if (roundedRestSeconds == 0) // check if there are seconds left 
        {
            // In tutorial levels the expiry is skipped without setting Stoptimer. The countdown
            // continues below zero, and the text stays frozen because targetseconds is negative.
            if (Level1help.Mee)
            {
                return;
            }
            if (Level2help.Mee)
            {
                return;
            }
            // The timer running out counts as being spotted only if the level's Spotanim flag is
            // set; in either case Stoptimer ends the countdown from the next frame on.
            if (Isspotanimtoshow)
            {
                Player.Mee.Playerspotted();
            }
            Stoptimer = true;
        }

        // Example: 125 rounded seconds give 2 minutes and 5 seconds, formatted below as "02:05".
        displaySeconds = System.Math.Abs(roundedRestSeconds % 60); // calculate the displayed seconds
        displayMinutes = System.Math.Abs(roundedRestSeconds / 60);// calculate the displayed minutes

        if (targetseconds >= 0) // check if the timer is still running  
        {
            text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds); // generate the text to be displayed 
        }
        UIcontrol.Mee.Timertext.text = text;// set the text value 
        // While the rounded time equals 20, for about a second, this calls Playbombtimersound on
        // every frame. It fires only if the helicopter slot holds an Arrowsetup object under a
        // Bombdiffuse parent with a Disablecollider.
        if(Helicopterenemy && roundedRestSeconds==20&&Helicopterenemy.name.Contains("Arrowsetup") && Helicopterenemy.transform.parent.name.Contains("Bombdiffuse") && Helicopterenemy.transform.parent.GetComponent<Disablecollider>())
        {
            Helicopterenemy.transform.parent.GetComponent<Disablecollider>().Playbombtimersound();
        }
    }

    /// <summary>
    /// Takes at most one spawn action per call, testing in order for helicopter, boss, then wave.
    /// Example: with Bossspawninterval 5 and Spawninterval 2, 10 kills spawn a boss, 4 kills a
    /// wave, 3 kills nothing. Zero kills satisfies every modulus.
    /// </summary>
    public void Createenemies()
    {        
        // With a helicopter assigned, this branch wins at every boss interval, so no boss prefabs
        // spawn; the helicopter is activated and the second text is shown again at each match.
        if (Helicopterenemy!=null && (Enemieskilled == Bossbaseonkillcount || Enemieskilled % Bossspawninterval == 0))
        {
            Helicopterenemy.SetActive(true);
            Showleveltext(2,1f);
        }
        else if (Enemieskilled % Bossspawninterval == 0 && Totalenemies > 0)
        {
            // After the last boss, a kill count on a boss interval spawns nothing, not even a
            // wave, because the else-if chain has already been decided.
            if (Bosscount < Bossenemies.Length)
            {                
                // Refreshes Spawnposition before each instantiation.
                Checkspwanpoints();
                GameObject BossobjInstantiate = Instantiate(Bossenemies[Bosscount], Spawnposition , Quaternion.identity);
                // Each boss takes its name from Assignnametoboss at the same index as its prefab.
                BossobjInstantiate.transform.name = "" + Assignnametoboss[Bosscount];
                if (BossobjInstantiate.GetComponent<MoveAI>())
                {
                    BossobjInstantiate.GetComponent<MoveAI>().Health = AIBosshealth;
                }
                if (BossobjInstantiate.GetComponent<DisableplayerAI>())
                {
                    BossobjInstantiate.GetComponent<DisableplayerAI>().Assignitsname();
                }
                Bosscount++;
                Totalenemies--;                
            }
        }
        else if(Enemieskilled%Spawninterval==0 && Totalenemies>0)
        {            
                // Each enemy in the wave gets its own spawn point and random prefab.
                for(int i = 0; i < Enemiesperwave; i++)
                {
                    Namecount++;
                    Checkspwanpoints();                    
                    GameObject objInstantiate = Instantiate(Normalenemies[GetAnEnemyNumb()], Spawnposition , Quaternion.identity);
                    // Appends the running Namecount so names are unique, e.g. "X(Clone)" becomes
                    // "X(Clone)7".
                    objInstantiate.transform.name = "" + objInstantiate.transform.name + Namecount;                         
                    if (objInstantiate.GetComponent<MoveAI>())
                    {
                        objInstantiate.GetComponent<MoveAI>().Health = AIplayerhealth;
                    }
                    Totalenemies--;
                }            
        }
        // In the first tutorial, help step 6 is checked one second later through Callnow.
        if (Level1help.Mee)
        {
            Invoke("Callnow", 1f);
        }

        // Once Isattacking is set, for example by Checkforsilenmission, each spawn is followed a
        // second later by a stand-and-shoot check.
        if (MoveAI.Isattacking)
        {
            Invoke("Checkforstandshoot", 1f);
        }
        // Cleared after every spawn decision; Checkmissionforsilent reads this flag.
        MoveAI.Iskilledbyknife = false;        
    }

    private int GetAnEnemyNumb()
    {
        // The integer Random.Range excludes its upper bound, so the result is a valid index from 0
        // to Length-1.
        val = Random.Range(0, Normalenemies.Length);
        return val;
    }
    void Callnow()
    {
        Level1help.Mee.Checkhelp(6);
    }
    /// <summary>
    /// Outside sniper mode, this recomputes which spawn points are active before picking a random
    /// active one.
    /// </summary>
    void Checkspwanpoints()
    {
        if (!Issnipermode)
        {
            // Within Rangetoactive+5, points count as active when they are more than 5 units ahead
            // in z with Playercount 0, or more than 5 units behind otherwise. Example: player at
            // z=10 and Playercount 0, a point at z=16 is active, one at z=14 is not.
            Playerpos = Player.Mee.transform.position;
            foreach (Transform child in Spawnpointscontainer.transform)
            {
                distance = Vector3.Distance(child.position, Playerpos);
                if (Checkwaypoints.Mee.Playercount == 0)
                {
                    if (distance > (Checkwaypoints.Mee.Rangetoactive + 5f))
                    {
                        child.gameObject.SetActive(false);
                    }
                    else
                    {
                        if (child.position.z > (Playerpos.z + 5f))
                        {
                            child.gameObject.SetActive(true);
                        }
                        else
                        {
                            child.gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    if (distance > (Checkwaypoints.Mee.Rangetoactive + 5f))
                    {
                        child.gameObject.SetActive(false);
                    }
                    else
                    {
                        if (((child.position.z) + 5f) < Playerpos.z)
                        {
                            child.gameObject.SetActive(true);
                        }
                        else
                        {
                            child.gameObject.SetActive(false);
                        }
                    }
                }
            }
            // Second pass: collects the points left active by the filter above.
            foreach (Transform child in Spawnpointscontainer.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    Spawncollection.Add(child.gameObject);
                }
            }
            if (Spawncollection.Count > 0)
            {
                Spawnposition = Spawncollection[Random.Range(0, Spawncollection.Count)].transform.position;
            }
            Spawncollection.Clear();
        }
        else
        {
            // Sniper mode leaves active states alone and picks among the points already active.
            foreach (Transform child in Spawnpointscontainer.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    Spawncollection.Add(child.gameObject);
                }
            }
            if (Spawncollection.Count > 0)
            {
                Spawnposition = Spawncollection[Random.Range(0, Spawncollection.Count)].transform.position;
            }
            Spawncollection.Clear();
        }
    }

    public void Silentkillmission()
    {
        // The player is marked as spotted two seconds after the call.
        Invoke("Playerspot", 2f);        
    }
    void Playerspot()
    {
        Player.Mee.Playerspotted();
    }
    /// <summary>
    /// This counts enemies already standing and shooting. With three or fewer, every free mover is
    /// sent to a new move point; the two inner branches together cover every collected enemy. The
    /// collected list is cleared after every call.
    /// </summary>
    void Checkforstandshoot()
    {
        Count = 0;
        MoveAIComponentHolders = FindObjectsOfType<MoveAI>();// Initialize arrays
        obj = new GameObject[MoveAIComponentHolders.Length];
        for (int i = 0; i < obj.Length; i++)
        {
            obj[i] = MoveAIComponentHolders[i].gameObject;
            // Stationary shooters: Stayandshoot is set and none of Alwaysfire, Reachtarget,
            // Isonhelicopter or Stopnow is.
            if (obj[i].GetComponent<MoveAI>().Stayandshoot&&!obj[i].GetComponent<MoveAI>().Alwaysfire && !obj[i].GetComponent<MoveAI>().Reachtarget && !obj[i].GetComponent<MoveAI>().Isonhelicopter&&!obj[i].GetComponent<MoveAI>().Stopnow)
            {
                Count++;
            }
            // Free movers: none of the five flags is set.
            if (!obj[i].GetComponent<MoveAI>().Alwaysfire && !obj[i].GetComponent<MoveAI>().Reachtarget && !obj[i].GetComponent<MoveAI>().Isonhelicopter && !obj[i].GetComponent<MoveAI>().Stayandshoot && !obj[i].GetComponent<MoveAI>().Stopnow)
            {
                Newstandshoots.Add(obj[i]);
            }
        }
        if (Count <= 3)
        {
            if (Newstandshoots.Count >= 2)
            {
                for (int i = 0; i < Newstandshoots.Count; i++)
                {
                    if (Newstandshoots[i] && !Newstandshoots[i].GetComponent<MoveAI>().Stopnow)
                    {
                        Newstandshoots[i].GetComponent<MoveAI>().Checkfornewmovepoint();
                    }
                }
            }
            else if (Newstandshoots.Count > 0)
            {
                if (Newstandshoots[0] && !Newstandshoots[0].GetComponent<MoveAI>().Stopnow)
                {
                    Newstandshoots[0].GetComponent<MoveAI>().Checkfornewmovepoint();
                }
            }
        }
        Newstandshoots.Clear();
    }
    public void Checkmissionforsilent()
    {
        // A kill is treated as noisy only when it was not silent fire, a melee attack or a knife
        // kill. It then sets Isattacking, which makes Createenemies schedule stand-and-shoot
        // checks.
        if (!UIcontrol.Issilentfire && !Player.Mee.Ismeleeattack && !MoveAI.Iskilledbyknife)
        {
            Checkforsilenmission();
        }        
    }
    public void Checkforsilenmission()
    {
        MoveAI.Isattacking = true;
    }

    public void Muteallplayershooting()
    {
        // Walks the objects from the last Checkforstandshoot scan; destroyed entries fail Unity's
        // null test and are skipped.
        for (int i = 0; i < obj.Length; i++)
        {
            if (obj[i] && obj[i].GetComponent<AudioSource>())
            {
                obj[i].GetComponent<AudioSource>().mute = true;
            }
        }
    }
    void Makecall()
    {
        Checkspwanpoints();
    }
    void Getdata()
    {
        // Only the first call parses the XML; later levels reuse the static document.
        if (xmlDoc == null)
        {
            TextAsset txtAsset = (TextAsset)Resources.Load("Levelsdata");
            xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(txtAsset.text);
            Debug.Log("Data Taken from REsouces2");
        }
        // Example: Selectedlevel 4 gives "Levels/Level4". If no node matches, the Inspector values
        // stay; if several match, the last one wins, since each overwrites the fields.
        string levelPath = "Levels/Level"+Levelselection.Selectedlevel;
        XmlNodeList nodelist = xmlDoc.SelectNodes(levelPath);
        for (int i = 0; i < nodelist.Count; i++)
        {
            // A missing attribute makes the indexer return null and throws NullReferenceException;
            // a non-numeric value makes int.Parse throw FormatException.
            Timeseconds = int.Parse(nodelist[i].Attributes["Timervalue"].Value);
            AIplayerhealth = int.Parse(nodelist[i].Attributes["Dynamichealth"].Value);
            AIBosshealth = int.Parse(nodelist[i].Attributes["Bosshealth"].Value);

            Noofenemiestokill = int.Parse(nodelist[i].Attributes["Enemiestokill"].Value);

            Totalenemies = int.Parse(nodelist[i].Attributes["Enemiestospawn"].Value);
            Spawninterval = int.Parse(nodelist[i].Attributes["Enemiespawninterval"].Value);            
            Xmlenemies = int.Parse(nodelist[i].Attributes["Targetvalue"].Value);
            Xmlsilent = int.Parse(nodelist[i].Attributes["Silentmission"].Value);
            Xmlsniper = int.Parse(nodelist[i].Attributes["Snipermission"].Value);
            Xmlspot = int.Parse(nodelist[i].Attributes["Spotanim"].Value);


            Bossbaseonkillcount = int.Parse(nodelist[i].Attributes["Bossonkill"].Value);
            Bossspawninterval = int.Parse(nodelist[i].Attributes["Bossspawn"].Value);
            Leveltext1 = nodelist[i].Attributes["Leveltext"].Value;
            Leveltext2 = nodelist[i].Attributes["Additionaltext"].Value;
            if (Xmlenemies > 0)
            {
                if (("" + Xmlenemies) != string.Empty)
                {
                    Enemytarget_Name = new string[Xmlenemies];
                    for (int j = 0; j < Enemytarget_Name.Length; j++)
                    {
                        Enemytarget_Name[j] = nodelist[i].Attributes["Targetname" + (j+1)].Value;
                    }
                }
            }

            // Each mission flag is true for any nonzero value.
            if (Xmlsniper != 0)
            {
                Issnipermode = true;
            }
            else
            {
                Issnipermode = false;
            }
            if (Xmlsilent != 0)
            {
                Issilenmission = true;
            }
            else
            {
                Issilenmission = false;
            }
            if (Xmlspot != 0)
            {
                Isspotanimtoshow = true;
            }
            else
            {
                Isspotanimtoshow = false;
            }
        }
    }
    public void Showleveltext(int Textcount,float delay)
    {
        // Count 1 shows the intro text and schedules Makeidle; any other count shows Leveltext2
        // and hides the OK button.
        if (Textcount == 1)
        {
            UIcontrol.Mee.Initialtext.transform.FindChild("Text").GetComponent<TextMesh>().text = Leveltext1;
            Invoke("Makeidle", delay+2.75f);   
        }
        else
        {
            if(UIcontrol.Mee.Initialtext.transform.FindChild("Okbtn"))
            {
                UIcontrol.Mee.Initialtext.transform.FindChild("Okbtn").gameObject.SetActive(false);
            }
            UIcontrol.Mee.Initialtext.transform.FindChild("Text").GetComponent<TextMesh>().text = Leveltext2;
        }
        // A text of exactly one space keeps the panel hidden, but with count 1 Makeidle is still
        // scheduled.
        if (UIcontrol.Mee.Initialtext.transform.FindChild("Text").GetComponent<TextMesh>().text != " ")
        {
            UIcontrol.Mee.Initialtext.SetActive(true);
            // Sequence: instantly transparent, snapped to y 1.5 after 0.25 s, faded in from
            // delay+1 s, faded out from delay+3.5 s. With delay 2 it is fully visible at 3.5 s,
            // Makeidle runs at 4.75 s, and the fade-out is scheduled at 5.5 s.
            iTween.FadeTo(UIcontrol.Mee.Initialtext, iTween.Hash("a", 0, "time", 0.001, "delay", 0));
            iTween.MoveTo(UIcontrol.Mee.Initialtext, iTween.Hash("y", 1.5, "time", 0.01, "delay",0.25));
            iTween.FadeTo(UIcontrol.Mee.Initialtext, iTween.Hash("a", 1, "time", 0.5, "delay", delay+1f));
            iTween.FadeTo(UIcontrol.Mee.Initialtext, iTween.Hash("a", 0, "time", 0.5, "delay", delay+3.5));            
        }
    }
    void Makeidle()
    {
        if(UIcontrol.Mee.Initialtext.transform.FindChild("Okbtn"))
        {
            UIcontrol.Mee.Initialtext.transform.FindChild("Okbtn").gameObject.SetActive(true);
        }
        // Pauses the game; Invoke runs on scaled time, so further invokes in this class wait until
        // the time scale is raised again.
        Time.timeScale = 0f;
    }
}
