/*
 * Level rows of the Bain (eRaceID.e_Bain, key 40), levels 1 to 60. The Bain is a common mob of the
 * Zombie's region (an item quest counts 200 Bain kills), so its rows are the Zombie's
 * (TorchMobLevelTable.Zombie.cs): they are built by that table's method and stored under the Bain's key.
 */
using UnityEngine;

public partial class TorchMobLevelTable : MonoBehaviour
{
	private void AddBainLevelData()
	{
		AddZombieLevelData();
		_table.Add(40, _table[31]);
		_table.Remove(31);
	}
}
