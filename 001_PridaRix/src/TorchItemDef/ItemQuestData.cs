using System;
using System.Collections.Generic;

namespace TorchItemDef
{
	// One row of TorchItemQuestTable: finishing it unlocks a locked item option.
	[Serializable]
	public class ItemQuestData
	{
		public int _id;
		public string _key;
		public uint _type;				// TorchItemQuestTable.ItemQuestType
		public int _count;				// count to reach
		public int _gem;				// price of "complete now"
		public string _desc;
		public List<TorchRaceContext.eRaceID> _mobTypeList;	// null = any mob
	}

	// An option that a quest has just unlocked, kept for the notice.
	public class UnlockedItemOption
	{
		public ItemData itemData;
		public ItemQuestData questData;
		public obritia.Game.ItemOption option;
	}
}
