// The inventory and shop prefabs: the two menus of InvenMenuController (the shop one starts in shop mode) with
// their dialogs: the detail popup's option rows and quest rows (under the quest title), and the dialog buttons
// the prefabs point at handlers; the bundle detail's item rows.
using System.Collections.Generic;
using UnityEngine;

namespace PridaRixPlayer
{
	public static partial class Scenes
	{
		// Item rows of the detail popup: the most options an item has (ANCIENT: four).
		const int DetailRows = 4;

		static readonly Dictionary<string, string> ItemButtonMethods = new Dictionary<string, string>
		{
			{ "ItemDetailPopupDialog._detailOKBtn", "OnDetailOK" },
			{ "ItemDetailPopupDialog._detailCacelBtn", "OnDetailCancel" },
			{ "EnchantItemDialog._btnOK", "OnBtnEnchantResultOK" },
		};

		static void InvenMenu(InvenMenuController menu, string name)
		{
			foreach (KeyValuePair<string, string> b in ItemButtonMethods)
				ButtonMethods[b.Key] = b.Value;
			menu._startWithShopMode = name == "Menu_shop";
			Fill(menu);
			DetailRowsOf(menu._itemDetailPopup._leftItem, menu._itemDetailPopup);
			DetailRowsOf(menu._itemDetailPopup._rightItem, menu._itemDetailPopup);
			AddHandlerButtons(menu._enchantItemDialog);
			AddHandlerButtons(menu._breakItemDialog);
			AddHandlerButtons(menu._gachaResultDialog);
			// the dialogs' sprite animations change their renderer's texture
			foreach (SpriteAnimHandler anim in menu.GetComponentsInChildren<SpriteAnimHandler>(true))
			{
				if (anim.GetComponent<MeshRenderer>() == null)
					anim.gameObject.AddComponent<MeshRenderer>();
			}
		}

		// Item prefabs loaded by name: the new-item mark, and the bundle detail with up to five items, each with its
		// lens button.
		static void ItemPrefab(GameObject go)
		{
			// the new-item mark's animation: the word it shows
			if (go.name == "UI_NewAnim")
				go.AddComponent<SpriteText>().Text = "NEW";
			SetItemDetailDialog set = go.GetComponent<SetItemDetailDialog>();
			if (set == null)
				return;
			set._itemObjs = new GameObject[5];
			for (int i = 0; i < set._itemObjs.Length; ++i)
			{
				set._itemObjs[i] = AddButton(Child(go.transform, "_item" + (i + 1)).gameObject).gameObject;
				AddButton(Child(set._itemObjs[i].transform, "lens_mark").gameObject);
			}
		}

		static void DetailRowsOf(ItemDetailPopupDialog.ItemDetail detail, ItemDetailPopupDialog popup)
		{
			Transform parent = detail._btnItem.transform.parent;
			detail._btnOptions = new UIButton[DetailRows];
			detail._quests = new ItemDetailPopupDialog.ItemQuestDetail[DetailRows];
			for (int i = 0; i < DetailRows; ++i)
			{
				detail._btnOptions[i] = AddButton(Child(parent, "_btnOption" + (i + 1)).gameObject);
				// a quest row under the title (hidden with it): its gem button, labelled, carrying the quest's texts
				GameObject row = new GameObject("_btnCompleteByGem");
				row.transform.parent = detail._textQuestTitle.transform;
				row.AddComponent<SpriteText>();
				detail._quests[i] = new ItemDetailPopupDialog.ItemQuestDetail();
				detail._quests[i]._btnCompleteByGem = AddButton(row);
				FillGroup(detail._quests[i], popup, row.transform, 1);
			}
		}
	}
}
