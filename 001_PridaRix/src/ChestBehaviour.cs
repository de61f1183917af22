/*
 * A chest that, when used, drops its own items and the level's items around itself. In single
 * time-attack mode it first sets the drop chance of equipable items to zero.
 */
using UnityEngine;

public class ChestBehaviour : BgObjBehaviour {
	
	public TorchItemDef.ItemDropGroup[]		_dropList;
	
	protected override void Start() 
	{
		// Without a JDConfig instance the chest disables itself and skips setup, so the inherited
		// Update never runs.
		if(null == JDConfig.Instance)
		{
			this.enabled = false;
			return;
		}

		base.Start();
		
		if(JDConfig.Instance.IsSingleTimeAttack())
		{
			// 주울 수 있는 장비류 제거..
			foreach(TorchItemDef.ItemDropGroup group in _dropList)
			{
				foreach(TorchItemDef.ItemDropContext itemCtx in group._listItemDrops)
				{
					TorchItemDef.ItemData itemData = PridaRix.JDItemTable.GetItemData(itemCtx.itemType);
					if(null == itemData)
						continue;
					
					if(itemData.IsEquipable())
					{
						// Edits the entry inside _dropList itself, so equipment never drops from
						// this chest.
						itemCtx.dropProb = 0f;
					}
				}
			}
		}
	
		// 코인을 로드해 둬서 보기 좋게 함.
		ProtoLevelSceneHandler.PreLoadGolds(_dropList);
	}
	
	public override bool Use(Transform pcChar)
	{
		// Items drop only when the base use succeeds, so an already used chest drops nothing.
		if(false == base.Use(pcChar))
			return false;

		if(null != _dropList && _dropList.Length > 0)
			TorchItemManager.Instance.DropItemToGround(_dropList, transform.position, 3.2f, transform.rotation, 30f);
		
		TorchItemDef.ItemDropGroup[] levelDrops = ProtoLevelSceneHandler.Instance._levelConfig._listItemDropGroups;
		if(null != levelDrops && levelDrops.Length > 0)
			TorchItemManager.Instance.DropItemToGround(levelDrops, transform.position, 3.2f, transform.rotation, 30f);

		// Sound는 BgObjBehaviour.cs에서 실행됨.
		return true;
	}
}
