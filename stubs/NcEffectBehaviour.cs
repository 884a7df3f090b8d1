// Stands in for the effects plug-in's (FX Maker) base class NcEffectBehaviour: the scripts only derive from it.
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour
{
}
