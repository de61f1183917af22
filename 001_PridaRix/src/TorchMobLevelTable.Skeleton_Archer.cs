/*
 * Builds the stat rows for one enemy type, one row per level from 1 to 60, and registers them as a
 * single array in _table under the key 100. The method first empties the shared _mobLevelDataList,
 * then creates, fills and appends one MobLevelData per level in ascending order, and finally hands
 * the list's contents to _table as an array. Because the list is shared working space, the Clear
 * must come first and the _table.Add must come last. Nothing is computed at run time: every figure
 * is a literal, so changing the table means editing the individual rows.
 */
using UnityEngine;

public partial class TorchMobLevelTable : MonoBehaviour
{
	/// <summary>
	/// Fills _mobLevelDataList with 60 rows and stores them in _table under key 100. Each row sets
	/// all sixteen fields explicitly, so no row depends on what a fresh MobLevelData holds by
	/// default. Rows are appended in level order, so in the stored array a row's position is always
	/// its level minus one; for example, level 36 sits at index 35. Inserting, removing or
	/// reordering a block shifts every later row. Only four kinds of value change with level:
	/// attack, hp, gainExp and the small group of moveSpeed, attackProb and attackDelayRate. Every
	/// other field keeps the same value in all 60 rows.
	/// </summary>
	private void AddSkeleton_ArcherLevelData()
	{
		// The list is shared working space rather than local. Without this Clear, rows left from
		// an earlier fill would stay in front of level 1, and the stored array would be longer
		// than 60 with its positions shifted away from level minus one.
		_mobLevelDataList.Clear();
		// Each level gets its own new MobLevelData, so changing one row's fields later cannot
		// touch another row. This also holds if the blocks are copied and edited.
		MobLevelData mobLevelData = new MobLevelData();
		// The level number is written into the row as well as being implied by its position. Keep
		// the two in step: row n in the list must carry level n + 1.
		mobLevelData.level = 1;
		// This is the base of the attack curve. Attack climbs from 15 here to 2406 at level 60, in
		// flat bands up to level 39 and then by about two percent per level.
		mobLevelData.attack = 15;
		// This is the base of the hp curve, which runs from 70 here to 13280 at level 60. In the
		// low levels hp rises faster than attack; by level 40 hp is about 5.5 times attack (8937
		// against 1619).
		mobLevelData.hp = 70;
		// gainExp rises every level without exception, from 103 here to 1782 at level 60. Up to
		// level 40 the step between levels shrinks, from 49 (103 to 152) down to 16 (1183 to
		// 1199). After level 40 the step grows again.
		mobLevelData.gainExp = 103;
		// attackSpeedRate is 1 in all 60 rows, so it never changes with level for this enemy.
		mobLevelData.attackSpeedRate = 1f;
		// moveSpeed has three values across the table: 1.8 for levels 1 to 10, 1.9 for levels 11
		// to 20, and 2 from level 21 through 60.
		mobLevelData.moveSpeed = 1.8f;
		// critProb is 0.01 in every row, so raising an enemy's level never changes this value.
		mobLevelData.critProb = 0.01f;
		// attackProb steps up in bands: 0.2 for levels 1 to 3, 0.3 for 4 to 10, 0.6 for 11 to 15,
		// 0.7 for 16 to 25, 0.8 for 26 to 35, and 1 from 36 onward. The value never goes down as
		// the level rises.
		mobLevelData.attackProb = 0.2f;
		// rangeAttackProb and specialAttackProb are 0 in every row of this table.
		mobLevelData.rangeAttackProb = 0f;
		mobLevelData.specialAttackProb = 0f;
		// attackDelayRate is the only per-level field that falls as levels rise. It is 2 for
		// levels 1 to 15, 1.7 for 16 to 30, and 1.6 from 31 onward.
		mobLevelData.attackDelayRate = 2f;
		// decisionInterval stays at 2 for all 60 levels, while attackDelayRate, set just above,
		// drops under it from level 16.
		mobLevelData.decisionInterval = 2f;
		// chanceToHit, armor, timeEarned and blockProb are 0 in every row. Each row still assigns
		// them, so a row never depends on the type's default values.
		mobLevelData.chanceToHit = 0f;
		mobLevelData.armor = 0f;
		mobLevelData.timeEarned = 0f;
		mobLevelData.blockProb = 0f;
		// The row goes in only after all its fields are set. The order of the Add calls is what
		// fixes each row's position in the stored array.
		_mobLevelDataList.Add(mobLevelData);
		// Level 2 raises attack from 15 to 25 and hp from 70 to 110. Every other non-curve field
		// is unchanged from level 1.
		MobLevelData mobLevelData2 = new MobLevelData();
		mobLevelData2.level = 2;
		mobLevelData2.attack = 25;
		mobLevelData2.hp = 110;
		mobLevelData2.gainExp = 152;
		mobLevelData2.attackSpeedRate = 1f;
		mobLevelData2.moveSpeed = 1.8f;
		mobLevelData2.critProb = 0.01f;
		mobLevelData2.attackProb = 0.2f;
		mobLevelData2.rangeAttackProb = 0f;
		mobLevelData2.specialAttackProb = 0f;
		mobLevelData2.attackDelayRate = 2f;
		mobLevelData2.decisionInterval = 2f;
		mobLevelData2.chanceToHit = 0f;
		mobLevelData2.armor = 0f;
		mobLevelData2.timeEarned = 0f;
		mobLevelData2.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData2);
		MobLevelData mobLevelData3 = new MobLevelData();
		mobLevelData3.level = 3;
		mobLevelData3.attack = 25;
		// Level 3 keeps level 2's attack of 25 but doubles hp from 110 to 220. It is the first
		// level where attack stays the same while hp moves.
		mobLevelData3.hp = 220;
		mobLevelData3.gainExp = 199;
		mobLevelData3.attackSpeedRate = 1f;
		mobLevelData3.moveSpeed = 1.8f;
		mobLevelData3.critProb = 0.01f;
		mobLevelData3.attackProb = 0.2f;
		mobLevelData3.rangeAttackProb = 0f;
		mobLevelData3.specialAttackProb = 0f;
		mobLevelData3.attackDelayRate = 2f;
		mobLevelData3.decisionInterval = 2f;
		mobLevelData3.chanceToHit = 0f;
		mobLevelData3.armor = 0f;
		mobLevelData3.timeEarned = 0f;
		mobLevelData3.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData3);
		MobLevelData mobLevelData4 = new MobLevelData();
		mobLevelData4.level = 4;
		// Level 4 doubles attack from 25 to 50. It is also where attackProb first moves, from 0.2
		// to 0.3.
		mobLevelData4.attack = 50;
		mobLevelData4.hp = 250;
		mobLevelData4.gainExp = 244;
		mobLevelData4.attackSpeedRate = 1f;
		mobLevelData4.moveSpeed = 1.8f;
		mobLevelData4.critProb = 0.01f;
		mobLevelData4.attackProb = 0.3f;
		mobLevelData4.rangeAttackProb = 0f;
		mobLevelData4.specialAttackProb = 0f;
		mobLevelData4.attackDelayRate = 2f;
		mobLevelData4.decisionInterval = 2f;
		mobLevelData4.chanceToHit = 0f;
		mobLevelData4.armor = 0f;
		mobLevelData4.timeEarned = 0f;
		mobLevelData4.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData4);
		MobLevelData mobLevelData5 = new MobLevelData();
		mobLevelData5.level = 5;
		// Level 5 repeats level 4's attack of 50. Only hp (250 to 280) and gainExp (244 to 287)
		// move.
		mobLevelData5.attack = 50;
		mobLevelData5.hp = 280;
		mobLevelData5.gainExp = 287;
		mobLevelData5.attackSpeedRate = 1f;
		mobLevelData5.moveSpeed = 1.8f;
		mobLevelData5.critProb = 0.01f;
		mobLevelData5.attackProb = 0.3f;
		mobLevelData5.rangeAttackProb = 0f;
		mobLevelData5.specialAttackProb = 0f;
		mobLevelData5.attackDelayRate = 2f;
		mobLevelData5.decisionInterval = 2f;
		mobLevelData5.chanceToHit = 0f;
		mobLevelData5.armor = 0f;
		mobLevelData5.timeEarned = 0f;
		mobLevelData5.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData5);
		MobLevelData mobLevelData6 = new MobLevelData();
		mobLevelData6.level = 6;
		// From level 6 to level 8, attack climbs 70, 90, 105 and hp climbs 350, 420, 490, with hp
		// growing by exactly 70 per level.
		mobLevelData6.attack = 70;
		mobLevelData6.hp = 350;
		mobLevelData6.gainExp = 329;
		mobLevelData6.attackSpeedRate = 1f;
		mobLevelData6.moveSpeed = 1.8f;
		mobLevelData6.critProb = 0.01f;
		mobLevelData6.attackProb = 0.3f;
		mobLevelData6.rangeAttackProb = 0f;
		mobLevelData6.specialAttackProb = 0f;
		mobLevelData6.attackDelayRate = 2f;
		mobLevelData6.decisionInterval = 2f;
		mobLevelData6.chanceToHit = 0f;
		mobLevelData6.armor = 0f;
		mobLevelData6.timeEarned = 0f;
		mobLevelData6.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData6);
		MobLevelData mobLevelData7 = new MobLevelData();
		mobLevelData7.level = 7;
		mobLevelData7.attack = 90;
		mobLevelData7.hp = 420;
		mobLevelData7.gainExp = 369;
		mobLevelData7.attackSpeedRate = 1f;
		mobLevelData7.moveSpeed = 1.8f;
		mobLevelData7.critProb = 0.01f;
		mobLevelData7.attackProb = 0.3f;
		mobLevelData7.rangeAttackProb = 0f;
		mobLevelData7.specialAttackProb = 0f;
		mobLevelData7.attackDelayRate = 2f;
		mobLevelData7.decisionInterval = 2f;
		mobLevelData7.chanceToHit = 0f;
		mobLevelData7.armor = 0f;
		mobLevelData7.timeEarned = 0f;
		mobLevelData7.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData7);
		MobLevelData mobLevelData8 = new MobLevelData();
		mobLevelData8.level = 8;
		mobLevelData8.attack = 105;
		mobLevelData8.hp = 490;
		mobLevelData8.gainExp = 409;
		mobLevelData8.attackSpeedRate = 1f;
		mobLevelData8.moveSpeed = 1.8f;
		mobLevelData8.critProb = 0.01f;
		mobLevelData8.attackProb = 0.3f;
		mobLevelData8.rangeAttackProb = 0f;
		mobLevelData8.specialAttackProb = 0f;
		mobLevelData8.attackDelayRate = 2f;
		mobLevelData8.decisionInterval = 2f;
		mobLevelData8.chanceToHit = 0f;
		mobLevelData8.armor = 0f;
		mobLevelData8.timeEarned = 0f;
		mobLevelData8.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData8);
		MobLevelData mobLevelData9 = new MobLevelData();
		mobLevelData9.level = 9;
		// Level 9 repeats level 8's attack of 105, while hp rises only 20, from 490 to 510.
		mobLevelData9.attack = 105;
		mobLevelData9.hp = 510;
		mobLevelData9.gainExp = 447;
		mobLevelData9.attackSpeedRate = 1f;
		mobLevelData9.moveSpeed = 1.8f;
		mobLevelData9.critProb = 0.01f;
		mobLevelData9.attackProb = 0.3f;
		mobLevelData9.rangeAttackProb = 0f;
		mobLevelData9.specialAttackProb = 0f;
		mobLevelData9.attackDelayRate = 2f;
		mobLevelData9.decisionInterval = 2f;
		mobLevelData9.chanceToHit = 0f;
		mobLevelData9.armor = 0f;
		mobLevelData9.timeEarned = 0f;
		mobLevelData9.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData9);
		MobLevelData mobLevelData10 = new MobLevelData();
		mobLevelData10.level = 10;
		mobLevelData10.attack = 130;
		// Level 10 lifts hp by 183, from 510 to 693, well above the steps just before it. This
		// value is used only once; level 11 moves on to 770.
		mobLevelData10.hp = 693;
		mobLevelData10.gainExp = 483;
		mobLevelData10.attackSpeedRate = 1f;
		mobLevelData10.moveSpeed = 1.8f;
		mobLevelData10.critProb = 0.01f;
		mobLevelData10.attackProb = 0.3f;
		mobLevelData10.rangeAttackProb = 0f;
		mobLevelData10.specialAttackProb = 0f;
		mobLevelData10.attackDelayRate = 2f;
		mobLevelData10.decisionInterval = 2f;
		mobLevelData10.chanceToHit = 0f;
		mobLevelData10.armor = 0f;
		mobLevelData10.timeEarned = 0f;
		mobLevelData10.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData10);
		// Levels 11 to 15 form the first flat band: attack 170 and hp 770 in all five rows, while
		// gainExp alone keeps rising (518, 552, 585, 617, 648). From here up to level 35, attack
		// and hp change only every five levels.
		MobLevelData mobLevelData11 = new MobLevelData();
		mobLevelData11.level = 11;
		mobLevelData11.attack = 170;
		mobLevelData11.hp = 770;
		mobLevelData11.gainExp = 518;
		mobLevelData11.attackSpeedRate = 1f;
		// Level 11 is where moveSpeed moves from 1.8 to 1.9.
		mobLevelData11.moveSpeed = 1.9f;
		mobLevelData11.critProb = 0.01f;
		// attackProb doubles here, from 0.3 to 0.6, at the same level where moveSpeed and the
		// attack band change.
		mobLevelData11.attackProb = 0.6f;
		mobLevelData11.rangeAttackProb = 0f;
		mobLevelData11.specialAttackProb = 0f;
		mobLevelData11.attackDelayRate = 2f;
		mobLevelData11.decisionInterval = 2f;
		mobLevelData11.chanceToHit = 0f;
		mobLevelData11.armor = 0f;
		mobLevelData11.timeEarned = 0f;
		mobLevelData11.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData11);
		MobLevelData mobLevelData12 = new MobLevelData();
		mobLevelData12.level = 12;
		// Level 12 matches level 11 in every field except level and gainExp. The same is true for
		// levels 13 to 15.
		mobLevelData12.attack = 170;
		mobLevelData12.hp = 770;
		mobLevelData12.gainExp = 552;
		mobLevelData12.attackSpeedRate = 1f;
		mobLevelData12.moveSpeed = 1.9f;
		mobLevelData12.critProb = 0.01f;
		mobLevelData12.attackProb = 0.6f;
		mobLevelData12.rangeAttackProb = 0f;
		mobLevelData12.specialAttackProb = 0f;
		mobLevelData12.attackDelayRate = 2f;
		mobLevelData12.decisionInterval = 2f;
		mobLevelData12.chanceToHit = 0f;
		mobLevelData12.armor = 0f;
		mobLevelData12.timeEarned = 0f;
		mobLevelData12.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData12);
		MobLevelData mobLevelData13 = new MobLevelData();
		mobLevelData13.level = 13;
		mobLevelData13.attack = 170;
		mobLevelData13.hp = 770;
		mobLevelData13.gainExp = 585;
		mobLevelData13.attackSpeedRate = 1f;
		mobLevelData13.moveSpeed = 1.9f;
		mobLevelData13.critProb = 0.01f;
		mobLevelData13.attackProb = 0.6f;
		mobLevelData13.rangeAttackProb = 0f;
		mobLevelData13.specialAttackProb = 0f;
		mobLevelData13.attackDelayRate = 2f;
		mobLevelData13.decisionInterval = 2f;
		mobLevelData13.chanceToHit = 0f;
		mobLevelData13.armor = 0f;
		mobLevelData13.timeEarned = 0f;
		mobLevelData13.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData13);
		MobLevelData mobLevelData14 = new MobLevelData();
		mobLevelData14.level = 14;
		mobLevelData14.attack = 170;
		mobLevelData14.hp = 770;
		mobLevelData14.gainExp = 617;
		mobLevelData14.attackSpeedRate = 1f;
		mobLevelData14.moveSpeed = 1.9f;
		mobLevelData14.critProb = 0.01f;
		mobLevelData14.attackProb = 0.6f;
		mobLevelData14.rangeAttackProb = 0f;
		mobLevelData14.specialAttackProb = 0f;
		mobLevelData14.attackDelayRate = 2f;
		mobLevelData14.decisionInterval = 2f;
		mobLevelData14.chanceToHit = 0f;
		mobLevelData14.armor = 0f;
		mobLevelData14.timeEarned = 0f;
		mobLevelData14.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData14);
		MobLevelData mobLevelData15 = new MobLevelData();
		mobLevelData15.level = 15;
		mobLevelData15.attack = 170;
		mobLevelData15.hp = 770;
		mobLevelData15.gainExp = 648;
		mobLevelData15.attackSpeedRate = 1f;
		mobLevelData15.moveSpeed = 1.9f;
		mobLevelData15.critProb = 0.01f;
		mobLevelData15.attackProb = 0.6f;
		mobLevelData15.rangeAttackProb = 0f;
		mobLevelData15.specialAttackProb = 0f;
		mobLevelData15.attackDelayRate = 2f;
		mobLevelData15.decisionInterval = 2f;
		mobLevelData15.chanceToHit = 0f;
		mobLevelData15.armor = 0f;
		mobLevelData15.timeEarned = 0f;
		mobLevelData15.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData15);
		MobLevelData mobLevelData16 = new MobLevelData();
		mobLevelData16.level = 16;
		// Levels 16 to 20 share attack 250 and hp 1045, up from 170 and 770. Three values change
		// at this level: the band, attackProb and attackDelayRate.
		mobLevelData16.attack = 250;
		mobLevelData16.hp = 1045;
		mobLevelData16.gainExp = 679;
		mobLevelData16.attackSpeedRate = 1f;
		mobLevelData16.moveSpeed = 1.9f;
		mobLevelData16.critProb = 0.01f;
		// attackProb moves from 0.6 to 0.7 and stays at 0.7 through level 25.
		mobLevelData16.attackProb = 0.7f;
		mobLevelData16.rangeAttackProb = 0f;
		mobLevelData16.specialAttackProb = 0f;
		// attackDelayRate first falls here, from 2 to 1.7, and holds at 1.7 through level 30.
		mobLevelData16.attackDelayRate = 1.7f;
		mobLevelData16.decisionInterval = 2f;
		mobLevelData16.chanceToHit = 0f;
		mobLevelData16.armor = 0f;
		mobLevelData16.timeEarned = 0f;
		mobLevelData16.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData16);
		MobLevelData mobLevelData17 = new MobLevelData();
		mobLevelData17.level = 17;
		mobLevelData17.attack = 250;
		mobLevelData17.hp = 1045;
		mobLevelData17.gainExp = 707;
		mobLevelData17.attackSpeedRate = 1f;
		mobLevelData17.moveSpeed = 1.9f;
		mobLevelData17.critProb = 0.01f;
		mobLevelData17.attackProb = 0.7f;
		mobLevelData17.rangeAttackProb = 0f;
		mobLevelData17.specialAttackProb = 0f;
		mobLevelData17.attackDelayRate = 1.7f;
		mobLevelData17.decisionInterval = 2f;
		mobLevelData17.chanceToHit = 0f;
		mobLevelData17.armor = 0f;
		mobLevelData17.timeEarned = 0f;
		mobLevelData17.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData17);
		MobLevelData mobLevelData18 = new MobLevelData();
		mobLevelData18.level = 18;
		mobLevelData18.attack = 250;
		mobLevelData18.hp = 1045;
		mobLevelData18.gainExp = 736;
		mobLevelData18.attackSpeedRate = 1f;
		mobLevelData18.moveSpeed = 1.9f;
		mobLevelData18.critProb = 0.01f;
		mobLevelData18.attackProb = 0.7f;
		mobLevelData18.rangeAttackProb = 0f;
		mobLevelData18.specialAttackProb = 0f;
		mobLevelData18.attackDelayRate = 1.7f;
		mobLevelData18.decisionInterval = 2f;
		mobLevelData18.chanceToHit = 0f;
		mobLevelData18.armor = 0f;
		mobLevelData18.timeEarned = 0f;
		mobLevelData18.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData18);
		MobLevelData mobLevelData19 = new MobLevelData();
		mobLevelData19.level = 19;
		mobLevelData19.attack = 250;
		mobLevelData19.hp = 1045;
		mobLevelData19.gainExp = 763;
		mobLevelData19.attackSpeedRate = 1f;
		mobLevelData19.moveSpeed = 1.9f;
		mobLevelData19.critProb = 0.01f;
		mobLevelData19.attackProb = 0.7f;
		mobLevelData19.rangeAttackProb = 0f;
		mobLevelData19.specialAttackProb = 0f;
		mobLevelData19.attackDelayRate = 1.7f;
		mobLevelData19.decisionInterval = 2f;
		mobLevelData19.chanceToHit = 0f;
		mobLevelData19.armor = 0f;
		mobLevelData19.timeEarned = 0f;
		mobLevelData19.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData19);
		MobLevelData mobLevelData20 = new MobLevelData();
		mobLevelData20.level = 20;
		mobLevelData20.attack = 250;
		mobLevelData20.hp = 1045;
		mobLevelData20.gainExp = 790;
		mobLevelData20.attackSpeedRate = 1f;
		mobLevelData20.moveSpeed = 1.9f;
		mobLevelData20.critProb = 0.01f;
		mobLevelData20.attackProb = 0.7f;
		mobLevelData20.rangeAttackProb = 0f;
		mobLevelData20.specialAttackProb = 0f;
		mobLevelData20.attackDelayRate = 1.7f;
		mobLevelData20.decisionInterval = 2f;
		mobLevelData20.chanceToHit = 0f;
		mobLevelData20.armor = 0f;
		mobLevelData20.timeEarned = 0f;
		mobLevelData20.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData20);
		MobLevelData mobLevelData21 = new MobLevelData();
		mobLevelData21.level = 21;
		// Levels 21 to 25 share attack 400 and hp 1560. The attack band steps by 150 over the
		// previous band, against 80 (170 to 250) one band earlier.
		mobLevelData21.attack = 400;
		mobLevelData21.hp = 1560;
		mobLevelData21.gainExp = 815;
		mobLevelData21.attackSpeedRate = 1f;
		// moveSpeed reaches 2 at this level and keeps that value in every row up to level 60.
		mobLevelData21.moveSpeed = 2f;
		mobLevelData21.critProb = 0.01f;
		mobLevelData21.attackProb = 0.7f;
		mobLevelData21.rangeAttackProb = 0f;
		mobLevelData21.specialAttackProb = 0f;
		mobLevelData21.attackDelayRate = 1.7f;
		mobLevelData21.decisionInterval = 2f;
		mobLevelData21.chanceToHit = 0f;
		mobLevelData21.armor = 0f;
		mobLevelData21.timeEarned = 0f;
		mobLevelData21.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData21);
		MobLevelData mobLevelData22 = new MobLevelData();
		mobLevelData22.level = 22;
		mobLevelData22.attack = 400;
		mobLevelData22.hp = 1560;
		mobLevelData22.gainExp = 841;
		mobLevelData22.attackSpeedRate = 1f;
		mobLevelData22.moveSpeed = 2f;
		mobLevelData22.critProb = 0.01f;
		mobLevelData22.attackProb = 0.7f;
		mobLevelData22.rangeAttackProb = 0f;
		mobLevelData22.specialAttackProb = 0f;
		mobLevelData22.attackDelayRate = 1.7f;
		mobLevelData22.decisionInterval = 2f;
		mobLevelData22.chanceToHit = 0f;
		mobLevelData22.armor = 0f;
		mobLevelData22.timeEarned = 0f;
		mobLevelData22.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData22);
		MobLevelData mobLevelData23 = new MobLevelData();
		mobLevelData23.level = 23;
		mobLevelData23.attack = 400;
		mobLevelData23.hp = 1560;
		mobLevelData23.gainExp = 866;
		mobLevelData23.attackSpeedRate = 1f;
		mobLevelData23.moveSpeed = 2f;
		mobLevelData23.critProb = 0.01f;
		mobLevelData23.attackProb = 0.7f;
		mobLevelData23.rangeAttackProb = 0f;
		mobLevelData23.specialAttackProb = 0f;
		mobLevelData23.attackDelayRate = 1.7f;
		mobLevelData23.decisionInterval = 2f;
		mobLevelData23.chanceToHit = 0f;
		mobLevelData23.armor = 0f;
		mobLevelData23.timeEarned = 0f;
		mobLevelData23.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData23);
		MobLevelData mobLevelData24 = new MobLevelData();
		mobLevelData24.level = 24;
		mobLevelData24.attack = 400;
		mobLevelData24.hp = 1560;
		mobLevelData24.gainExp = 890;
		mobLevelData24.attackSpeedRate = 1f;
		mobLevelData24.moveSpeed = 2f;
		mobLevelData24.critProb = 0.01f;
		mobLevelData24.attackProb = 0.7f;
		mobLevelData24.rangeAttackProb = 0f;
		mobLevelData24.specialAttackProb = 0f;
		mobLevelData24.attackDelayRate = 1.7f;
		mobLevelData24.decisionInterval = 2f;
		mobLevelData24.chanceToHit = 0f;
		mobLevelData24.armor = 0f;
		mobLevelData24.timeEarned = 0f;
		mobLevelData24.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData24);
		MobLevelData mobLevelData25 = new MobLevelData();
		mobLevelData25.level = 25;
		mobLevelData25.attack = 400;
		mobLevelData25.hp = 1560;
		mobLevelData25.gainExp = 913;
		mobLevelData25.attackSpeedRate = 1f;
		mobLevelData25.moveSpeed = 2f;
		mobLevelData25.critProb = 0.01f;
		mobLevelData25.attackProb = 0.7f;
		mobLevelData25.rangeAttackProb = 0f;
		mobLevelData25.specialAttackProb = 0f;
		mobLevelData25.attackDelayRate = 1.7f;
		mobLevelData25.decisionInterval = 2f;
		mobLevelData25.chanceToHit = 0f;
		mobLevelData25.armor = 0f;
		mobLevelData25.timeEarned = 0f;
		mobLevelData25.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData25);
		MobLevelData mobLevelData26 = new MobLevelData();
		mobLevelData26.level = 26;
		// Levels 26 to 30 share attack 585 and hp 2340. Hp rises by exactly half, from 1560 to
		// 2340.
		mobLevelData26.attack = 585;
		mobLevelData26.hp = 2340;
		mobLevelData26.gainExp = 936;
		mobLevelData26.attackSpeedRate = 1f;
		mobLevelData26.moveSpeed = 2f;
		mobLevelData26.critProb = 0.01f;
		// attackProb moves from 0.7 to 0.8 and stays at 0.8 through level 35.
		mobLevelData26.attackProb = 0.8f;
		mobLevelData26.rangeAttackProb = 0f;
		mobLevelData26.specialAttackProb = 0f;
		mobLevelData26.attackDelayRate = 1.7f;
		mobLevelData26.decisionInterval = 2f;
		mobLevelData26.chanceToHit = 0f;
		mobLevelData26.armor = 0f;
		mobLevelData26.timeEarned = 0f;
		mobLevelData26.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData26);
		MobLevelData mobLevelData27 = new MobLevelData();
		mobLevelData27.level = 27;
		mobLevelData27.attack = 585;
		mobLevelData27.hp = 2340;
		mobLevelData27.gainExp = 957;
		mobLevelData27.attackSpeedRate = 1f;
		mobLevelData27.moveSpeed = 2f;
		mobLevelData27.critProb = 0.01f;
		mobLevelData27.attackProb = 0.8f;
		mobLevelData27.rangeAttackProb = 0f;
		mobLevelData27.specialAttackProb = 0f;
		mobLevelData27.attackDelayRate = 1.7f;
		mobLevelData27.decisionInterval = 2f;
		mobLevelData27.chanceToHit = 0f;
		mobLevelData27.armor = 0f;
		mobLevelData27.timeEarned = 0f;
		mobLevelData27.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData27);
		MobLevelData mobLevelData28 = new MobLevelData();
		mobLevelData28.level = 28;
		mobLevelData28.attack = 585;
		mobLevelData28.hp = 2340;
		mobLevelData28.gainExp = 979;
		mobLevelData28.attackSpeedRate = 1f;
		mobLevelData28.moveSpeed = 2f;
		mobLevelData28.critProb = 0.01f;
		mobLevelData28.attackProb = 0.8f;
		mobLevelData28.rangeAttackProb = 0f;
		mobLevelData28.specialAttackProb = 0f;
		mobLevelData28.attackDelayRate = 1.7f;
		mobLevelData28.decisionInterval = 2f;
		mobLevelData28.chanceToHit = 0f;
		mobLevelData28.armor = 0f;
		mobLevelData28.timeEarned = 0f;
		mobLevelData28.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData28);
		MobLevelData mobLevelData29 = new MobLevelData();
		mobLevelData29.level = 29;
		mobLevelData29.attack = 585;
		mobLevelData29.hp = 2340;
		// gainExp reaches 1000 here. From level 26 to 30 the steps are only 21 or 22 (936, 957,
		// 979, 1000, 1021).
		mobLevelData29.gainExp = 1000;
		mobLevelData29.attackSpeedRate = 1f;
		mobLevelData29.moveSpeed = 2f;
		mobLevelData29.critProb = 0.01f;
		mobLevelData29.attackProb = 0.8f;
		mobLevelData29.rangeAttackProb = 0f;
		mobLevelData29.specialAttackProb = 0f;
		mobLevelData29.attackDelayRate = 1.7f;
		mobLevelData29.decisionInterval = 2f;
		mobLevelData29.chanceToHit = 0f;
		mobLevelData29.armor = 0f;
		mobLevelData29.timeEarned = 0f;
		mobLevelData29.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData29);
		MobLevelData mobLevelData30 = new MobLevelData();
		mobLevelData30.level = 30;
		mobLevelData30.attack = 585;
		mobLevelData30.hp = 2340;
		mobLevelData30.gainExp = 1021;
		mobLevelData30.attackSpeedRate = 1f;
		mobLevelData30.moveSpeed = 2f;
		mobLevelData30.critProb = 0.01f;
		mobLevelData30.attackProb = 0.8f;
		mobLevelData30.rangeAttackProb = 0f;
		mobLevelData30.specialAttackProb = 0f;
		mobLevelData30.attackDelayRate = 1.7f;
		mobLevelData30.decisionInterval = 2f;
		mobLevelData30.chanceToHit = 0f;
		mobLevelData30.armor = 0f;
		mobLevelData30.timeEarned = 0f;
		mobLevelData30.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData30);
		MobLevelData mobLevelData31 = new MobLevelData();
		mobLevelData31.level = 31;
		// Levels 31 to 35 share attack 810 and hp 3762. This is the last five-level band; the
		// bands that follow are shorter.
		mobLevelData31.attack = 810;
		mobLevelData31.hp = 3762;
		mobLevelData31.gainExp = 1040;
		mobLevelData31.attackSpeedRate = 1f;
		mobLevelData31.moveSpeed = 2f;
		mobLevelData31.critProb = 0.01f;
		mobLevelData31.attackProb = 0.8f;
		mobLevelData31.rangeAttackProb = 0f;
		mobLevelData31.specialAttackProb = 0f;
		// attackDelayRate drops a second and last time, from 1.7 to 1.6, and stays at 1.6 through
		// level 60.
		mobLevelData31.attackDelayRate = 1.6f;
		mobLevelData31.decisionInterval = 2f;
		mobLevelData31.chanceToHit = 0f;
		mobLevelData31.armor = 0f;
		mobLevelData31.timeEarned = 0f;
		mobLevelData31.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData31);
		MobLevelData mobLevelData32 = new MobLevelData();
		mobLevelData32.level = 32;
		mobLevelData32.attack = 810;
		mobLevelData32.hp = 3762;
		mobLevelData32.gainExp = 1060;
		mobLevelData32.attackSpeedRate = 1f;
		mobLevelData32.moveSpeed = 2f;
		mobLevelData32.critProb = 0.01f;
		mobLevelData32.attackProb = 0.8f;
		mobLevelData32.rangeAttackProb = 0f;
		mobLevelData32.specialAttackProb = 0f;
		mobLevelData32.attackDelayRate = 1.6f;
		mobLevelData32.decisionInterval = 2f;
		mobLevelData32.chanceToHit = 0f;
		mobLevelData32.armor = 0f;
		mobLevelData32.timeEarned = 0f;
		mobLevelData32.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData32);
		MobLevelData mobLevelData33 = new MobLevelData();
		mobLevelData33.level = 33;
		mobLevelData33.attack = 810;
		mobLevelData33.hp = 3762;
		mobLevelData33.gainExp = 1078;
		mobLevelData33.attackSpeedRate = 1f;
		mobLevelData33.moveSpeed = 2f;
		mobLevelData33.critProb = 0.01f;
		mobLevelData33.attackProb = 0.8f;
		mobLevelData33.rangeAttackProb = 0f;
		mobLevelData33.specialAttackProb = 0f;
		mobLevelData33.attackDelayRate = 1.6f;
		mobLevelData33.decisionInterval = 2f;
		mobLevelData33.chanceToHit = 0f;
		mobLevelData33.armor = 0f;
		mobLevelData33.timeEarned = 0f;
		mobLevelData33.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData33);
		MobLevelData mobLevelData34 = new MobLevelData();
		mobLevelData34.level = 34;
		mobLevelData34.attack = 810;
		mobLevelData34.hp = 3762;
		mobLevelData34.gainExp = 1097;
		mobLevelData34.attackSpeedRate = 1f;
		mobLevelData34.moveSpeed = 2f;
		mobLevelData34.critProb = 0.01f;
		mobLevelData34.attackProb = 0.8f;
		mobLevelData34.rangeAttackProb = 0f;
		mobLevelData34.specialAttackProb = 0f;
		mobLevelData34.attackDelayRate = 1.6f;
		mobLevelData34.decisionInterval = 2f;
		mobLevelData34.chanceToHit = 0f;
		mobLevelData34.armor = 0f;
		mobLevelData34.timeEarned = 0f;
		mobLevelData34.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData34);
		MobLevelData mobLevelData35 = new MobLevelData();
		mobLevelData35.level = 35;
		mobLevelData35.attack = 810;
		mobLevelData35.hp = 3762;
		mobLevelData35.gainExp = 1115;
		mobLevelData35.attackSpeedRate = 1f;
		mobLevelData35.moveSpeed = 2f;
		mobLevelData35.critProb = 0.01f;
		mobLevelData35.attackProb = 0.8f;
		mobLevelData35.rangeAttackProb = 0f;
		mobLevelData35.specialAttackProb = 0f;
		mobLevelData35.attackDelayRate = 1.6f;
		mobLevelData35.decisionInterval = 2f;
		mobLevelData35.chanceToHit = 0f;
		mobLevelData35.armor = 0f;
		mobLevelData35.timeEarned = 0f;
		mobLevelData35.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData35);
		MobLevelData mobLevelData36 = new MobLevelData();
		mobLevelData36.level = 36;
		// Levels 36 and 37 share attack 1215 and hp 5643. Both are exactly 1.5 times the 31 to 35
		// band (810 and 3762).
		mobLevelData36.attack = 1215;
		mobLevelData36.hp = 5643;
		mobLevelData36.gainExp = 1133;
		mobLevelData36.attackSpeedRate = 1f;
		mobLevelData36.moveSpeed = 2f;
		mobLevelData36.critProb = 0.01f;
		// attackProb reaches 1 here and stays at 1 through level 60. Across the whole table it
		// never exceeds 1.
		mobLevelData36.attackProb = 1f;
		mobLevelData36.rangeAttackProb = 0f;
		mobLevelData36.specialAttackProb = 0f;
		mobLevelData36.attackDelayRate = 1.6f;
		mobLevelData36.decisionInterval = 2f;
		mobLevelData36.chanceToHit = 0f;
		mobLevelData36.armor = 0f;
		mobLevelData36.timeEarned = 0f;
		mobLevelData36.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData36);
		MobLevelData mobLevelData37 = new MobLevelData();
		mobLevelData37.level = 37;
		mobLevelData37.attack = 1215;
		mobLevelData37.hp = 5643;
		mobLevelData37.gainExp = 1150;
		mobLevelData37.attackSpeedRate = 1f;
		mobLevelData37.moveSpeed = 2f;
		mobLevelData37.critProb = 0.01f;
		mobLevelData37.attackProb = 1f;
		mobLevelData37.rangeAttackProb = 0f;
		mobLevelData37.specialAttackProb = 0f;
		mobLevelData37.attackDelayRate = 1.6f;
		mobLevelData37.decisionInterval = 2f;
		mobLevelData37.chanceToHit = 0f;
		mobLevelData37.armor = 0f;
		mobLevelData37.timeEarned = 0f;
		mobLevelData37.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData37);
		MobLevelData mobLevelData38 = new MobLevelData();
		mobLevelData38.level = 38;
		// Levels 38 and 39 share attack 1521 and hp 8937. Hp grows faster than attack here: 5643
		// to 8937 against 1215 to 1521.
		mobLevelData38.attack = 1521;
		mobLevelData38.hp = 8937;
		mobLevelData38.gainExp = 1167;
		mobLevelData38.attackSpeedRate = 1f;
		mobLevelData38.moveSpeed = 2f;
		mobLevelData38.critProb = 0.01f;
		mobLevelData38.attackProb = 1f;
		mobLevelData38.rangeAttackProb = 0f;
		mobLevelData38.specialAttackProb = 0f;
		mobLevelData38.attackDelayRate = 1.6f;
		mobLevelData38.decisionInterval = 2f;
		mobLevelData38.chanceToHit = 0f;
		mobLevelData38.armor = 0f;
		mobLevelData38.timeEarned = 0f;
		mobLevelData38.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData38);
		MobLevelData mobLevelData39 = new MobLevelData();
		mobLevelData39.level = 39;
		mobLevelData39.attack = 1521;
		mobLevelData39.hp = 8937;
		mobLevelData39.gainExp = 1183;
		mobLevelData39.attackSpeedRate = 1f;
		mobLevelData39.moveSpeed = 2f;
		mobLevelData39.critProb = 0.01f;
		mobLevelData39.attackProb = 1f;
		mobLevelData39.rangeAttackProb = 0f;
		mobLevelData39.specialAttackProb = 0f;
		mobLevelData39.attackDelayRate = 1.6f;
		mobLevelData39.decisionInterval = 2f;
		mobLevelData39.chanceToHit = 0f;
		mobLevelData39.armor = 0f;
		mobLevelData39.timeEarned = 0f;
		mobLevelData39.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData39);
		MobLevelData mobLevelData40 = new MobLevelData();
		mobLevelData40.level = 40;
		// Level 40 raises attack from 1521 to 1619 but keeps hp at 8937. It is the only level past
		// 10 where attack moves and hp does not.
		mobLevelData40.attack = 1619;
		mobLevelData40.hp = 8937;
		mobLevelData40.gainExp = 1199;
		mobLevelData40.attackSpeedRate = 1f;
		mobLevelData40.moveSpeed = 2f;
		mobLevelData40.critProb = 0.01f;
		mobLevelData40.attackProb = 1f;
		mobLevelData40.rangeAttackProb = 0f;
		mobLevelData40.specialAttackProb = 0f;
		mobLevelData40.attackDelayRate = 1.6f;
		mobLevelData40.decisionInterval = 2f;
		mobLevelData40.chanceToHit = 0f;
		mobLevelData40.armor = 0f;
		mobLevelData40.timeEarned = 0f;
		mobLevelData40.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData40);
		MobLevelData mobLevelData41 = new MobLevelData();
		mobLevelData41.level = 41;
		// From level 41 onward, attack, hp and gainExp each equal their level 40 value times 1.02
		// raised to (level minus 40), rounded to the nearest whole number. For example, attack is
		// 1619 × 1.02 = 1651.38, giving 1651. Hp is 8937 × 1.02 = 9115.74, giving 9116.
		mobLevelData41.attack = 1651;
		mobLevelData41.hp = 9116;
		// This follows the same two-percent rule from level 40's 1199: 1199 × 1.02 = 1222.98,
		// which rounds to 1223.
		mobLevelData41.gainExp = 1223;
		mobLevelData41.attackSpeedRate = 1f;
		mobLevelData41.moveSpeed = 2f;
		mobLevelData41.critProb = 0.01f;
		mobLevelData41.attackProb = 1f;
		mobLevelData41.rangeAttackProb = 0f;
		mobLevelData41.specialAttackProb = 0f;
		mobLevelData41.attackDelayRate = 1.6f;
		mobLevelData41.decisionInterval = 2f;
		mobLevelData41.chanceToHit = 0f;
		mobLevelData41.armor = 0f;
		mobLevelData41.timeEarned = 0f;
		mobLevelData41.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData41);
		MobLevelData mobLevelData42 = new MobLevelData();
		mobLevelData42.level = 42;
		mobLevelData42.attack = 1684;
		mobLevelData42.hp = 9298;
		mobLevelData42.gainExp = 1247;
		mobLevelData42.attackSpeedRate = 1f;
		mobLevelData42.moveSpeed = 2f;
		mobLevelData42.critProb = 0.01f;
		mobLevelData42.attackProb = 1f;
		mobLevelData42.rangeAttackProb = 0f;
		mobLevelData42.specialAttackProb = 0f;
		mobLevelData42.attackDelayRate = 1.6f;
		mobLevelData42.decisionInterval = 2f;
		mobLevelData42.chanceToHit = 0f;
		mobLevelData42.armor = 0f;
		mobLevelData42.timeEarned = 0f;
		mobLevelData42.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData42);
		MobLevelData mobLevelData43 = new MobLevelData();
		mobLevelData43.level = 43;
		mobLevelData43.attack = 1718;
		mobLevelData43.hp = 9484;
		mobLevelData43.gainExp = 1272;
		mobLevelData43.attackSpeedRate = 1f;
		mobLevelData43.moveSpeed = 2f;
		mobLevelData43.critProb = 0.01f;
		mobLevelData43.attackProb = 1f;
		mobLevelData43.rangeAttackProb = 0f;
		mobLevelData43.specialAttackProb = 0f;
		mobLevelData43.attackDelayRate = 1.6f;
		mobLevelData43.decisionInterval = 2f;
		mobLevelData43.chanceToHit = 0f;
		mobLevelData43.armor = 0f;
		mobLevelData43.timeEarned = 0f;
		mobLevelData43.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData43);
		MobLevelData mobLevelData44 = new MobLevelData();
		mobLevelData44.level = 44;
		mobLevelData44.attack = 1752;
		mobLevelData44.hp = 9674;
		mobLevelData44.gainExp = 1298;
		mobLevelData44.attackSpeedRate = 1f;
		mobLevelData44.moveSpeed = 2f;
		mobLevelData44.critProb = 0.01f;
		mobLevelData44.attackProb = 1f;
		mobLevelData44.rangeAttackProb = 0f;
		mobLevelData44.specialAttackProb = 0f;
		mobLevelData44.attackDelayRate = 1.6f;
		mobLevelData44.decisionInterval = 2f;
		mobLevelData44.chanceToHit = 0f;
		mobLevelData44.armor = 0f;
		mobLevelData44.timeEarned = 0f;
		mobLevelData44.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData44);
		MobLevelData mobLevelData45 = new MobLevelData();
		mobLevelData45.level = 45;
		// Level 45 shows that the growth is worked from level 40, not from the rounded row before.
		// 1788 × 1.02 would be about 1823.8, yet the value is 1788. That equals 1619 × 1.02⁵ =
		// 1619 × 1.10408 ≈ 1787.5, which rounds to 1788, whereas 1752 × 1.02 ≈ 1787.0 would round
		// to 1787. Hp likewise is 8937 × 1.10408 ≈ 9867.2, giving 9867.
		mobLevelData45.attack = 1788;
		mobLevelData45.hp = 9867;
		mobLevelData45.gainExp = 1324;
		mobLevelData45.attackSpeedRate = 1f;
		mobLevelData45.moveSpeed = 2f;
		mobLevelData45.critProb = 0.01f;
		mobLevelData45.attackProb = 1f;
		mobLevelData45.rangeAttackProb = 0f;
		mobLevelData45.specialAttackProb = 0f;
		mobLevelData45.attackDelayRate = 1.6f;
		mobLevelData45.decisionInterval = 2f;
		mobLevelData45.chanceToHit = 0f;
		mobLevelData45.armor = 0f;
		mobLevelData45.timeEarned = 0f;
		mobLevelData45.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData45);
		MobLevelData mobLevelData46 = new MobLevelData();
		mobLevelData46.level = 46;
		mobLevelData46.attack = 1823;
		mobLevelData46.hp = 10065;
		mobLevelData46.gainExp = 1350;
		mobLevelData46.attackSpeedRate = 1f;
		mobLevelData46.moveSpeed = 2f;
		mobLevelData46.critProb = 0.01f;
		mobLevelData46.attackProb = 1f;
		mobLevelData46.rangeAttackProb = 0f;
		mobLevelData46.specialAttackProb = 0f;
		mobLevelData46.attackDelayRate = 1.6f;
		mobLevelData46.decisionInterval = 2f;
		mobLevelData46.chanceToHit = 0f;
		mobLevelData46.armor = 0f;
		mobLevelData46.timeEarned = 0f;
		mobLevelData46.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData46);
		MobLevelData mobLevelData47 = new MobLevelData();
		mobLevelData47.level = 47;
		mobLevelData47.attack = 1860;
		mobLevelData47.hp = 10266;
		mobLevelData47.gainExp = 1377;
		mobLevelData47.attackSpeedRate = 1f;
		mobLevelData47.moveSpeed = 2f;
		mobLevelData47.critProb = 0.01f;
		mobLevelData47.attackProb = 1f;
		mobLevelData47.rangeAttackProb = 0f;
		mobLevelData47.specialAttackProb = 0f;
		mobLevelData47.attackDelayRate = 1.6f;
		mobLevelData47.decisionInterval = 2f;
		mobLevelData47.chanceToHit = 0f;
		mobLevelData47.armor = 0f;
		mobLevelData47.timeEarned = 0f;
		mobLevelData47.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData47);
		MobLevelData mobLevelData48 = new MobLevelData();
		mobLevelData48.level = 48;
		mobLevelData48.attack = 1897;
		mobLevelData48.hp = 10471;
		mobLevelData48.gainExp = 1405;
		mobLevelData48.attackSpeedRate = 1f;
		mobLevelData48.moveSpeed = 2f;
		mobLevelData48.critProb = 0.01f;
		mobLevelData48.attackProb = 1f;
		mobLevelData48.rangeAttackProb = 0f;
		mobLevelData48.specialAttackProb = 0f;
		mobLevelData48.attackDelayRate = 1.6f;
		mobLevelData48.decisionInterval = 2f;
		mobLevelData48.chanceToHit = 0f;
		mobLevelData48.armor = 0f;
		mobLevelData48.timeEarned = 0f;
		mobLevelData48.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData48);
		MobLevelData mobLevelData49 = new MobLevelData();
		mobLevelData49.level = 49;
		mobLevelData49.attack = 1935;
		mobLevelData49.hp = 10681;
		mobLevelData49.gainExp = 1433;
		mobLevelData49.attackSpeedRate = 1f;
		mobLevelData49.moveSpeed = 2f;
		mobLevelData49.critProb = 0.01f;
		mobLevelData49.attackProb = 1f;
		mobLevelData49.rangeAttackProb = 0f;
		mobLevelData49.specialAttackProb = 0f;
		mobLevelData49.attackDelayRate = 1.6f;
		mobLevelData49.decisionInterval = 2f;
		mobLevelData49.chanceToHit = 0f;
		mobLevelData49.armor = 0f;
		mobLevelData49.timeEarned = 0f;
		mobLevelData49.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData49);
		MobLevelData mobLevelData50 = new MobLevelData();
		mobLevelData50.level = 50;
		// At level 50, ten steps past 40, the factor is 1.02¹⁰ ≈ 1.21899. That gives attack 1619 ×
		// 1.21899 ≈ 1973.5, rounded to 1974, and hp 8937 × 1.21899 ≈ 10894.1, rounded to 10894.
		mobLevelData50.attack = 1974;
		mobLevelData50.hp = 10894;
		mobLevelData50.gainExp = 1462;
		mobLevelData50.attackSpeedRate = 1f;
		mobLevelData50.moveSpeed = 2f;
		mobLevelData50.critProb = 0.01f;
		mobLevelData50.attackProb = 1f;
		mobLevelData50.rangeAttackProb = 0f;
		mobLevelData50.specialAttackProb = 0f;
		mobLevelData50.attackDelayRate = 1.6f;
		mobLevelData50.decisionInterval = 2f;
		mobLevelData50.chanceToHit = 0f;
		mobLevelData50.armor = 0f;
		mobLevelData50.timeEarned = 0f;
		mobLevelData50.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData50);
		MobLevelData mobLevelData51 = new MobLevelData();
		mobLevelData51.level = 51;
		// Levels 51 to 59 continue the same per-level growth with no other field changing. When
		// editing any of these rows, use the level-40 formula so the curve stays smooth.
		mobLevelData51.attack = 2013;
		mobLevelData51.hp = 11112;
		mobLevelData51.gainExp = 1491;
		mobLevelData51.attackSpeedRate = 1f;
		mobLevelData51.moveSpeed = 2f;
		mobLevelData51.critProb = 0.01f;
		mobLevelData51.attackProb = 1f;
		mobLevelData51.rangeAttackProb = 0f;
		mobLevelData51.specialAttackProb = 0f;
		mobLevelData51.attackDelayRate = 1.6f;
		mobLevelData51.decisionInterval = 2f;
		mobLevelData51.chanceToHit = 0f;
		mobLevelData51.armor = 0f;
		mobLevelData51.timeEarned = 0f;
		mobLevelData51.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData51);
		MobLevelData mobLevelData52 = new MobLevelData();
		mobLevelData52.level = 52;
		mobLevelData52.attack = 2053;
		mobLevelData52.hp = 11334;
		mobLevelData52.gainExp = 1521;
		mobLevelData52.attackSpeedRate = 1f;
		mobLevelData52.moveSpeed = 2f;
		mobLevelData52.critProb = 0.01f;
		mobLevelData52.attackProb = 1f;
		mobLevelData52.rangeAttackProb = 0f;
		mobLevelData52.specialAttackProb = 0f;
		mobLevelData52.attackDelayRate = 1.6f;
		mobLevelData52.decisionInterval = 2f;
		mobLevelData52.chanceToHit = 0f;
		mobLevelData52.armor = 0f;
		mobLevelData52.timeEarned = 0f;
		mobLevelData52.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData52);
		MobLevelData mobLevelData53 = new MobLevelData();
		mobLevelData53.level = 53;
		mobLevelData53.attack = 2094;
		mobLevelData53.hp = 11561;
		mobLevelData53.gainExp = 1551;
		mobLevelData53.attackSpeedRate = 1f;
		mobLevelData53.moveSpeed = 2f;
		mobLevelData53.critProb = 0.01f;
		mobLevelData53.attackProb = 1f;
		mobLevelData53.rangeAttackProb = 0f;
		mobLevelData53.specialAttackProb = 0f;
		mobLevelData53.attackDelayRate = 1.6f;
		mobLevelData53.decisionInterval = 2f;
		mobLevelData53.chanceToHit = 0f;
		mobLevelData53.armor = 0f;
		mobLevelData53.timeEarned = 0f;
		mobLevelData53.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData53);
		MobLevelData mobLevelData54 = new MobLevelData();
		mobLevelData54.level = 54;
		mobLevelData54.attack = 2136;
		mobLevelData54.hp = 11792;
		mobLevelData54.gainExp = 1582;
		mobLevelData54.attackSpeedRate = 1f;
		mobLevelData54.moveSpeed = 2f;
		mobLevelData54.critProb = 0.01f;
		mobLevelData54.attackProb = 1f;
		mobLevelData54.rangeAttackProb = 0f;
		mobLevelData54.specialAttackProb = 0f;
		mobLevelData54.attackDelayRate = 1.6f;
		mobLevelData54.decisionInterval = 2f;
		mobLevelData54.chanceToHit = 0f;
		mobLevelData54.armor = 0f;
		mobLevelData54.timeEarned = 0f;
		mobLevelData54.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData54);
		MobLevelData mobLevelData55 = new MobLevelData();
		mobLevelData55.level = 55;
		mobLevelData55.attack = 2179;
		mobLevelData55.hp = 12028;
		mobLevelData55.gainExp = 1614;
		mobLevelData55.attackSpeedRate = 1f;
		mobLevelData55.moveSpeed = 2f;
		mobLevelData55.critProb = 0.01f;
		mobLevelData55.attackProb = 1f;
		mobLevelData55.rangeAttackProb = 0f;
		mobLevelData55.specialAttackProb = 0f;
		mobLevelData55.attackDelayRate = 1.6f;
		mobLevelData55.decisionInterval = 2f;
		mobLevelData55.chanceToHit = 0f;
		mobLevelData55.armor = 0f;
		mobLevelData55.timeEarned = 0f;
		mobLevelData55.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData55);
		MobLevelData mobLevelData56 = new MobLevelData();
		mobLevelData56.level = 56;
		mobLevelData56.attack = 2223;
		mobLevelData56.hp = 12269;
		mobLevelData56.gainExp = 1646;
		mobLevelData56.attackSpeedRate = 1f;
		mobLevelData56.moveSpeed = 2f;
		mobLevelData56.critProb = 0.01f;
		mobLevelData56.attackProb = 1f;
		mobLevelData56.rangeAttackProb = 0f;
		mobLevelData56.specialAttackProb = 0f;
		mobLevelData56.attackDelayRate = 1.6f;
		mobLevelData56.decisionInterval = 2f;
		mobLevelData56.chanceToHit = 0f;
		mobLevelData56.armor = 0f;
		mobLevelData56.timeEarned = 0f;
		mobLevelData56.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData56);
		MobLevelData mobLevelData57 = new MobLevelData();
		mobLevelData57.level = 57;
		mobLevelData57.attack = 2267;
		mobLevelData57.hp = 12514;
		mobLevelData57.gainExp = 1679;
		mobLevelData57.attackSpeedRate = 1f;
		mobLevelData57.moveSpeed = 2f;
		mobLevelData57.critProb = 0.01f;
		mobLevelData57.attackProb = 1f;
		mobLevelData57.rangeAttackProb = 0f;
		mobLevelData57.specialAttackProb = 0f;
		mobLevelData57.attackDelayRate = 1.6f;
		mobLevelData57.decisionInterval = 2f;
		mobLevelData57.chanceToHit = 0f;
		mobLevelData57.armor = 0f;
		mobLevelData57.timeEarned = 0f;
		mobLevelData57.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData57);
		MobLevelData mobLevelData58 = new MobLevelData();
		mobLevelData58.level = 58;
		mobLevelData58.attack = 2312;
		mobLevelData58.hp = 12764;
		mobLevelData58.gainExp = 1713;
		mobLevelData58.attackSpeedRate = 1f;
		mobLevelData58.moveSpeed = 2f;
		mobLevelData58.critProb = 0.01f;
		mobLevelData58.attackProb = 1f;
		mobLevelData58.rangeAttackProb = 0f;
		mobLevelData58.specialAttackProb = 0f;
		mobLevelData58.attackDelayRate = 1.6f;
		mobLevelData58.decisionInterval = 2f;
		mobLevelData58.chanceToHit = 0f;
		mobLevelData58.armor = 0f;
		mobLevelData58.timeEarned = 0f;
		mobLevelData58.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData58);
		MobLevelData mobLevelData59 = new MobLevelData();
		mobLevelData59.level = 59;
		mobLevelData59.attack = 2359;
		mobLevelData59.hp = 13020;
		mobLevelData59.gainExp = 1747;
		mobLevelData59.attackSpeedRate = 1f;
		mobLevelData59.moveSpeed = 2f;
		mobLevelData59.critProb = 0.01f;
		mobLevelData59.attackProb = 1f;
		mobLevelData59.rangeAttackProb = 0f;
		mobLevelData59.specialAttackProb = 0f;
		mobLevelData59.attackDelayRate = 1.6f;
		mobLevelData59.decisionInterval = 2f;
		mobLevelData59.chanceToHit = 0f;
		mobLevelData59.armor = 0f;
		mobLevelData59.timeEarned = 0f;
		mobLevelData59.blockProb = 0f;
		_mobLevelDataList.Add(mobLevelData59);
		MobLevelData mobLevelData60 = new MobLevelData();
		mobLevelData60.level = 60;
		// Level 60 is the last row, so the stored array holds exactly 60 entries, at indices 0 to
		// 59. With 1.02²⁰ ≈ 1.485947, attack is 1619 × 1.485947 ≈ 2405.75, rounded to 2406, and hp
		// is 8937 × 1.485947 ≈ 13279.9, rounded to 13280.
		mobLevelData60.attack = 2406;
		mobLevelData60.hp = 13280;
		// gainExp ends at 1199 × 1.485947 ≈ 1781.6, which rounds to 1782. That is about 17.3 times
		// the level-1 reward of 103.
		mobLevelData60.gainExp = 1782;
		mobLevelData60.attackSpeedRate = 1f;
		mobLevelData60.moveSpeed = 2f;
		mobLevelData60.critProb = 0.01f;
		mobLevelData60.attackProb = 1f;
		mobLevelData60.rangeAttackProb = 0f;
		mobLevelData60.specialAttackProb = 0f;
		mobLevelData60.attackDelayRate = 1.6f;
		mobLevelData60.decisionInterval = 2f;
		mobLevelData60.chanceToHit = 0f;
		mobLevelData60.armor = 0f;
		mobLevelData60.timeEarned = 0f;
		mobLevelData60.blockProb = 0f;
		// This Add must stay before the _table.Add below. Any row appended after that call would
		// not be part of what is stored.
		_mobLevelDataList.Add(mobLevelData60);
		// The value stored under key 100 is the result of ToArray, not the list itself, and it is
		// built only after all 60 rows are appended. Changing the key 100 moves every row of this
		// enemy to another key in _table.
		_table.Add(100, _mobLevelDataList.ToArray());
	}
}
