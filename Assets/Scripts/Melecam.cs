/*
 * Drives the camera for a melee-kill shot. Each enable picks a shot style: a fixed point that
 * jumps to another after 1.75 s, or a walk along Waypoints. Update always keeps the camera aimed
 * at Camtarget. Timechange gives a short slow motion after a random delay, and Showbloodparticle
 * moves one reused blood particle through the Bloodpos points at the times in timetoshow.
 */
using UnityEngine;
using System.Collections;

public class Melecam : MonoBehaviour {
    public GameObject Camtarget;
    public GameObject[] Points;
    public GameObject[] Waypoints;
    private Vector3 Velocity;
    static float shotstyle;
    int Count;
    bool Looknow;
    public float Slowactinvaluemin=0.75f;
    public float Slowactinvaluemax=1.75f;
    public GameObject[] Bloodpos;
    public float[] timetoshow;
    public GameObject Bloodparticleprefab;
    public GameObject Bloodparticle;
    int i;
    void OnEnable()
    {
        Time.timeScale = 1f;
        GetComponent<Camera>().farClipPlane = 500f;
        // The static shotstyle alternates shot styles on each enable: a fixed point that later
        // jumps, then a moving path.
        if (shotstyle == 0)
        {
            // The integer Random.Range excludes its upper bound, so this picks from all but the
            // last four points, which Changepos uses; Points needs more than four entries.
            transform.position = Points[Random.Range(0, Points.Length-4)].transform.position;
            Invoke("Changepos", 1.75f);
            shotstyle = 1f;
            Looknow = false;
        }
        else
        {
            Looknow = true;
            // Starts at waypoint 5 or 6, so Waypoints needs at least seven entries.
            transform.position = Waypoints[Random.Range(5, 7)].transform.position;
            shotstyle = 0f;
        }
        // The integer Random.Range(0, 1) always returns 0, so the path starts by heading to
        // Waypoints[0].
        Count = UnityEngine.Random.Range(0, 1);
        StartCoroutine(Timechange());
        // The particle is created once and kept in Bloodparticle, then reused on later enables.
        if(Bloodparticleprefab && Bloodparticle==null)
        {
            Bloodparticle = Instantiate(Bloodparticleprefab, Vector3.zero, Quaternion.identity);
            if (Bloodparticle.GetComponent<DestroyAfter>())
            {
                Bloodparticle.GetComponent<DestroyAfter>().destroyAfter = 0.3f;
            }
            Bloodparticle.SetActive(false);
        }
        if (timetoshow.Length>0)
        {
            i = 0;
            // Starts the blood chain: the first burst comes after timetoshow[0] seconds.
            Invoke("Showbloodparticle", timetoshow[i]);
        }
        if (GetComponent<AudioSource>() && !Pausescreen.Ismute)
        {
            GetComponent<AudioSource>().Play();
        }		
    }
    void Update()
    {
        if(Looknow)
        {
            float distance = UnityEngine.Vector3.Distance(transform.position, Waypoints[Count].transform.position);
            // Within 0.75 units the target moves to the next waypoint, wrapping from the last back
            // to the first.
            if (distance < .75f)
            {
                if (Count < Waypoints.Length - 1)
                {
                    Count++;
                }
                else
                {
                    Count = 0;
                }
            }
            // Move our position a step closer to the target.
            var step = 1.5f * Time.deltaTime; // calculate distance to move
            transform.position = Vector3.MoveTowards(transform.position, Waypoints[Count].transform.position, step);
        }
        transform.LookAt(Camtarget.transform);
    }
    void Changepos()
    {
        // Picks one of the last four points.
        transform.position = Points[Random.Range(Points.Length-4, Points.Length)].transform.position;
    }
    IEnumerator Timechange()
    {
        yield return new WaitForSeconds(UnityEngine.Random.Range(Slowactinvaluemin,Slowactinvaluemax));
        // WaitForSeconds uses scaled time, so the 0.5 s at scale 0.35 lasts about 1.43 real
        // seconds.
        Time.timeScale = 0.35f;
        yield return new WaitForSeconds(.5f);
        Time.timeScale = 1f;
    }
    IEnumerator Camshakes()
    {
        yield return new WaitForSeconds(.25f);
        iTween.ShakeRotation(gameObject, iTween.Hash("y", 2, "time", .25f));
        yield return new WaitForSeconds(1f);
        iTween.ShakeRotation(gameObject, iTween.Hash("y", 5, "time", .25f));
        yield return new WaitForSeconds(1.25f);
        iTween.ShakeRotation(gameObject, iTween.Hash("y", 4, "time", .25f));
    }
    void OnDisable()
    {
        // This restores normal speed if the camera is disabled during slow motion, and drops the
        // pending position change and blood bursts; OnEnable schedules them anew.
        Time.timeScale = 1f;
        CancelInvoke();
    }
    void Showbloodparticle()
    {
        if(Bloodparticle)
        {
            // The particle was instantiated without a parent, so its local position equals the
            // world position of the Bloodpos point.
            Bloodparticle.transform.localPosition = Bloodpos[i].transform.position;
            Bloodparticle.SetActive(true);
        }
        // Each burst schedules the next after the following timetoshow entry, so timetoshow needs
        // as many entries as Bloodpos. Example: {0.5, 0.3} gives bursts at 0.5 s and 0.8 s.
        if (Bloodpos.Length>1 && i< Bloodpos.Length-1)
        {
            i++;
            Invoke("Showbloodparticle", timetoshow[i]);
        }
    }
}
