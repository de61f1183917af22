/*
 * Holds the stone upgrade recipes in a static dictionary keyed by source stone type, which Init
 * builds once. GetCompositionData calls Init on first use, so callers need not call it first. It
 * returns null for a type that has no recipe.
 */
using UnityEngine;
using System.Collections.Generic;

public class TorchItemCompositionTable
{
    /// <summary>
    /// Null until Init runs, and it holds one recipe per source type.
    /// </summary>
    private static Dictionary<TorchItemDef.ItemType, TorchItemDef.ItemCompositionData> _data;

    public static TorchItemDef.ItemCompositionData GetCompositionData(TorchItemDef.ItemType itemType)
    {
        if (_data == null)
            Init();

        // HighestStone, the last grade, is never a source type, so asking for it returns null.
        if (!_data.ContainsKey(itemType))
            return null;

        return _data[itemType];
    }

/// <summary>
/// Returns at once if the table is already built, so repeated calls are harmless. Dictionary.Add
/// throws on a repeated key, so each new recipe needs a distinct _srcItemType.
/// </summary>
public static void Init()
    {
        if (_data != null)
            return;

        _data = new Dictionary<TorchItemDef.ItemType, TorchItemDef.ItemCompositionData>();

        // The recipes chain NormalStone to MiddleStone to HighStone to HighestStone at three for
        // one. One HighestStone made from scratch takes 27 NormalStones, 9*100 + 3*500 + 1000 =
        // 3400 gold and 9 + 6 + 3 = 18 gems.
        TorchItemDef.ItemCompositionData _d1 = new TorchItemDef.ItemCompositionData();
        _d1._srcItemType = TorchItemDef.ItemType.NormalStone;
        _d1._srcCount = 3;
        _d1._dstItemType = TorchItemDef.ItemType.MiddleStone;
        _d1._dstCount = 1;
        _d1._gold = 100;
        _d1._gem = 1;
        _d1._successProb100 = 100;
        _data.Add(_d1._srcItemType, _d1);

        TorchItemDef.ItemCompositionData _d2 = new TorchItemDef.ItemCompositionData();
        _d2._srcItemType = TorchItemDef.ItemType.MiddleStone;
        _d2._srcCount = 3;
        _d2._dstItemType = TorchItemDef.ItemType.HighStone;
        _d2._dstCount = 1;
        _d2._gold = 500;
        _d2._gem = 2;
        _d2._successProb100 = 100;
        _data.Add(_d2._srcItemType, _d2);

        TorchItemDef.ItemCompositionData _d3 = new TorchItemDef.ItemCompositionData();
        _d3._srcItemType = TorchItemDef.ItemType.HighStone;
        _d3._srcCount = 3;
        _d3._dstItemType = TorchItemDef.ItemType.HighestStone;
        _d3._dstCount = 1;
        _d3._gold = 1000;
        _d3._gem = 3;
        _d3._successProb100 = 100;
        _data.Add(_d3._srcItemType, _d3);
    }
}
