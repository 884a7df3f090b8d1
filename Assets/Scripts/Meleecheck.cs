/*
 * Sets the parent Meleeclick's Hitcount to 1 when a 2D collider whose name contains Yellow enters,
 * and back to 0 when any collider leaves.
 */
using UnityEngine;

public class Meleecheck : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.transform.name.Contains("Yellow"))
        {
            transform.parent.GetComponent<Meleeclick>().Hitcount = 1;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {        
            transform.parent.GetComponent<Meleeclick>().Hitcount = 0;        
    }
}
