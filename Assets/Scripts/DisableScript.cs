/*
 * Hides its GameObject DisableTime seconds after each time it is enabled.
 */
using UnityEngine;

public class DisableScript : MonoBehaviour 
{

    public float DisableTime;

    void OnEnable()
    {
        Invoke("DeactivateGameObject", DisableTime);
    }

    void DeactivateGameObject()
    {
        gameObject.SetActive(false);
    }

}
