using System;

namespace TorchItemDef
{
	// One enchant step of TorchItemEnchantTable. _minVal/_maxVal are the percent the step adds to
	// the item's base value, _stone the stones it takes, _successProb100 the chance with gold or BP
	// (gem is always 100%). The prices come from the Calc* methods below; a stand-in server must
	// charge the same.
	[Serializable]
	public class ItemEnchantData
	{
		public ItemType _itemType;		// table key: grade (item level <= 40) or grade + 10
		public uint _level;				// enchant step, from 1
		public uint _minVal;
		public uint _maxVal;
		public uint _stone;
		public int _gold_a;				// gold per item level and step
		public int _gold_b;				// fixed gold of the step
		public int _successProb100;

		// gold = _gold_a * itemLevel * step + _gold_b (0 on the BP rows)
		public uint CalcGold(int itemLevel, ItemData.Grade grade)
		{
			return (uint)(_gold_a * itemLevel * _level + _gold_b);
		}

		// gem = step * grade + itemLevel / 20, at least 1
		public uint CalcGem(int itemLevel, ItemData.Grade grade)
		{
			uint gem = _level * (uint)grade + (uint)(itemLevel / 20);
			return gem > 0 ? gem : 1;
		}

		// BP = step * 50 * (grade + 1); used by the ANCIENT rows, which have no gold
		public uint CalcBP(ItemData.Grade grade)
		{
			return _level * 50 * ((uint)grade + 1);
		}
	}
}
