/*
 * Weapon item: SetRandomOption copies the attack range from the item data and rolls extra options.
 * Fire, poison and ice resist values are split into two parts and scaled separately.
 */
using UnityEngine;
using System.Collections.Generic;
using TorchItemDef;
using obritia.Game;

public class TorchItemBehaviour_Weapon : TorchItemBehaviour
{			
	public uint _attackMinVal;
	public uint _attackMaxVal;
	public Dictionary<TorchItemDef.ItemData.OptionName, ItemOption> _options = new Dictionary<ItemData.OptionName, ItemOption>();
	
	public override void SetRandomOption(){
		// Adding 0.1 before the cast makes a stored 11.95 become 12 rather than 11.
		_attackMinVal = (uint)( _itemData.unionValueMin + 0.1f );
		_attackMaxVal = (uint)( _itemData.unionValueMax + 0.1f );
		
		int addCount = _itemData.GetAddOptionCount();
		for( int i=0; i<addCount;  ){
			ItemData.OptionName optName = (ItemData.OptionName)UnityEngine.Random.Range(0,13);
			if( !(_itemData.options.ContainsKey(optName) ) ){
				continue;	
			}
			
			if ( _options.ContainsKey(optName) )
				continue;
			
			int baseImplicitStat = _itemData.options[optName];
			
			int optionStat = baseImplicitStat;
			if( optName != ItemData.OptionName.FIRE_RESIST && optName != ItemData.OptionName.POISON_RESIST && optName != ItemData.OptionName.ICE_RESIST )
				optionStat = (int)(baseImplicitStat*UnityEngine.Random.Range(0.8f,1.0f) + 0.1f);
			else{
				// Resist values pack two numbers as whole*100 + remainder, and each part is scaled
				// on its own and repacked. Example: 1250 splits into 12 and 50, which at factor
				// 0.9 become 10 and 45, giving 1045.
				int baseval = (int)(baseImplicitStat/100);
				int baseval_per = baseImplicitStat % 100;
				
				int optionStat_val = (int)(baseval*UnityEngine.Random.Range(0.8f,1.0f) + 0.1f);
				int optionStat_per = (int)(baseval_per*UnityEngine.Random.Range(0.8f,1.0f) + 0.1f);
				
				optionStat = (int)(optionStat_val * 100 + optionStat_per );
			}
				
			if( optionStat == 0 )
				optionStat = 1;
			
			ItemOption newOption = new ItemOption();
			newOption.index = (uint)optName;
			newOption.val = optionStat;
			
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
