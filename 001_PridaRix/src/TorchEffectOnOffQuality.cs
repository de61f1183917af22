/*
 * Turns this effect and its children off at load unless high quality is set.
 */
using UnityEngine;

public class TorchEffectOnOffQuality : MonoBehaviour
{
    void Awake()
    {
        if (!TorchQualitySetting.Instance.IsHighQuality())
        {
            transform.gameObject.SetActiveRecursively(false);
        }
    }

}
