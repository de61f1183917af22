using System;

namespace TorchItemDef
{
	// One stone recipe of TorchItemCompositionTable: _srcCount stones of _srcItemType and _gold (or
	// _gem) make _dstCount stones of _dstItemType.
	[Serializable]
	public class ItemCompositionData
	{
		public ItemType _srcItemType;
		public uint _srcCount;
		public ItemType _dstItemType;
		public uint _dstCount;
		public uint _gold;
		public uint _gem;
		public int _successProb100;
	}
}
