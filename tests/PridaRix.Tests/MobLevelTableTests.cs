using System;
using UnityEngine;
using Xunit;

public class MobLevelTableTests
{
	[Fact]
	public void EveryMobGetsTheRowOfItsLevel()
	{
		// JawDropper_GameCommon holds the table
		TorchMobLevelTable table = TorchMobLevelTable.Instance ?? new GameObject("TorchMobLevelTable").AddComponent<TorchMobLevelTable>();
		int races = 0;
		foreach (TorchRaceContext.eRaceID race in Enum.GetValues(typeof(TorchRaceContext.eRaceID))) {
			int maxLevel = table.GetMaxLevel(race);
			if (maxLevel == 0)
				continue;
			races++;
			for (int level = 1; level <= maxLevel; level++)
				Assert.Equal(level, table.GetLevelData(race, level).level);
			// A spawner asking past the table gets its last row.
			Assert.Equal(maxLevel, table.GetLevelData(race, maxLevel + 5).level);
		}
		Assert.True(races >= 26);
		Assert.Null(table.GetLevelData(TorchRaceContext.eRaceID.e_Assassin, 1));
	}
}
