/*
 * A singleton that persists across scene loads and holds effect prefabs for each weapon type
 * (sword, bow, claw) and element, each with a ScaleUp variant, plus two shared materials. It is
 * located the same way as TorchEffectPrefabs.
 */
using UnityEngine;

public class TorchGlobalPrefabs : MonoBehaviour
{
	static TorchGlobalPrefabs _instance = null;
	
	/// <summary>
	/// Located lazily with FindObjectOfType when accessed before Awake, and null when no instance
	/// exists in the loaded scenes.
	/// </summary>
	public static TorchGlobalPrefabs Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(TorchGlobalPrefabs)) as TorchGlobalPrefabs;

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
	
	public Transform _swordElemental_Fire_ScaleUp;
	public Transform _swordElemental_Ice_ScaleUp;
	public Transform _swordElemental_Poison_ScaleUp;
	
	public Transform _bowElemental_Fire;
	public Transform _bowElemental_Ice;
	public Transform _bowElemental_Poison;
	
	public Transform _bowElemental_Fire_ScaleUp;
	public Transform _bowElemental_Ice_ScaleUp;
	public Transform _bowElemental_Poison_ScaleUp;
	
	public Transform _clawElemental_Fire;
	public Transform _clawElemental_Ice;
	public Transform _clawElemental_Poison;
	
	public Transform _clawElemental_Fire_ScaleUp;
	public Transform _clawElemental_Ice_ScaleUp;
	public Transform _clawElemental_Poison_ScaleUp;
	
	public Material _xRayMat;
	public Material _deathDissolveMat;

	void Awake()
	{
		// Both the object and the component are kept across scene loads, so the references outlive
		// scene changes; a copy loaded later overwrites _instance.
		_instance = this;

		DontDestroyOnLoad(transform.gameObject);
		DontDestroyOnLoad(this);
	}
}
