/*
 * Subclass of NcEffectBehaviour whose Unity callback methods all have empty bodies.
 */
using UnityEngine;

public class EffectScriptSample : NcEffectBehaviour
{
	void Awake () 
    {

	}
	
	void Start () 
    {
	
	}

    void Update()
    {
	}

    void FixedUpdate()
    {

    }

    public void LateUpdate()
    {

    }

    void OnDrawGizmos()
    {
       
    }
}
