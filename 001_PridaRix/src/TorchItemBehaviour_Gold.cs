/*
 * Gold drop whose amount is rolled in Start. A value in the item's range is scaled by the level
 * gold rate and the saved drop-gold multiplier, then rounded when shown as "N g" or added to the
 * player's gold.
 */
using UnityEngine;
using TorchItemDef;

public class TorchItemBehaviour_Gold : TorchItemBehaviour 
{
	private float _val;
	
	protected override void Start() {
		base.Start();
		
		_val = UnityEngine.Random.Range( _itemData.unionValueMin, _itemData.unionValueMax );
		_val *= ProtoLevelSceneHandler.Instance._levelConfig._goldRate;
		_val *= PridaRix.ZensaDexData.DropGoldQuantityPer;
	}
	
	public override void Use( TorchCharacterController charController ){
		TorchPCLocalController pc = (TorchPCLocalController)charController;
		if( null == pc ){
			return;
		}
		pc.UpdateGold( (int)(_val+0.5f) );
	}
	
	public override void DisplayItemName(){
		int goldVal = (int)(this._val+0.5f);
		string goldStr = goldVal.ToString() + " g";
		_uiController.ShowItemName( transform, goldStr );
	}
}
