using System.Collections;
using UnityEngine;
/// Container for all mob level data using a Hashtable
public partial class TorchMobLevelTable : MonoBehaviour
{
	/// Retrieves the MobLevelData for the given object type at the given level
	public MobLevelData GetLevelData(TorchRaceContext.eRaceID objectType , int level)
	{
		if (!_table.ContainsKey((int) objectType))
			return null;
		MobLevelData[] levels = (MobLevelData[]) _table[(int) objectType];
		level = Mathf.Min(levels.Length, level); // don't go out of bounds
		return levels[level-1];
	}
	/// Returns the maximum level for the given object type
	public int GetMaxLevel(TorchRaceContext.eRaceID objectType)
	{
		if (!_table.ContainsKey((int) objectType))
			return 0;
		MobLevelData[] levels = (MobLevelData[]) _table[(int) objectType];
		return levels.Length;
	}
}
