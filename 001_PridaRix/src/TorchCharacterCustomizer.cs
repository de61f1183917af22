using UnityEngine;
using TorchItemDef;

// puts the equipped weapon and clothes on the character model:
// the weapon prefab "Weapon/<item name>" under the weapon slots, the clothes material
// "Parts/<item name>" on the renderer of the part's slot.
public class TorchCharacterCustomizer : MonoBehaviour
{
	[System.Serializable]
	public class PartSlot
	{
		public ItemCategory		_category;
		public Renderer			_renderer;
	}

	public PartSlot[]	_partSlots;

	private Transform	_leftWeaponObj;
	private Transform	_rightWeaponObj;

	public void LoadWeapon( string weaponName, ItemData.OptionName elementalOption )
	{
		TorchCharacterController charController = GetComponent<TorchCharacterController>();
		if( null == charController )
			return;

		GameObject weaponPrefab = Resources.Load( "Weapon/" + weaponName ) as GameObject;
		if( null == weaponPrefab )
		{
			TorchLogger.LogWarning( "cannot find weapon prefab - " + weaponName );
		}
		else
		{
			_leftWeaponObj = ReplaceWeapon( charController._leftWeapon, _leftWeaponObj, weaponPrefab );
			_rightWeaponObj = ReplaceWeapon( charController._rightWeapon, _rightWeaponObj, weaponPrefab );
		}

		charController._currWeaponElementalOption = elementalOption;
		charController.ShowWeaponEffect( false );
	}

	Transform ReplaceWeapon( Transform slot, Transform prevWeapon, GameObject weaponPrefab )
	{
		if( null == slot )
			return null;

		if( null != prevWeapon )
		{
			prevWeapon.parent = null;
			Destroy( prevWeapon.gameObject );
		}

		GameObject newWeapon = Instantiate( weaponPrefab, slot.position, slot.rotation ) as GameObject;
		newWeapon.transform.parent = slot;
		newWeapon.transform.localPosition = Vector3.zero;
		newWeapon.transform.localRotation = Quaternion.identity;
		newWeapon.layer = slot.gameObject.layer;
		return newWeapon.transform;
	}

	public void LoadCustomizingPart( ItemData itemData )
	{
		if( null == itemData || null == _partSlots )
			return;

		Material partMat = Resources.Load( "Parts/" + itemData.name ) as Material;
		if( null == partMat )
		{
			TorchLogger.LogWarning( "cannot find part material - " + itemData.name );
			return;
		}

		foreach( PartSlot slot in _partSlots )
		{
			if( null != slot && slot._category == itemData.category && null != slot._renderer )
				slot._renderer.material = partMat;
		}

		// the hit color flash restores the colors saved here
		TorchCharacterController charController = GetComponent<TorchCharacterController>();
		if( null != charController )
			charController.CollectAllSkinnedMeshes();
	}
}
