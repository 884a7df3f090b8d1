/*
 * Spawns Prefabtobeinstantiate at this marker's pose during Awake and copies the marker's
 * inspector settings onto the new object's components. For MoveAI units outside help levels,
 * Getdata first overrides the health from the current level's node in the Levelsdata XML. It also
 * sets the name for named bosses. The XML is parsed once into Leveltarget.xmlDoc and shared.
 * Unnamed units get this spawner's last name character appended. Player, Helienemy and HostageAI2
 * settings are passed on only when the matching child or component exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Xml;


public class Instantiateplayers : MonoBehaviour {
    public GameObject Prefabtobeinstantiate;
    public string AIname = string.Empty;
    public GameObject Movepoint;
    public GameObject Camtobeassigned;
    public float Healthtobeassigned = 40;
    public float Assignspeed = 5;
    public bool Stayhere;//reference to moveai script
    public bool Alwayfire;//refernce to moveai script
    public bool Reachtarget;//reference to moveai script
    public bool Isonhelicopter;//reference to moveai script
    public bool Stayandshoot;//reference to moveai script
    public float Playerrotation;
    GameObject Created;
    GameObject Playerobj;
    public TextAsset textFile;
    public string Playerrelated = "**************";
    void Awake () {
        // Level 4 spawns use speed 5 and every other level uses 8. This replaces any inspector
        // value.
        if(Levelselection.Selectedlevel==4){
            Assignspeed = 5;
        }
        else{
            Assignspeed = 8;
        }
        // Hides the marker's own mesh so only the spawned unit shows.
        if(GetComponent<Renderer>())
            GetComponent<Renderer>().enabled = false;
        if(Prefabtobeinstantiate)
        Created =Instantiate(Prefabtobeinstantiate,transform.position,transform.rotation);
        // A spawner with no prefab assigned spawns nothing.
        if(!Created)
            return;
        if(Created.GetComponent<MoveAI>()){
            if(!Application.loadedLevelName.Contains("Helplevel")){
                Getdata();
            }
            if(AIname != string.Empty){
                Created.name = string.Empty + AIname;
                Created.GetComponent<DisableplayerAI>().Assignitsname();
            }
            else{
                string nam = Created.name;
                // Example: a spawner named "Enemy3" spawning "Soldier(Clone)" renames it
                // "Soldier(Clone)3", so markers ending in different characters give distinct unit
                // names.
                nam = string.Empty + nam +this.name.Substring(this.name.Length-1);
                Created.name = string.Empty + nam;
            }
            if(Movepoint){
                Created.GetComponent<MoveAI>().Movepoint = Movepoint;
            }
            Created.GetComponent<MoveAI>().Speed = Assignspeed;
            Created.GetComponent<MoveAI>().Health = Healthtobeassigned;
            Created.GetComponent<MoveAI>().Stayhere = Stayhere;
            Created.GetComponent<MoveAI>().Alwaysfire = Alwayfire;
            Created.GetComponent<MoveAI>().Reachtarget = Reachtarget;
            Created.GetComponent<MoveAI>().Isonhelicopter = Isonhelicopter;
            Created.GetComponent<MoveAI>().Stayandshoot = Stayandshoot;
        }
        // Playerrotation replaces only the yaw of the Player_backup child; its other local angles
        // are kept.
        if(Created.transform.FindChild("Player_backup")){
            Playerobj  = Created.transform.FindChild("Player_backup").gameObject;
            Playerobj.GetComponent<Player>().Maincam = Camtobeassigned;
            Vector3 Rot = Playerobj.transform.localEulerAngles;
            Rot.y = Playerrotation;
            Playerobj.transform.localEulerAngles = Rot;
        }
        if(GetComponent<Helienemy>()){
            // The spawned object gets its own Helienemy, which holds the same Enemypos and
            // Helicopterobject references as this marker's.
            Created.AddComponent<Helienemy>();
            Created.GetComponent<Helienemy>().Enemypos = GetComponent<Helienemy>().Enemypos;
            Created.GetComponent<Helienemy>().Helicopterobject = GetComponent<Helienemy>().Helicopterobject;
        }
        if(GetComponent<HostageAI2>()){
            Created.GetComponent<HostageAI2>().Hostage = GetComponent<HostageAI2>().Hostage;
            Created.GetComponent<HostageAI2>().Hostagepos = GetComponent<HostageAI2>().Hostagepos;
            Created.GetComponent<HostageAI2>().Timetoshoothostage = GetComponent<HostageAI2>().Timetoshoothostage;
        }
    }
    void Getdata(){
        // Parsed only when the static field is still null, so later spawners reuse the cached
        // document.
        if(Leveltarget.xmlDoc == null){
            TextAsset TextFile1 =  (TextAsset)Resources.Load("Levelsdata");
            Leveltarget.xmlDoc = new XmlDocument();
            Leveltarget.xmlDoc.LoadXml(TextFile1.text);
            Debug.Log("Robin Taken from REsouces2");
        }
        string LevelToLoad = "Levels/Level" + Levelselection.Selectedlevel;
        XmlNodeList nodes = Leveltarget.xmlDoc.SelectNodes(LevelToLoad);
        // Every matching Level node is read in order, so with duplicates the last node's values
        // win. A non-empty AIname marks a boss, which takes Targetname1 and Bosshealth; otherwise
        // Statichealth is used. A missing attribute or non-numeric value throws.
        for (int i = 0; i < nodes.Count; i++)
        {
            if(AIname != string.Empty){
                AIname = nodes[i].Attributes["Targetname1"].Value;
                Healthtobeassigned = float.Parse(nodes[i].Attributes["Bosshealth"].Value);
            }
            else{
                Healthtobeassigned = float.Parse(nodes[i].Attributes["Statichealth"].Value);
            }
        }
    }

}
