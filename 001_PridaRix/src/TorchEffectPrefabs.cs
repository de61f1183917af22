/*
 * Holds the fire, ice and poison sword effect prefabs in a singleton that persists across scene
 * loads.
 */
using UnityEngine;

public class TorchEffectPrefabs : MonoBehaviour
{
    static TorchEffectPrefabs _instance = null;

    /// <summary>
    /// Searches the scene when Awake has not run yet, and returns null if no instance exists.
    /// </summary>
    public static TorchEffectPrefabs Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(TorchEffectPrefabs)) as TorchEffectPrefabs;

                if (_instance == null)
                {
                    return null;
                }
            }

            return _instance;
        }
    }

    public Transform _swordElemental_Fire;
    public Transform _swordElemental_Ice;
    public Transform _swordElemental_Poison;

    void Awake()
    {
        // The first instance is kept, so a later copy destroys itself.
        if (_instance != null && _instance != this)
        {
            Destroy(transform.gameObject);
            return;
        }
        _instance = this;

        DontDestroyOnLoad(transform.gameObject);
        DontDestroyOnLoad(this);
    }
}
