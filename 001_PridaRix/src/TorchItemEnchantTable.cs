/*
 * Builds a static table, on first use, that maps each item type to an ordered list of per-step
 * enchant rows, then answers two queries against it. GetEnchantData and GetMaxEnchantLevel both
 * call Init while _data is still null, so callers need no set-up call. Init fills every list in
 * one pass from hard-coded rows. Both queries resolve their key the same way. The item type is
 * used directly if it is a key. Otherwise PridaRix.JDItemTable supplies the item's grade, which is
 * the key itself at item level 40 or below, or the key plus 10 above it. A step's row is then
 * found by matching _level, and a list's size is taken as its highest step.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Has no instance state. Everything lives in the static _data map, which all callers share once it
/// is built.
/// </summary>
public class TorchItemEnchantTable
{
	/// <summary>
	/// The key is the resolved item type. The value is that type's rows in the order Init added
	/// them, which is step 1 upward with no gaps. It stays null until Init runs, and both queries
	/// use null as the "not yet built" flag. After Init the keys are the cast values 1, 2, 3, 11,
	/// 12, 13 and 14.
	/// </summary>
	private static Dictionary<TorchItemDef.ItemType, List<TorchItemDef.ItemEnchantData>> _data = null;

	/// <summary>
	/// Returns the row for one enchant step. It returns null when the type cannot be resolved to a
	/// key or when the key's list has no row with that step. itemLevel matters only when itemType
	/// is not itself a key. level is matched exactly against _level, so step 0, or a step above the
	/// list's size, gives null; for example, step 5 on key 1, which has 4 rows.
	/// </summary>
	public static TorchItemDef.ItemEnchantData GetEnchantData(TorchItemDef.ItemType itemType, int itemLevel, uint level)
	{
		// Lazy build: the first query from either method triggers Init, and later queries skip it.
		if (_data == null) {
			Init();
		}

		// A direct hit wins. If itemType is already a key, its own list is used and itemLevel is
		// ignored entirely.
		if (!_data.ContainsKey(itemType)) {
			// Fallback for types with no list of their own: the item's grade, read from the item
			// table, picks one of the shared lists.
			TorchItemDef.ItemData itemData = PridaRix.JDItemTable.GetItemData(itemType);
			// An item the item table does not know cannot be mapped, so there is no row to return.
			if (itemData == null) {
				return null;
			}
			// Level 40 is the last level of the lower band. Worked example: grade 2 at itemLevel
			// 40 maps to key 2; at itemLevel 41 it maps to key 12 through the else branch.
			if (itemLevel <= 40) {
				// The grade is cast straight to the enum, so grade N means key N in the lower
				// band.
				itemType = (TorchItemDef.ItemType)itemData.grade;
			} else {
				// Adding 10 moves the grade into the upper band of keys. Grade 1 gives 11, grade 3
				// gives 13 and grade 4 gives 14. Grade 4 at itemLevel 40 or below gives 4, which
				// has no list.
				itemType = (TorchItemDef.ItemType)itemData.grade + 10;
			}
		}

		// Checked again because the mapped key may still be absent, for example a grade with no
		// list in the chosen band. Without this check the dictionary indexer below would throw
		// KeyNotFoundException.
		if (!_data.ContainsKey(itemType)) {
			return null;
		}

		// The scan matches on _level rather than list index, so the result does not depend on row
		// order. If a step were added twice, the first row added would win. No list built by Init
		// holds more than 20 rows.
		List<TorchItemDef.ItemEnchantData> dataList = _data[itemType];
		foreach (TorchItemDef.ItemEnchantData data in dataList) {
			if (level == data._level) {
				return data;
			}
		}
		// Reached when the step lies outside 1..Count for this key.
		return null;
	}

	/// <summary>
	/// Returns how many steps the resolved key has, taken as its highest step, or 0 when the type
	/// cannot be resolved. It uses the same lazy Init and the same direct-key-then-grade mapping as
	/// GetEnchantData, so both agree on which list an item uses. Example: a type that is not a key,
	/// with grade 3 and itemLevel 50, resolves to key 13 and returns 15.
	/// </summary>
	public static uint GetMaxEnchantLevel(TorchItemDef.ItemType itemType, int itemLevel)
	{
		if (_data == null) {
			Init();
		}

		// This repeats the resolution in GetEnchantData. Any change to the 40 cut-off or the +10
		// offset must be made in both methods, or they will read different lists.
		if (!_data.ContainsKey(itemType)) {
			TorchItemDef.ItemData itemData = PridaRix.JDItemTable.GetItemData(itemType);
			if (itemData == null) {
				// A return of 0 can be read as "no steps available", since every list Init builds
				// holds at least 4 rows.
				return 0;
			}
			// Item level 40 or below picks the lower-band key equal to the grade.
			if (itemLevel <= 40) {
				itemType = (TorchItemDef.ItemType)itemData.grade;
			} else {
					itemType = (TorchItemDef.ItemType)itemData.grade + 10;
			}
		}

		// A grade with no list in the chosen band yields 0 rather than an exception.
		if (!_data.ContainsKey(itemType)) {
			return 0;
		}

		// Only the list's size is read here; the rows themselves are not inspected.
		List<TorchItemDef.ItemEnchantData> dataList = _data[itemType];
		// Count equals the highest step only because Init adds each type's steps as 1, 2, 3 and so
		// on with none skipped. Counts per key are 1:4, 2:7, 3:7, 11:4, 12:12, 13:15 and 14:20.
		return (uint)dataList.Count;
	}

	/// <summary>
	/// Builds the whole table in one pass. It is public, so it can be called before the first query
	/// to move the build cost earlier; the resulting table is the same either way.
	/// </summary>
	public static void Init()
	{
		// This guard makes repeated calls do nothing. Rows are never appended twice to an existing
		// list, which would double the Count that GetMaxEnchantLevel returns.
		if (_data != null) {
			return;
		}
		// _data is assigned before any rows are added, so it is non-null from this point even
		// while the lists below are still being filled.
		_data = new Dictionary<TorchItemDef.ItemType, List<TorchItemDef.ItemEnchantData>>();
		// The variable is reused, but each block creates a fresh ItemEnchantData before setting
		// its fields, so every list entry is a distinct object. Reusing one instance would make
		// every stored row alias the last values set.
		TorchItemDef.ItemEnchantData enchantData = null;
		enchantData = new TorchItemDef.ItemEnchantData();
		// Rows for key 1 start here: four steps. Every row in the table sets _minVal and _maxVal
		// to the same number, so the bonus at any given step is a single fixed value.
		enchantData._itemType = (TorchItemDef.ItemType)1;
		enchantData._level = 1;
		enchantData._minVal = 4;
		enchantData._maxVal = 4;
		enchantData._stone = 1;
		enchantData._gold_b = 100;
		enchantData._gold_a = 60;
		enchantData._successProb100 = 100;
		// Every block repeats this guard. It creates the list only for the first row of a key;
		// later rows of the same key find the list already present.
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		// The list is fetched from the dictionary rather than carried over from the previous
		// block, so each block stands on its own. The local's name has no effect on which key is
		// filled; only _itemType decides that.
		List<TorchItemDef.ItemEnchantData> warriorList = _data[enchantData._itemType];
		warriorList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)1;
		enchantData._level = 2;
		enchantData._minVal = 4;
		enchantData._maxVal = 4;
		enchantData._stone = 3;
		enchantData._gold_b = 200;
		enchantData._gold_a = 60;
		// Across key 1's four steps, _successProb100 falls 100, 70, 50, 30. _stone rises 1, 3, 6,
		// 9 and _gold_b rises 100, 200, 300, 500, while _gold_a stays at 60.
		enchantData._successProb100 = 70;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		warriorList = _data[enchantData._itemType];
		warriorList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)1;
		enchantData._level = 3;
		// The bonus jumps here from 4 to 12, then to 20 at step 4, so key 1 gains most of its
		// bonus in its last two steps.
		enchantData._minVal = 12;
		enchantData._maxVal = 12;
		enchantData._stone = 6;
		enchantData._gold_b = 300;
		enchantData._gold_a = 60;
		enchantData._successProb100 = 50;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		warriorList = _data[enchantData._itemType];
		warriorList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)1;
		enchantData._level = 4;
		enchantData._minVal = 20;
		enchantData._maxVal = 20;
		enchantData._stone = 9;
		enchantData._gold_b = 500;
		enchantData._gold_a = 60;
		enchantData._successProb100 = 30;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		warriorList = _data[enchantData._itemType];
		warriorList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		// Key 2 begins: seven steps. From here through key 13, _gold_b is 0 in every row except
		// those of key 11, and _gold_a is 57 in every row of keys 2, 3, 12 and 13.
		enchantData._itemType = (TorchItemDef.ItemType)2;
		enchantData._level = 1;
		enchantData._minVal = 3;
		enchantData._maxVal = 3;
		enchantData._stone = 2;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		// Key 2's step 1 has a success value of 90, not 100 as in key 1's first step.
		enchantData._successProb100 = 90;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		// A separate local, archerList, but again only a handle on the list stored under this
		// block's _itemType.
		List<TorchItemDef.ItemEnchantData> archerList = _data[enchantData._itemType];
		archerList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)2;
		enchantData._level = 2;
		enchantData._minVal = 4;
		enchantData._maxVal = 4;
		enchantData._stone = 5;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 70;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		archerList = _data[enchantData._itemType];
		archerList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)2;
		enchantData._level = 3;
		enchantData._minVal = 5;
		enchantData._maxVal = 5;
		enchantData._stone = 8;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 60;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		archerList = _data[enchantData._itemType];
		archerList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)2;
		enchantData._level = 4;
		enchantData._minVal = 6;
		enchantData._maxVal = 6;
		enchantData._stone = 10;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		// Across steps 1 to 7, key 2's success values run 90, 70, 60, 55, 35, 25, 20 and its
		// _stone runs 2, 5, 8, 10, 14, 19, 25.
		enchantData._successProb100 = 55;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		archerList = _data[enchantData._itemType];
		archerList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)2;
		enchantData._level = 5;
		enchantData._minVal = 8;
		enchantData._maxVal = 8;
		enchantData._stone = 14;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 35;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		archerList = _data[enchantData._itemType];
		archerList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)2;
		enchantData._level = 6;
		enchantData._minVal = 10;
		enchantData._maxVal = 10;
		enchantData._stone = 19;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 25;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		archerList = _data[enchantData._itemType];
		archerList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)2;
		enchantData._level = 7;
		// Last row for key 2, step 7, with bonus 15. GetMaxEnchantLevel reports 7 for this key
		// because this is its seventh Add.
		enchantData._minVal = 15;
		enchantData._maxVal = 15;
		enchantData._stone = 25;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 20;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		archerList = _data[enchantData._itemType];
		archerList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		// Key 3 begins. It has the same seven-step shape as key 2 and the same bonus values 3, 4,
		// 5, 6, 8, 10, 15. Its _stone is higher, running 3 to 28, and its success values end
		// lower, at 10.
		enchantData._itemType = (TorchItemDef.ItemType)3;
		enchantData._level = 1;
		enchantData._minVal = 3;
		enchantData._maxVal = 3;
		enchantData._stone = 3;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 90;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		// wizardList is a new local for this key; like the others it only refers to the list in
		// _data.
		List<TorchItemDef.ItemEnchantData> wizardList = _data[enchantData._itemType];
		wizardList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)3;
		enchantData._level = 2;
		enchantData._minVal = 4;
		enchantData._maxVal = 4;
		enchantData._stone = 6;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 70;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardList = _data[enchantData._itemType];
		wizardList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)3;
		enchantData._level = 3;
		enchantData._minVal = 5;
		enchantData._maxVal = 5;
		enchantData._stone = 9;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 60;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardList = _data[enchantData._itemType];
		wizardList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)3;
		enchantData._level = 4;
		enchantData._minVal = 6;
		enchantData._maxVal = 6;
		// _stone grows by 3 per step up to here (3, 6, 9, 12), then by 4, 6 and 6.
		enchantData._stone = 12;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 50;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardList = _data[enchantData._itemType];
		wizardList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)3;
		enchantData._level = 5;
		enchantData._minVal = 8;
		enchantData._maxVal = 8;
		enchantData._stone = 16;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 40;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardList = _data[enchantData._itemType];
		wizardList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)3;
		enchantData._level = 6;
		enchantData._minVal = 10;
		enchantData._maxVal = 10;
		enchantData._stone = 22;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 20;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardList = _data[enchantData._itemType];
		wizardList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)3;
		enchantData._level = 7;
		enchantData._minVal = 15;
		enchantData._maxVal = 15;
		enchantData._stone = 28;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		// Step 7 of key 3 succeeds at 10, against 20 for step 7 of key 2.
		enchantData._successProb100 = 10;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardList = _data[enchantData._itemType];
		wizardList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		// Key 11 begins. Its four rows copy key 1 field for field, so lookups on these two keys
		// return equal values. Editing one list without the other makes them diverge.
		enchantData._itemType = (TorchItemDef.ItemType)11;
		enchantData._level = 1;
		enchantData._minVal = 4;
		enchantData._maxVal = 4;
		enchantData._stone = 1;
		enchantData._gold_b = 100;
		enchantData._gold_a = 60;
		enchantData._successProb100 = 100;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		// New local for key 11. Like the others, it is only a handle on the list stored in _data.
		List<TorchItemDef.ItemEnchantData> warriorHighList = _data[enchantData._itemType];
		warriorHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)11;
		enchantData._level = 2;
		enchantData._minVal = 4;
		enchantData._maxVal = 4;
		enchantData._stone = 3;
		enchantData._gold_b = 200;
		enchantData._gold_a = 60;
		enchantData._successProb100 = 70;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		warriorHighList = _data[enchantData._itemType];
		warriorHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)11;
		enchantData._level = 3;
		enchantData._minVal = 12;
		enchantData._maxVal = 12;
		enchantData._stone = 6;
		enchantData._gold_b = 300;
		enchantData._gold_a = 60;
		enchantData._successProb100 = 50;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		warriorHighList = _data[enchantData._itemType];
		warriorHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)11;
		enchantData._level = 4;
		enchantData._minVal = 20;
		enchantData._maxVal = 20;
		enchantData._stone = 9;
		enchantData._gold_b = 500;
		enchantData._gold_a = 60;
		enchantData._successProb100 = 30;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		warriorHighList = _data[enchantData._itemType];
		warriorHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		// Key 12 begins: twelve steps, against seven for key 2. Its bonus climbs in pairs: 3, 3,
		// 4, 4, 5, 5, 7, 7, 9, 9, 11, 11.
		enchantData._itemType = (TorchItemDef.ItemType)12;
		enchantData._level = 1;
		enchantData._minVal = 3;
		enchantData._maxVal = 3;
		enchantData._stone = 2;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 90;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		List<TorchItemDef.ItemEnchantData> archerHighList = _data[enchantData._itemType];
		archerHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)12;
		enchantData._level = 2;
		enchantData._minVal = 3;
		enchantData._maxVal = 3;
		// _stone for key 12 runs 2, 4, 6, 9, 12, 16, 20, 24, 28, 32, 37, 42, so each step costs at
		// least as much as key 2's step of the same number up to step 2, and less from step 3.
		enchantData._stone = 4;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 70;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		archerHighList = _data[enchantData._itemType];
		archerHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)12;
		enchantData._level = 3;
		enchantData._minVal = 4;
		enchantData._maxVal = 4;
		enchantData._stone = 6;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 60;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		archerHighList = _data[enchantData._itemType];
		archerHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)12;
		enchantData._level = 4;
		enchantData._minVal = 4;
		enchantData._maxVal = 4;
		enchantData._stone = 9;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		// Key 12's success values match key 2's for steps 1, 2, 3 and 4 (90, 70, 60, 55), even
		// though key 12's bonus at those steps is lower.
		enchantData._successProb100 = 55;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		archerHighList = _data[enchantData._itemType];
		archerHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)12;
		enchantData._level = 5;
		enchantData._minVal = 5;
		enchantData._maxVal = 5;
		enchantData._stone = 12;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 35;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		archerHighList = _data[enchantData._itemType];
		archerHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)12;
		enchantData._level = 6;
		enchantData._minVal = 5;
		enchantData._maxVal = 5;
		enchantData._stone = 16;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 25;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		archerHighList = _data[enchantData._itemType];
		archerHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)12;
		enchantData._level = 7;
		enchantData._minVal = 7;
		enchantData._maxVal = 7;
		enchantData._stone = 20;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 20;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		archerHighList = _data[enchantData._itemType];
		archerHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)12;
		enchantData._level = 8;
		enchantData._minVal = 7;
		enchantData._maxVal = 7;
		enchantData._stone = 24;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		// From step 8 the success value drops into single figures: 10, then 8, 5, 3 and 3 for
		// steps 9 to 12.
		enchantData._successProb100 = 10;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		archerHighList = _data[enchantData._itemType];
		archerHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)12;
		enchantData._level = 9;
		enchantData._minVal = 9;
		enchantData._maxVal = 9;
		enchantData._stone = 28;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 8;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		archerHighList = _data[enchantData._itemType];
		archerHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)12;
		enchantData._level = 10;
		enchantData._minVal = 9;
		enchantData._maxVal = 9;
		enchantData._stone = 32;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 5;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		archerHighList = _data[enchantData._itemType];
		archerHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)12;
		enchantData._level = 11;
		enchantData._minVal = 11;
		enchantData._maxVal = 11;
		enchantData._stone = 37;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 3;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		archerHighList = _data[enchantData._itemType];
		archerHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)12;
		enchantData._level = 12;
		enchantData._minVal = 11;
		enchantData._maxVal = 11;
		enchantData._stone = 42;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		// Steps 11 and 12 share both bonus 11 and success 3; only _stone differs, at 37 and 42.
		enchantData._successProb100 = 3;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		archerHighList = _data[enchantData._itemType];
		archerHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		// Key 13 begins: fifteen steps, the longest of keys 11 to 13. Its bonus again rises in
		// pairs, 3, 3, 4, 4, 5, 5, 7, 7, 9, 9, 11, 11, 13, 13, then 15 alone at step 15.
		enchantData._itemType = (TorchItemDef.ItemType)13;
		enchantData._level = 1;
		enchantData._minVal = 3;
		enchantData._maxVal = 3;
		enchantData._stone = 3;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 90;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		// wizardHighList is a new local; it refers to the list for this block's _itemType.
		List<TorchItemDef.ItemEnchantData> wizardHighList = _data[enchantData._itemType];
		wizardHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)13;
		enchantData._level = 2;
		enchantData._minVal = 3;
		enchantData._maxVal = 3;
		// _stone here rises by 3 per step through step 6 (18), by 4 through step 9 (30), by 5
		// through step 13 (50), then by 10 to 70.
		enchantData._stone = 6;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 70;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardHighList = _data[enchantData._itemType];
		wizardHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)13;
		enchantData._level = 3;
		enchantData._minVal = 4;
		enchantData._maxVal = 4;
		enchantData._stone = 9;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 60;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardHighList = _data[enchantData._itemType];
		wizardHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)13;
		enchantData._level = 4;
		enchantData._minVal = 4;
		enchantData._maxVal = 4;
		enchantData._stone = 12;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 50;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardHighList = _data[enchantData._itemType];
		wizardHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)13;
		enchantData._level = 5;
		enchantData._minVal = 5;
		enchantData._maxVal = 5;
		enchantData._stone = 15;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 40;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardHighList = _data[enchantData._itemType];
		wizardHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)13;
		enchantData._level = 6;
		enchantData._minVal = 5;
		enchantData._maxVal = 5;
		enchantData._stone = 18;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 20;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardHighList = _data[enchantData._itemType];
		wizardHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)13;
		enchantData._level = 7;
		enchantData._minVal = 7;
		enchantData._maxVal = 7;
		enchantData._stone = 22;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 10;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardHighList = _data[enchantData._itemType];
		wizardHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)13;
		enchantData._level = 8;
		enchantData._minVal = 7;
		enchantData._maxVal = 7;
		enchantData._stone = 26;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		// Success falls below 10 from step 8: 8, 7, 6, 5, 4, then 3 for steps 13 to 15.
		enchantData._successProb100 = 8;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardHighList = _data[enchantData._itemType];
		wizardHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)13;
		enchantData._level = 9;
		enchantData._minVal = 9;
		enchantData._maxVal = 9;
		enchantData._stone = 30;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 7;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardHighList = _data[enchantData._itemType];
		wizardHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)13;
		enchantData._level = 10;
		enchantData._minVal = 9;
		enchantData._maxVal = 9;
		enchantData._stone = 35;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 6;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardHighList = _data[enchantData._itemType];
		wizardHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)13;
		enchantData._level = 11;
		enchantData._minVal = 11;
		enchantData._maxVal = 11;
		enchantData._stone = 40;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 5;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardHighList = _data[enchantData._itemType];
		wizardHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)13;
		enchantData._level = 12;
		enchantData._minVal = 11;
		enchantData._maxVal = 11;
		enchantData._stone = 45;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 4;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardHighList = _data[enchantData._itemType];
		wizardHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)13;
		enchantData._level = 13;
		enchantData._minVal = 13;
		enchantData._maxVal = 13;
		enchantData._stone = 50;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		// 3 is the lowest success value anywhere in the table; keys 12, 13 and 14 all end on it.
		enchantData._successProb100 = 3;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardHighList = _data[enchantData._itemType];
		wizardHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)13;
		enchantData._level = 14;
		enchantData._minVal = 13;
		enchantData._maxVal = 13;
		enchantData._stone = 60;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 3;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardHighList = _data[enchantData._itemType];
		wizardHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)13;
		// Step 15 is the last row of key 13, so GetMaxEnchantLevel returns 15 for it and a step-16
		// query returns null.
		enchantData._level = 15;
		enchantData._minVal = 15;
		enchantData._maxVal = 15;
		enchantData._stone = 70;
		enchantData._gold_b = 0;
		enchantData._gold_a = 57;
		enchantData._successProb100 = 3;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wizardHighList = _data[enchantData._itemType];
		wizardHighList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		// Key 14 begins. It has twenty steps, the longest list, and is the only key whose _gold_a
		// and _gold_b are both 0 in every row. It is reached directly, or through the fallback by
		// grade 4 items above item level 40. No grade reaches it at or below 40, since key 4 has
		// no list.
		enchantData._itemType = (TorchItemDef.ItemType)14;
		enchantData._level = 1;
		enchantData._minVal = 3;
		enchantData._maxVal = 3;
		enchantData._stone = 5;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		// Unlike every other key, step 1 here is below 90. Success starts at 60 and falls by 5 per
		// step to 10 at step 11. It then falls by 1 per step to 3 at step 18 and stays at 3 for
		// steps 19 and 20.
		enchantData._successProb100 = 60;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		// wingList is a new local; which list it reaches depends only on _itemType above.
		List<TorchItemDef.ItemEnchantData> wingList = _data[enchantData._itemType];
		wingList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)14;
		enchantData._level = 2;
		enchantData._minVal = 3;
		enchantData._maxVal = 3;
		// _stone climbs by 3 per step to 20 at step 6, then by 4 to 32 at step 9, by 5 to 47 at
		// step 12, by 6 to 65 at step 15, and by 7 to 100 at step 20.
		enchantData._stone = 8;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		enchantData._successProb100 = 55;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wingList = _data[enchantData._itemType];
		wingList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)14;
		enchantData._level = 3;
		enchantData._minVal = 4;
		enchantData._maxVal = 4;
		enchantData._stone = 11;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		enchantData._successProb100 = 50;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wingList = _data[enchantData._itemType];
		wingList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)14;
		enchantData._level = 4;
		enchantData._minVal = 4;
		enchantData._maxVal = 4;
		enchantData._stone = 14;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		enchantData._successProb100 = 45;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wingList = _data[enchantData._itemType];
		wingList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)14;
		enchantData._level = 5;
		// The bonus rises by 1 in pairs (3, 3, 4, 4, 5, 5 and so on up to 10, 10 at step 16), then
		// by 2 in pairs: 12, 12, 14, 14.
		enchantData._minVal = 5;
		enchantData._maxVal = 5;
		enchantData._stone = 17;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		enchantData._successProb100 = 40;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wingList = _data[enchantData._itemType];
		wingList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)14;
		enchantData._level = 6;
		enchantData._minVal = 5;
		enchantData._maxVal = 5;
		enchantData._stone = 20;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		enchantData._successProb100 = 35;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wingList = _data[enchantData._itemType];
		wingList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)14;
		enchantData._level = 7;
		enchantData._minVal = 6;
		enchantData._maxVal = 6;
		enchantData._stone = 24;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		enchantData._successProb100 = 30;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wingList = _data[enchantData._itemType];
		wingList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)14;
		enchantData._level = 8;
		enchantData._minVal = 6;
		enchantData._maxVal = 6;
		enchantData._stone = 28;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		enchantData._successProb100 = 25;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wingList = _data[enchantData._itemType];
		wingList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)14;
		enchantData._level = 9;
		enchantData._minVal = 7;
		enchantData._maxVal = 7;
		enchantData._stone = 32;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		enchantData._successProb100 = 20;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wingList = _data[enchantData._itemType];
		wingList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)14;
		enchantData._level = 10;
		enchantData._minVal = 7;
		enchantData._maxVal = 7;
		enchantData._stone = 37;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		enchantData._successProb100 = 15;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wingList = _data[enchantData._itemType];
		wingList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)14;
		enchantData._level = 11;
		enchantData._minVal = 8;
		enchantData._maxVal = 8;
		enchantData._stone = 42;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		enchantData._successProb100 = 10;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wingList = _data[enchantData._itemType];
		wingList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)14;
		enchantData._level = 12;
		enchantData._minVal = 8;
		enchantData._maxVal = 8;
		enchantData._stone = 47;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		enchantData._successProb100 = 9;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wingList = _data[enchantData._itemType];
		wingList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)14;
		enchantData._level = 13;
		enchantData._minVal = 9;
		enchantData._maxVal = 9;
		enchantData._stone = 53;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		enchantData._successProb100 = 8;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wingList = _data[enchantData._itemType];
		wingList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)14;
		enchantData._level = 14;
		enchantData._minVal = 9;
		enchantData._maxVal = 9;
		enchantData._stone = 59;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		enchantData._successProb100 = 7;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wingList = _data[enchantData._itemType];
		wingList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)14;
		enchantData._level = 15;
		enchantData._minVal = 10;
		enchantData._maxVal = 10;
		enchantData._stone = 65;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		enchantData._successProb100 = 6;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wingList = _data[enchantData._itemType];
		wingList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)14;
		enchantData._level = 16;
		enchantData._minVal = 10;
		enchantData._maxVal = 10;
		enchantData._stone = 72;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		enchantData._successProb100 = 5;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wingList = _data[enchantData._itemType];
		wingList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)14;
		enchantData._level = 17;
		enchantData._minVal = 12;
		enchantData._maxVal = 12;
		enchantData._stone = 79;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		enchantData._successProb100 = 4;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wingList = _data[enchantData._itemType];
		wingList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)14;
		enchantData._level = 18;
		enchantData._minVal = 12;
		enchantData._maxVal = 12;
		enchantData._stone = 86;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		enchantData._successProb100 = 3;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wingList = _data[enchantData._itemType];
		wingList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)14;
		enchantData._level = 19;
		enchantData._minVal = 14;
		enchantData._maxVal = 14;
		enchantData._stone = 93;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		enchantData._successProb100 = 3;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wingList = _data[enchantData._itemType];
		wingList.Add(enchantData);
		enchantData = new TorchItemDef.ItemEnchantData();
		enchantData._itemType = (TorchItemDef.ItemType)14;
		// Step 20 is the highest step in the table: 100 stones, bonus 14, success 3.
		enchantData._level = 20;
		enchantData._minVal = 14;
		enchantData._maxVal = 14;
		enchantData._stone = 100;
		enchantData._gold_b = 0;
		enchantData._gold_a = 0;
		enchantData._successProb100 = 3;
		if (!_data.ContainsKey(enchantData._itemType)) {
			_data.Add(enchantData._itemType, new List<TorchItemDef.ItemEnchantData>());
		}
		wingList = _data[enchantData._itemType];
		// This is the last Add in Init. After it the table is complete, and both queries only read
		// it; neither writes to it.
		wingList.Add(enchantData);

	}
}
