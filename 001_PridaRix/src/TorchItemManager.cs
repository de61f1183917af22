using UnityEngine;
using System.Collections.Generic;
using TorchItemDef;
using obritia.Game;

// item data lookup and the items dropped to the ground: local drops by the drop groups' rules,
// server drops (online) by their server item id.
public class TorchItemManager
{
	private static TorchItemManager	_instance = null;
	public static TorchItemManager Instance
	{
		get
		{
			if( null == _instance )
				_instance = new TorchItemManager();
			return _instance;
		}
	}

	private Dictionary<int, TorchItemBehaviour>	_serverItems = new Dictionary<int, TorchItemBehaviour>();

	//------------------------------------------------------------------
	public ItemData GetItemData( ItemType id )
	{
		return PridaRix.JDItemTable.GetItemData( id );
	}

	public GameObjectPool GetItemPool( ItemType id )
	{
		return GameObjectPoolManager.Instance.GetItemPool( id );
	}

	// Resources path of the prefab dropped to the ground
	public string LoadPath_ItemDropPrefab( ItemCategory category, ItemType id )
	{
		return "DropItem/" + category.ToString() + "/" + id.ToString();
	}

	// forgets the server items (new level, leaving the room)
	public void Clear()
	{
		_serverItems.Clear();
	}

	//------------------------------------------------------------------
	// per group: minDropCount..maxDropCount drops, each one item picked by the dropProb of the
	// group's items (the rest of 1 drops nothing). Online the server drops the serverDrop items.
	// An item with a levelCap drops only up to that PC level. The drops spread over an arc of
	// 'angle' degrees per item around the forward of 'rot', 'radius' away from 'pos'.
	public void DropItemToGround( ItemDropGroup[] dropGroups, Vector3 pos, float radius, Quaternion rot, float angle )
	{
		if( null == dropGroups )
			return;

		bool offline = Network.Instance._offlineMode;
		int pcLevel = (int)PridaRix.ZensaDexData.Level;

		List<ItemType> drops = new List<ItemType>();
		foreach( ItemDropGroup group in dropGroups )
		{
			if( null == group || null == group._listItemDrops )
				continue;

			int dropCount = Random.Range( group.minDropCount, group.maxDropCount + 1 );
			for( int i = 0; i < dropCount; ++i )
			{
				float rand = Random.Range( 0f, 1f );
				float accumProb = 0f;
				foreach( ItemDropContext itemDrop in group._listItemDrops )
				{
					if( null == itemDrop || itemDrop.dropProb <= 0f )
						continue;
					if( !offline && itemDrop.serverDrop )
						continue;
					if( itemDrop.levelCap > 0 && pcLevel > itemDrop.levelCap )
						continue;

					accumProb += itemDrop.dropProb;
					if( rand <= accumProb )
					{
						drops.Add( itemDrop.itemType );
						break;
					}
				}
			}
		}

		for( int i = 0; i < drops.Count; ++i )
		{
			float yaw = ( i - ( drops.Count - 1 ) * 0.5f ) * angle;
			Vector3 dropPos = pos + ( rot * Quaternion.Euler( 0f, yaw, 0f ) * Vector3.forward ) * radius;

			TorchItemBehaviour item = SpawnDropItem( drops[i], dropPos, i );
			if( null != item )
				item.SetRandomOption();
		}
	}

	// DropItemNoti: an item the server dropped, with its rolled values
	public void DropItemToGroundByServer( int serverItemId, ItemInstance info, bool publicItem, Vector3 pos, float radius )
	{
		Vector3 dropPos = pos + ( Quaternion.Euler( 0f, Random.Range( 0f, 360f ), 0f ) * Vector3.forward ) * Random.Range( 0f, radius );

		TorchItemBehaviour item = SpawnDropItem( (ItemType)info.itemType, dropPos, 0 );
		if( null == item )
			return;

		TorchItemBehaviour_Weapon weapon = item as TorchItemBehaviour_Weapon;
		TorchItemBehaviour_Cloth cloth = item as TorchItemBehaviour_Cloth;
		TorchItemBehaviour_Accessary accessary = item as TorchItemBehaviour_Accessary;
		if( null != weapon )
		{
			weapon._attackMinVal = info.minVal;
			weapon._attackMaxVal = info.maxVal;
			weapon._options.Clear();
			foreach( ItemOption option in info.options )
				weapon._options[(ItemData.OptionName)option.index] = option;
		}
		else if( null != cloth )
		{
			cloth._armorVal = info.minVal;
			cloth._options.Clear();
			foreach( ItemOption option in info.options )
				cloth._options[(ItemData.OptionName)option.index] = option;
		}
		else if( null != accessary )
		{
			accessary._options.Clear();
			foreach( ItemOption option in info.options )
				accessary._options[(ItemData.OptionName)option.index] = option;
		}

		item.SetServerItemId( serverItemId, publicItem );
		_serverItems[serverItemId] = item;
	}

	// the server item picked up by someone, or null
	public TorchItemBehaviour RemoveServerItem( int serverItemId )
	{
		TorchItemBehaviour item = null;
		if( _serverItems.TryGetValue( serverItemId, out item ) )
			_serverItems.Remove( serverItemId );
		return item;
	}

	//------------------------------------------------------------------
	TorchItemBehaviour SpawnDropItem( ItemType itemType, Vector3 dropPos, int spawnIndex )
	{
		ItemData itemData = GetItemData( itemType );
		if( null == itemData )
		{
			TorchLogger.LogError( string.Format( "DropItem: cannot find item - {0}", itemType ) );
			return null;
		}

		GameObjectPool pool = GetItemPool( itemType );
		if( null == pool )
		{
			if( null == Resources.Load( LoadPath_ItemDropPrefab( itemData.category, itemType ) ) )
			{
				TorchLogger.LogError( string.Format( "DropItem: cannot find item drop prefab - {0}", itemType ) );
				return null;
			}
			pool = GameObjectPoolManager.Instance.CreateDropItemPool( itemType, 1 );
		}
		if( null == pool )
			return null;

		GameObject obj = pool.Spawn( dropPos, Quaternion.identity );
		TorchItemBehaviour item = ( null != obj ) ? obj.GetComponent<TorchItemBehaviour>() : null;
		if( null == item )
			return null;

		item._clientContext.itemId = itemType;
		item._itemData = itemData;
		item.SetDropFailSafePos( dropPos );
		item.SetDroppedItemMesh( Quaternion.Euler( 0f, Random.Range( 0f, 360f ), 0f ), spawnIndex );
		return item;
	}
}
