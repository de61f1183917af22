using System;

namespace TorchItemDef
{
	// Kind of an item. Weapon through Avatar_Chest are the equipment slots, in the order that
	// Network walks them when it sends the equipped items; everything after Avatar_Chest is carried,
	// spent or used at once. ToString is used as a string table key.
	public enum ItemCategory
	{
		Weapon = 0,
		Cloth_Hair,
		Cloth_Body,
		Cloth_Gloves,
		Cloth_Boots,
		Accessary,
		Avatar_Chest,		// last equipment slot

		HealthPotion,
		ManaPotion,
		Gold,
		Gem,
		BP,
		RandomBox,
		Stone,
		Booster,
		Piece,
		BuffBall,
	}

	// Character class an item is made for; the numbers are the ones of TorchRaceContext.eRaceID and
	// of PerCharData.classType. ToString is used as a string table key.
	public enum CharClass
	{
		All = 0,
		Assassin = 1,
		Archer = 2,
		Berserker = 3,
	}
}
