/*
 * Builds display names for items. The name is wrapped in a grade colour tag followed by a reset
 * tag, and the stack count is placed in a language-dependent position.
 */
using UnityEngine;

public class TorchColorTag {
	public static string ColoredItemName(TorchItemDef.ItemData.Grade itemGrade, string itemName, uint stackCount = 1, bool isGemGold = false) {
		string colorTag = string.Empty;
		switch (itemGrade) {
		case TorchItemDef.ItemData.Grade.MAGIC:		colorTag = "[#49C5FE]";		break;
		case TorchItemDef.ItemData.Grade.RARE:		colorTag = "[#FADF46]";		break;
		case TorchItemDef.ItemData.Grade.LEGEND:	colorTag = "[#FFA500]";		break;
		case TorchItemDef.ItemData.Grade.ANCIENT:	colorTag = "[#FF00FF]";		break;
		default:									
			colorTag = "[#F0F0F0]";		
			break;
		}

		// English names get a plural s, except for gem/gold, single items, or names already ending
		// in s.
		if (TorchStringTable.GetLangId() == TorchStringTable.LangID.e_English && !isGemGold &&
		    stackCount > 1 && itemName[itemName.Length-1] != 's') {
			colorTag += itemName + "s[#FFFFFF]";
		}
		else {
			colorTag += itemName + "[#FFFFFF]";
		}
		// English and gem/gold put the count first, so 3 rare "Potion" in English becomes "3
		// [#FADF46]Potions[#FFFFFF]"; other languages append the count and the "gae" string after
		// the name.
		if (stackCount > 1) {
			if (isGemGold || TorchStringTable.GetLangId() == TorchStringTable.LangID.e_English) {
				colorTag = stackCount.ToString() + " " + colorTag;
			}
			else {
				colorTag += " " + stackCount.ToString() + TorchStringTable.Instance.GetString("gae");
			}
		}

		return colorTag;
	}

	/// <summary>
	/// Plain variant with no colour tag and no pluralising.
	/// </summary>
	public static string GetItemName(string itemName, uint stackCount, bool isGemGold = false) {
		if (isGemGold) {
			return stackCount.ToString() + " " + itemName;
		}

		return itemName + " " + stackCount.ToString();
	}
}
