/*
 * Stores inspector-set item drop groups and timing values; its Awake and Start overrides are
 * empty, so the base versions do not run.
 */
using UnityEngine;

public class ItemSpawnerBehaviour : TorchCharacterController 
{
	public TorchItemDef.ItemDropGroup[]		_listItemDropGroups;
	public float							_initialDelay = 1f;
	public float							_respwanInterval = 5f;

	#region MonoBehaviour implementatioin
	protected override void Awake()
    {
		
	}
	
	protected override void Start()
    {
    }
	#endregion
	
}
