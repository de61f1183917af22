/*
 * Clothing item: using it loads the item onto the character as a customized part. SetRandomOption
 * rolls the armor value and extra options.
 */
using UnityEngine;
using System.Collections.Generic;
using TorchItemDef;
using obritia.Game;

public class TorchItemBehaviour_Cloth : TorchItemBehaviour
{			
	public uint _armorVal;
	public Dictionary<TorchItemDef.ItemData.OptionName, ItemOption> _options = new Dictionary<ItemData.OptionName, ItemOption>();
    public string _wearingSetName;
		
	public override void Use( TorchCharacterController charController ){
		TorchCharacterCustomizer customizer = charController.transform.GetComponent<TorchCharacterCustomizer>();
		if( customizer == null ){
			TorchLogger.LogWarning("there is no character customizer in pc.");
			return;
		}
		customizer.LoadCustomizingPart( _itemData );
	}
	
	public override void SetRandomOption(){
		// Adding 0.5 before the uint cast rounds the rolled armor value to the nearest whole
		// number.
		_armorVal = (uint)( UnityEngine.Random.Range( _itemData.unionValueMin, _itemData.unionValueMax ) + 0.5f);
		int addCount = _itemData.GetAddOptionCount();
		// i advances only when an option is added, so names missing from the item data or already
		// rolled are drawn again.
		for( int i=0; i<addCount;  ){
			ItemData.OptionName optName = (ItemData.OptionName)UnityEngine.Random.Range(0,13);
			if( !(_itemData.options.ContainsKey(optName) ) ){
				continue;	
			}
			
			if ( _options.ContainsKey(optName) )
				continue;
			
			int baseImplicitStat = _itemData.options[optName];
			int optionStat = (int)(baseImplicitStat*UnityEngine.Random.Range(0.8f,1.0f) + 0.5f);
			if( optionStat == 0 )
				optionStat = 1;
			ItemOption newOption = new ItemOption();
			newOption.index = (uint)optName;
			newOption.val = optionStat;
			
			// The i-th added option takes the i-th quest id and starts locked with a quest count
			// of 0.
			if( null != _itemData.questList  && _itemData.questList.Count> 0 && i < _itemData.questList.Count ){
				newOption.locked = true;
				newOption.questId = (uint)(_itemData.questList[i]._id);
			}else{
				newOption.locked = false;
				newOption.questId = 0;
			}
			newOption.questCount = 0;
			
			_options.Add( optName, newOption );
			++i;
		}
	}
}
