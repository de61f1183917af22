/*
 * Serializable data holders for item drop entries, drop groups with a min and max drop count, stat
 * ranges, and class and level requirements.
 */
using System;

namespace TorchItemDef
{
	[Serializable]
	public class ItemDropContext
	{
		public TorchItemDef.ItemType itemType;
		public float dropProb;
		public bool serverDrop;
		public int levelCap;
	}
	
	[Serializable]
	public class ItemDropGroup
	{
		public int minDropCount = 0;
		public int maxDropCount = 1;		// maximum drop count
		public ItemDropContext[] _listItemDrops;
	}
	
	
	// item stat
	[Serializable]
	public class ItemStat{
		public float minValue;
		public float maxValue;
	}
	
	[Serializable]
	public class ItemReqs{
		public CharClass classReq;
		public int levelReq;
	}
}
