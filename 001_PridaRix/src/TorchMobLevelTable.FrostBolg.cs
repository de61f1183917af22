/*
 * Builds the per-level combat stat table for one enemy type by creating sixty-one MobLevelData
 * records, appending each to the shared _mobLevelDataList, and finally copying that list into
 * _table under the key 150. The list works as a scratch buffer: it is emptied first, filled from
 * level 1 to level 61 in strict ascending order, snapshotted with ToArray, and then left holding
 * the same sixty-one entries. Because of that order, the stored array's index is always the level
 * minus one. Most fields hold one value at every level. Attack, hp, gainExp, attackProb,
 * specialAttackProb, attackDelayRate and armor change in steps at particular levels, so the table
 * is read as bands of levels rather than as a smooth formula.
 */
using UnityEngine;

public partial class TorchMobLevelTable : MonoBehaviour
{
    /// <summary>
    /// The three steps must run in this order: Clear, then the sixty-one Add calls, then the single
    /// _table.Add at the end. Nothing is written under key 150 until all sixty-one records exist,
    /// so an exception partway through leaves _table without this entry and leaves the list partly
    /// filled. Calling the method again rebuilds the list from scratch and reaches _table.Add with
    /// the same key a second time; what that does depends on how _table treats a key it already
    /// holds.
    /// </summary>
    void AddFrostBolgLevelData()
    {
        // _mobLevelDataList lives outside this method and is shared. Clearing it first keeps
        // records left behind by any earlier fill out of this table. Without the Clear, stale
        // records would sit in front of level 1, every index would shift, and the stored array
        // would hold more than sixty-one entries.
        _mobLevelDataList.Clear();
		
		// Level 1 is the baseline. attackSpeedRate 1.0, moveSpeed 3.2, critProb 0.01,
		// rangeAttackProb 0, decisionInterval 2, chanceToHit 0, timeEarned 0 and blockProb 0 are
		// written with exactly these values in all sixty-one blocks. Changing any one of them for
		// this enemy means editing every block. Each block builds its own new record in its own
		// local, so nothing carries over from the previous level; every field has to be set again
		// even when its value repeats.
		MobLevelData data_lv_1 = new MobLevelData();
		// The level number is stored inside the record and is also implied by its position in the
		// list. In every block the two agree: the Nth Add carries level N. Keep them in step when
		// inserting or deleting a block.
		data_lv_1.level = 1;
		// Attack starts by climbing 30 per level: 50 at level 1, 80 at level 2, 110 at level 3. It
		// then holds at 110 through level 5 before rising again.
		data_lv_1.attack = 50;
		// hp follows a stepped curve rather than a smooth one. It goes 1000, then 1620, then 2160
		// held for levels 3 to 5, then 4580 from level 6, which is more than double the level 5
		// value.
		data_lv_1.hp = 1000;
		// gainExp rises at every level except the last, with increments that shrink over the early
		// bands. It gains 82 from level 1 to 2 (175 to 257), 79 to level 3 and 77 to level 4.
		// Between levels 39 and 40 the step is only 27 (2002 to 2029), before the curve is rebased
		// at level 41.
		data_lv_1.gainExp = 175;
		data_lv_1.attackSpeedRate = 1.0f;
		data_lv_1.moveSpeed = 3.2f;
		data_lv_1.critProb = 0.01f;
		// attackProb is never lowered as level rises. It is 0.7 for levels 1 to 15, 0.8 for 16 to
		// 20, 0.9 for 21 to 29, and 1 from level 30 to 61.
		data_lv_1.attackProb = 0.7f;
		data_lv_1.rangeAttackProb = 0f;
		// specialAttackProb is 0.1 for levels 1 to 18 and 0.15 for levels 19 to 61. Nothing else
		// is written to it.
		data_lv_1.specialAttackProb = 0.1f;
		// attackDelayRate is 2.0 through level 39 and 1.0 from level 40 onward. It is the only
		// field in the table whose value goes down as level goes up; every other changing field is
		// non-decreasing.
		data_lv_1.attackDelayRate = 2.0f;
		data_lv_1.decisionInterval = 2f;
		data_lv_1.chanceToHit = 0f;
		// armor is 0 for levels 1 to 30, 10 for levels 31 to 35, and 15 for levels 36 to 61. Only
		// these three values occur.
		data_lv_1.armor = 0.0f;
		data_lv_1.timeEarned = 0f;
		data_lv_1.blockProb = 0f;
		// The record's position in the list is what ties it to a level in the final array. If a
		// block is moved or dropped, the array index and the stored level disagree for every later
		// entry.
		_mobLevelDataList.Add(data_lv_1);
		
		// Level 2 raises attack from 50 to 80 (+60%) and hp from 1000 to 1620 (+62%). All other
		// fields match level 1.
		MobLevelData data_lv_2 = new MobLevelData();
		data_lv_2.level = 2;
		data_lv_2.attack = 80;
		data_lv_2.hp = 1620;
		data_lv_2.gainExp = 257;
		data_lv_2.attackSpeedRate = 1.0f;
		data_lv_2.moveSpeed = 3.2f;
		data_lv_2.critProb = 0.01f;
		data_lv_2.attackProb = 0.7f;
		data_lv_2.rangeAttackProb = 0f;
		data_lv_2.specialAttackProb = 0.1f;
		data_lv_2.attackDelayRate = 2.0f;
		data_lv_2.decisionInterval = 2f;
		data_lv_2.chanceToHit = 0f;
		data_lv_2.armor = 0.0f;
		data_lv_2.timeEarned = 0f;
		data_lv_2.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_2);
		
		// Level 3's attack of 110 and hp of 2160 are reused unchanged by levels 4 and 5.
		MobLevelData data_lv_3 = new MobLevelData();
		data_lv_3.level = 3;
		data_lv_3.attack = 110;
		data_lv_3.hp = 2160;
		data_lv_3.gainExp = 336;
		data_lv_3.attackSpeedRate = 1.0f;
		data_lv_3.moveSpeed = 3.2f;
		data_lv_3.critProb = 0.01f;
		data_lv_3.attackProb = 0.7f;
		data_lv_3.rangeAttackProb = 0f;
		data_lv_3.specialAttackProb = 0.1f;
		data_lv_3.attackDelayRate = 2.0f;
		data_lv_3.decisionInterval = 2f;
		data_lv_3.chanceToHit = 0f;
		data_lv_3.armor = 0.0f;
		data_lv_3.timeEarned = 0f;
		data_lv_3.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_3);
		
		// Levels 4 and 5 copy level 3's combat values exactly. The only difference is gainExp,
		// which is 413 and 486, so the reward grows while every combat value stays the same.
		MobLevelData data_lv_4 = new MobLevelData();
		data_lv_4.level = 4;
		data_lv_4.attack = 110;
		data_lv_4.hp = 2160;
		data_lv_4.gainExp = 413;
		data_lv_4.attackSpeedRate = 1.0f;
		data_lv_4.moveSpeed = 3.2f;
		data_lv_4.critProb = 0.01f;
		data_lv_4.attackProb = 0.7f;
		data_lv_4.rangeAttackProb = 0f;
		data_lv_4.specialAttackProb = 0.1f;
		data_lv_4.attackDelayRate = 2.0f;
		data_lv_4.decisionInterval = 2f;
		data_lv_4.chanceToHit = 0f;
		data_lv_4.armor = 0.0f;
		data_lv_4.timeEarned = 0f;
		data_lv_4.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_4);
		
		MobLevelData data_lv_5 = new MobLevelData();
		data_lv_5.level = 5;
		data_lv_5.attack = 110;
		data_lv_5.hp = 2160;
		data_lv_5.gainExp = 486;
		data_lv_5.attackSpeedRate = 1.0f;
		data_lv_5.moveSpeed = 3.2f;
		data_lv_5.critProb = 0.01f;
		data_lv_5.attackProb = 0.7f;
		data_lv_5.rangeAttackProb = 0f;
		data_lv_5.specialAttackProb = 0.1f;
		data_lv_5.attackDelayRate = 2.0f;
		data_lv_5.decisionInterval = 2f;
		data_lv_5.chanceToHit = 0f;
		data_lv_5.armor = 0.0f;
		data_lv_5.timeEarned = 0f;
		data_lv_5.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_5);
		
		// Level 6 more than doubles hp, from 2160 to 4580, while attack rises only from 110 to
		// 130. That hp is held through level 9 while attack keeps climbing: 140, 170, 180.
		MobLevelData data_lv_6 = new MobLevelData();
		data_lv_6.level = 6;
		data_lv_6.attack = 130;
		data_lv_6.hp = 4580;
		data_lv_6.gainExp = 557;
		data_lv_6.attackSpeedRate = 1.0f;
		data_lv_6.moveSpeed = 3.2f;
		data_lv_6.critProb = 0.01f;
		data_lv_6.attackProb = 0.7f;
		data_lv_6.rangeAttackProb = 0f;
		data_lv_6.specialAttackProb = 0.1f;
		data_lv_6.attackDelayRate = 2.0f;
		data_lv_6.decisionInterval = 2f;
		data_lv_6.chanceToHit = 0f;
		data_lv_6.armor = 0.0f;
		data_lv_6.timeEarned = 0f;
		data_lv_6.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_6);
		
		MobLevelData data_lv_7 = new MobLevelData();
		data_lv_7.level = 7;
		data_lv_7.attack = 140;
		data_lv_7.hp = 4580;
		data_lv_7.gainExp = 625;
		data_lv_7.attackSpeedRate = 1.0f;
		data_lv_7.moveSpeed = 3.2f;
		data_lv_7.critProb = 0.01f;
		data_lv_7.attackProb = 0.7f;
		data_lv_7.rangeAttackProb = 0f;
		data_lv_7.specialAttackProb = 0.1f;
		data_lv_7.attackDelayRate = 2.0f;
		data_lv_7.decisionInterval = 2f;
		data_lv_7.chanceToHit = 0f;
		data_lv_7.armor = 0.0f;
		data_lv_7.timeEarned = 0f;
		data_lv_7.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_7);
		
		MobLevelData data_lv_8 = new MobLevelData();
		data_lv_8.level = 8;
		data_lv_8.attack = 170;
		data_lv_8.hp = 4580;
		data_lv_8.gainExp = 691;
		data_lv_8.attackSpeedRate = 1.0f;
		data_lv_8.moveSpeed = 3.2f;
		data_lv_8.critProb = 0.01f;
		data_lv_8.attackProb = 0.7f;
		data_lv_8.rangeAttackProb = 0f;
		data_lv_8.specialAttackProb = 0.1f;
		data_lv_8.attackDelayRate = 2.0f;
		data_lv_8.decisionInterval = 2f;
		data_lv_8.chanceToHit = 0f;
		data_lv_8.armor = 0.0f;
		data_lv_8.timeEarned = 0f;
		data_lv_8.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_8);
		
		MobLevelData data_lv_9 = new MobLevelData();
		data_lv_9.level = 9;
		data_lv_9.attack = 180;
		data_lv_9.hp = 4580;
		data_lv_9.gainExp = 755;
		data_lv_9.attackSpeedRate = 1.0f;
		data_lv_9.moveSpeed = 3.2f;
		data_lv_9.critProb = 0.01f;
		data_lv_9.attackProb = 0.7f;
		data_lv_9.rangeAttackProb = 0f;
		data_lv_9.specialAttackProb = 0.1f;
		data_lv_9.attackDelayRate = 2.0f;
		data_lv_9.decisionInterval = 2f;
		data_lv_9.chanceToHit = 0f;
		data_lv_9.armor = 0.0f;
		data_lv_9.timeEarned = 0f;
		data_lv_9.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_9);
		
		// Level 10's hp of 5038 is exactly 4580 × 1.1, a 10% step over the flat band of levels 6
		// to 9. Attack moves from 180 to 190.
		MobLevelData data_lv_10 = new MobLevelData();
		data_lv_10.level = 10;
		data_lv_10.attack = 190;
		data_lv_10.hp = 5038;
		data_lv_10.gainExp = 817;
		data_lv_10.attackSpeedRate = 1.0f;
		data_lv_10.moveSpeed = 3.2f;
		data_lv_10.critProb = 0.01f;
		data_lv_10.attackProb = 0.7f;
		data_lv_10.rangeAttackProb = 0f;
		data_lv_10.specialAttackProb = 0.1f;
		data_lv_10.attackDelayRate = 2.0f;
		data_lv_10.decisionInterval = 2f;
		data_lv_10.chanceToHit = 0f;
		data_lv_10.armor = 0.0f;
		data_lv_10.timeEarned = 0f;
		data_lv_10.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_10);
		
		// From level 11, attack jumps from 190 to 258 and hp to 6600. hp stays at 6600 through
		// level 15, while attack keeps rising inside the band: 304, 430, 453, 476.
		MobLevelData data_lv_11 = new MobLevelData();
		data_lv_11.level = 11;
		data_lv_11.attack = 258;
		data_lv_11.hp = 6600;
		data_lv_11.gainExp = 876;
		data_lv_11.attackSpeedRate = 1.0f;
		data_lv_11.moveSpeed = 3.2f;
		data_lv_11.critProb = 0.01f;
		data_lv_11.attackProb = 0.7f;
		data_lv_11.rangeAttackProb = 0f;
		data_lv_11.specialAttackProb = 0.1f;
		data_lv_11.attackDelayRate = 2.0f;
		data_lv_11.decisionInterval = 2f;
		data_lv_11.chanceToHit = 0f;
		data_lv_11.armor = 0.0f;
		data_lv_11.timeEarned = 0f;
		data_lv_11.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_11);
		
		MobLevelData data_lv_12 = new MobLevelData();
		data_lv_12.level = 12;
		data_lv_12.attack = 304;
		data_lv_12.hp = 6600;
		data_lv_12.gainExp = 934;
		data_lv_12.attackSpeedRate = 1.0f;
		data_lv_12.moveSpeed = 3.2f;
		data_lv_12.critProb = 0.01f;
		data_lv_12.attackProb = 0.7f;
		data_lv_12.rangeAttackProb = 0f;
		data_lv_12.specialAttackProb = 0.1f;
		data_lv_12.attackDelayRate = 2.0f;
		data_lv_12.decisionInterval = 2f;
		data_lv_12.chanceToHit = 0f;
		data_lv_12.armor = 0.0f;
		data_lv_12.timeEarned = 0f;
		data_lv_12.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_12);
		
		MobLevelData data_lv_13 = new MobLevelData();
		data_lv_13.level = 13;
		data_lv_13.attack = 430;
		data_lv_13.hp = 6600;
		data_lv_13.gainExp = 990;
		data_lv_13.attackSpeedRate = 1.0f;
		data_lv_13.moveSpeed = 3.2f;
		data_lv_13.critProb = 0.01f;
		data_lv_13.attackProb = 0.7f;
		data_lv_13.rangeAttackProb = 0f;
		data_lv_13.specialAttackProb = 0.1f;
		data_lv_13.attackDelayRate = 2.0f;
		data_lv_13.decisionInterval = 2f;
		data_lv_13.chanceToHit = 0f;
		data_lv_13.armor = 0.0f;
		data_lv_13.timeEarned = 0f;
		data_lv_13.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_13);
		
		MobLevelData data_lv_14 = new MobLevelData();
		data_lv_14.level = 14;
		data_lv_14.attack = 453;
		data_lv_14.hp = 6600;
		data_lv_14.gainExp = 1045;
		data_lv_14.attackSpeedRate = 1.0f;
		data_lv_14.moveSpeed = 3.2f;
		data_lv_14.critProb = 0.01f;
		data_lv_14.attackProb = 0.7f;
		data_lv_14.rangeAttackProb = 0f;
		data_lv_14.specialAttackProb = 0.1f;
		data_lv_14.attackDelayRate = 2.0f;
		data_lv_14.decisionInterval = 2f;
		data_lv_14.chanceToHit = 0f;
		data_lv_14.armor = 0.0f;
		data_lv_14.timeEarned = 0f;
		data_lv_14.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_14);
		
		MobLevelData data_lv_15 = new MobLevelData();
		data_lv_15.level = 15;
		data_lv_15.attack = 476;
		data_lv_15.hp = 6600;
		data_lv_15.gainExp = 1097;
		data_lv_15.attackSpeedRate = 1.0f;
		data_lv_15.moveSpeed = 3.2f;
		data_lv_15.critProb = 0.01f;
		data_lv_15.attackProb = 0.7f;
		data_lv_15.rangeAttackProb = 0f;
		data_lv_15.specialAttackProb = 0.1f;
		data_lv_15.attackDelayRate = 2.0f;
		data_lv_15.decisionInterval = 2f;
		data_lv_15.chanceToHit = 0f;
		data_lv_15.armor = 0.0f;
		data_lv_15.timeEarned = 0f;
		data_lv_15.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_15);
		
		// Level 16 starts a new band in three fields at once. hp becomes 9900, which is 6600 ×
		// 1.5; attack becomes 690; and attackProb goes from 0.7 to 0.8. hp stays at 9900 through
		// level 20.
		MobLevelData data_lv_16 = new MobLevelData();
		data_lv_16.level = 16;
		data_lv_16.attack = 690;
		data_lv_16.hp = 9900;
		data_lv_16.gainExp = 1148;
		data_lv_16.attackSpeedRate = 1.0f;
		data_lv_16.moveSpeed = 3.2f;
		data_lv_16.critProb = 0.01f;
		data_lv_16.attackProb = 0.8f;
		data_lv_16.rangeAttackProb = 0f;
		data_lv_16.specialAttackProb = 0.1f;
		data_lv_16.attackDelayRate = 2.0f;
		data_lv_16.decisionInterval = 2f;
		data_lv_16.chanceToHit = 0f;
		data_lv_16.armor = 0.0f;
		data_lv_16.timeEarned = 0f;
		data_lv_16.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_16);
		
		MobLevelData data_lv_17 = new MobLevelData();
		data_lv_17.level = 17;
		data_lv_17.attack = 690;
		data_lv_17.hp = 9900;
		data_lv_17.gainExp = 1197;
		data_lv_17.attackSpeedRate = 1.0f;
		data_lv_17.moveSpeed = 3.2f;
		data_lv_17.critProb = 0.01f;
		data_lv_17.attackProb = 0.8f;
		data_lv_17.rangeAttackProb = 0f;
		data_lv_17.specialAttackProb = 0.1f;
		data_lv_17.attackDelayRate = 2.0f;
		data_lv_17.decisionInterval = 2f;
		data_lv_17.chanceToHit = 0f;
		data_lv_17.armor = 0.0f;
		data_lv_17.timeEarned = 0f;
		data_lv_17.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_17);
		
		// Attack steps from 690 to 910 here and holds there through level 20, while hp stays at
		// 9900.
		MobLevelData data_lv_18 = new MobLevelData();
		data_lv_18.level = 18;
		data_lv_18.attack = 910;
		data_lv_18.hp = 9900;
		data_lv_18.gainExp = 1245;
		data_lv_18.attackSpeedRate = 1.0f;
		data_lv_18.moveSpeed = 3.2f;
		data_lv_18.critProb = 0.01f;
		data_lv_18.attackProb = 0.8f;
		data_lv_18.rangeAttackProb = 0f;
		data_lv_18.specialAttackProb = 0.1f;
		data_lv_18.attackDelayRate = 2.0f;
		data_lv_18.decisionInterval = 2f;
		data_lv_18.chanceToHit = 0f;
		data_lv_18.armor = 0.0f;
		data_lv_18.timeEarned = 0f;
		data_lv_18.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_18);
		
		MobLevelData data_lv_19 = new MobLevelData();
		data_lv_19.level = 19;
		data_lv_19.attack = 910;
		data_lv_19.hp = 9900;
		data_lv_19.gainExp = 1291;
		data_lv_19.attackSpeedRate = 1.0f;
		data_lv_19.moveSpeed = 3.2f;
		data_lv_19.critProb = 0.01f;
		data_lv_19.attackProb = 0.8f;
		data_lv_19.rangeAttackProb = 0f;
		// This is the first record with specialAttackProb 0.15, and every later level keeps that
		// value.
		data_lv_19.specialAttackProb = 0.15f;
		data_lv_19.attackDelayRate = 2.0f;
		data_lv_19.decisionInterval = 2f;
		data_lv_19.chanceToHit = 0f;
		data_lv_19.armor = 0.0f;
		data_lv_19.timeEarned = 0f;
		data_lv_19.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_19);
		
		MobLevelData data_lv_20 = new MobLevelData();
		data_lv_20.level = 20;
		data_lv_20.attack = 910;
		data_lv_20.hp = 9900;
		data_lv_20.gainExp = 1336;
		data_lv_20.attackSpeedRate = 1.0f;
		data_lv_20.moveSpeed = 3.2f;
		data_lv_20.critProb = 0.01f;
		data_lv_20.attackProb = 0.8f;
		data_lv_20.rangeAttackProb = 0f;
		data_lv_20.specialAttackProb = 0.15f;
		data_lv_20.attackDelayRate = 2.0f;
		data_lv_20.decisionInterval = 2f;
		data_lv_20.chanceToHit = 0f;
		data_lv_20.armor = 0.0f;
		data_lv_20.timeEarned = 0f;
		data_lv_20.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_20);
		
		// Level 21 sets hp to 11880, which is 9900 × 1.2, attack to 1280, and attackProb to 0.9.
		// All three hold through level 25, so only gainExp changes across that band.
		MobLevelData data_lv_21 = new MobLevelData();
		data_lv_21.level = 21;
		data_lv_21.attack = 1280;
		data_lv_21.hp = 11880;
		data_lv_21.gainExp = 1380;
		data_lv_21.attackSpeedRate = 1.0f;
		data_lv_21.moveSpeed = 3.2f;
		data_lv_21.critProb = 0.01f;
		data_lv_21.attackProb = 0.9f;
		data_lv_21.rangeAttackProb = 0f;
		data_lv_21.specialAttackProb = 0.15f;
		data_lv_21.attackDelayRate = 2.0f;
		data_lv_21.decisionInterval = 2f;
		data_lv_21.chanceToHit = 0f;
		data_lv_21.armor = 0.0f;
		data_lv_21.timeEarned = 0f;
		data_lv_21.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_21);
		
		MobLevelData data_lv_22 = new MobLevelData();
		data_lv_22.level = 22;
		data_lv_22.attack = 1280;
		data_lv_22.hp = 11880;
		data_lv_22.gainExp = 1423;
		data_lv_22.attackSpeedRate = 1.0f;
		data_lv_22.moveSpeed = 3.2f;
		data_lv_22.critProb = 0.01f;
		data_lv_22.attackProb = 0.9f;
		data_lv_22.rangeAttackProb = 0f;
		data_lv_22.specialAttackProb = 0.15f;
		data_lv_22.attackDelayRate = 2.0f;
		data_lv_22.decisionInterval = 2f;
		data_lv_22.chanceToHit = 0f;
		data_lv_22.armor = 0.0f;
		data_lv_22.timeEarned = 0f;
		data_lv_22.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_22);
		
		MobLevelData data_lv_23 = new MobLevelData();
		data_lv_23.level = 23;
		data_lv_23.attack = 1280;
		data_lv_23.hp = 11880;
		data_lv_23.gainExp = 1464;
		data_lv_23.attackSpeedRate = 1.0f;
		data_lv_23.moveSpeed = 3.2f;
		data_lv_23.critProb = 0.01f;
		data_lv_23.attackProb = 0.9f;
		data_lv_23.rangeAttackProb = 0f;
		data_lv_23.specialAttackProb = 0.15f;
		data_lv_23.attackDelayRate = 2.0f;
		data_lv_23.decisionInterval = 2f;
		data_lv_23.chanceToHit = 0f;
		data_lv_23.armor = 0.0f;
		data_lv_23.timeEarned = 0f;
		data_lv_23.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_23);
		
		MobLevelData data_lv_24 = new MobLevelData();
		data_lv_24.level = 24;
		data_lv_24.attack = 1280;
		data_lv_24.hp = 11880;
		data_lv_24.gainExp = 1505;
		data_lv_24.attackSpeedRate = 1.0f;
		data_lv_24.moveSpeed = 3.2f;
		data_lv_24.critProb = 0.01f;
		data_lv_24.attackProb = 0.9f;
		data_lv_24.rangeAttackProb = 0f;
		data_lv_24.specialAttackProb = 0.15f;
		data_lv_24.attackDelayRate = 2.0f;
		data_lv_24.decisionInterval = 2f;
		data_lv_24.chanceToHit = 0f;
		data_lv_24.armor = 0.0f;
		data_lv_24.timeEarned = 0f;
		data_lv_24.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_24);
		
		MobLevelData data_lv_25 = new MobLevelData();
		data_lv_25.level = 25;
		data_lv_25.attack = 1280;
		data_lv_25.hp = 11880;
		data_lv_25.gainExp = 1545;
		data_lv_25.attackSpeedRate = 1.0f;
		data_lv_25.moveSpeed = 3.2f;
		data_lv_25.critProb = 0.01f;
		data_lv_25.attackProb = 0.9f;
		data_lv_25.rangeAttackProb = 0f;
		data_lv_25.specialAttackProb = 0.15f;
		data_lv_25.attackDelayRate = 2.0f;
		data_lv_25.decisionInterval = 2f;
		data_lv_25.chanceToHit = 0f;
		data_lv_25.armor = 0.0f;
		data_lv_25.timeEarned = 0f;
		data_lv_25.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_25);
		
		// Level 26 raises hp from 11880 to 18216 and attack from 1280 to 1580. Both hold through
		// level 30.
		MobLevelData data_lv_26 = new MobLevelData();
		data_lv_26.level = 26;
		data_lv_26.attack = 1580;
		data_lv_26.hp = 18216;
		data_lv_26.gainExp = 1583;
		data_lv_26.attackSpeedRate = 1.0f;
		data_lv_26.moveSpeed = 3.2f;
		data_lv_26.critProb = 0.01f;
		data_lv_26.attackProb = 0.9f;
		data_lv_26.rangeAttackProb = 0f;
		data_lv_26.specialAttackProb = 0.15f;
		data_lv_26.attackDelayRate = 2.0f;
		data_lv_26.decisionInterval = 2f;
		data_lv_26.chanceToHit = 0f;
		data_lv_26.armor = 0.0f;
		data_lv_26.timeEarned = 0f;
		data_lv_26.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_26);
		
		MobLevelData data_lv_27 = new MobLevelData();
		data_lv_27.level = 27;
		data_lv_27.attack = 1580;
		data_lv_27.hp = 18216;
		data_lv_27.gainExp = 1620;
		data_lv_27.attackSpeedRate = 1.0f;
		data_lv_27.moveSpeed = 3.2f;
		data_lv_27.critProb = 0.01f;
		data_lv_27.attackProb = 0.9f;
		data_lv_27.rangeAttackProb = 0f;
		data_lv_27.specialAttackProb = 0.15f;
		data_lv_27.attackDelayRate = 2.0f;
		data_lv_27.decisionInterval = 2f;
		data_lv_27.chanceToHit = 0f;
		data_lv_27.armor = 0.0f;
		data_lv_27.timeEarned = 0f;
		data_lv_27.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_27);
		
		MobLevelData data_lv_28 = new MobLevelData();
		data_lv_28.level = 28;
		data_lv_28.attack = 1580;
		data_lv_28.hp = 18216;
		data_lv_28.gainExp = 1656;
		data_lv_28.attackSpeedRate = 1.0f;
		data_lv_28.moveSpeed = 3.2f;
		data_lv_28.critProb = 0.01f;
		data_lv_28.attackProb = 0.9f;
		data_lv_28.rangeAttackProb = 0f;
		data_lv_28.specialAttackProb = 0.15f;
		data_lv_28.attackDelayRate = 2.0f;
		data_lv_28.decisionInterval = 2f;
		data_lv_28.chanceToHit = 0f;
		data_lv_28.armor = 0.0f;
		data_lv_28.timeEarned = 0f;
		data_lv_28.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_28);
		
		MobLevelData data_lv_29 = new MobLevelData();
		data_lv_29.level = 29;
		data_lv_29.attack = 1580;
		data_lv_29.hp = 18216;
		data_lv_29.gainExp = 1692;
		data_lv_29.attackSpeedRate = 1.0f;
		data_lv_29.moveSpeed = 3.2f;
		data_lv_29.critProb = 0.01f;
		data_lv_29.attackProb = 0.9f;
		data_lv_29.rangeAttackProb = 0f;
		data_lv_29.specialAttackProb = 0.15f;
		data_lv_29.attackDelayRate = 2.0f;
		data_lv_29.decisionInterval = 2f;
		data_lv_29.chanceToHit = 0f;
		data_lv_29.armor = 0.0f;
		data_lv_29.timeEarned = 0f;
		data_lv_29.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_29);
		
		MobLevelData data_lv_30 = new MobLevelData();
		data_lv_30.level = 30;
		data_lv_30.attack = 1580;
		data_lv_30.hp = 18216;
		data_lv_30.gainExp = 1726;
		data_lv_30.attackSpeedRate = 1.0f;
		data_lv_30.moveSpeed = 3.2f;
		data_lv_30.critProb = 0.01f;
		// attackProb reaches 1 at level 30 and stays at 1 for every level up to 61. This is the
		// upper end for a probability, so this field cannot rise any further.
		data_lv_30.attackProb = 1f;
		data_lv_30.rangeAttackProb = 0f;
		data_lv_30.specialAttackProb = 0.15f;
		data_lv_30.attackDelayRate = 2.0f;
		data_lv_30.decisionInterval = 2f;
		data_lv_30.chanceToHit = 0f;
		data_lv_30.armor = 0.0f;
		data_lv_30.timeEarned = 0f;
		data_lv_30.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_30);
		
		// Level 31 takes hp from 18216 to 31680, about 1.74 times the level, and gives the first
		// nonzero armor value, 10. Attack becomes 1800. All three hold through level 35.
		MobLevelData data_lv_31 = new MobLevelData();
		data_lv_31.level = 31;
		data_lv_31.attack = 1800;
		data_lv_31.hp = 31680;
		data_lv_31.gainExp = 1760;
		data_lv_31.attackSpeedRate = 1.0f;
		data_lv_31.moveSpeed = 3.2f;
		data_lv_31.critProb = 0.01f;
		data_lv_31.attackProb = 1f;
		data_lv_31.rangeAttackProb = 0f;
		data_lv_31.specialAttackProb = 0.15f;
		data_lv_31.attackDelayRate = 2.0f;
		data_lv_31.decisionInterval = 2f;
		data_lv_31.chanceToHit = 0f;
		// This is the first record where armor is not 0. Every earlier level has armor 0.0.
		data_lv_31.armor = 10.0f;
		data_lv_31.timeEarned = 0f;
		data_lv_31.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_31);
		
		MobLevelData data_lv_32 = new MobLevelData();
		data_lv_32.level = 32;
		data_lv_32.attack = 1800;
		data_lv_32.hp = 31680;
		data_lv_32.gainExp = 1793;
		data_lv_32.attackSpeedRate = 1.0f;
		data_lv_32.moveSpeed = 3.2f;
		data_lv_32.critProb = 0.01f;
		data_lv_32.attackProb = 1f;
		data_lv_32.rangeAttackProb = 0f;
		data_lv_32.specialAttackProb = 0.15f;
		data_lv_32.attackDelayRate = 2.0f;
		data_lv_32.decisionInterval = 2f;
		data_lv_32.chanceToHit = 0f;
		data_lv_32.armor = 10.0f;
		data_lv_32.timeEarned = 0f;
		data_lv_32.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_32);
		
		MobLevelData data_lv_33 = new MobLevelData();
		data_lv_33.level = 33;
		data_lv_33.attack = 1800;
		data_lv_33.hp = 31680;
		data_lv_33.gainExp = 1825;
		data_lv_33.attackSpeedRate = 1.0f;
		data_lv_33.moveSpeed = 3.2f;
		data_lv_33.critProb = 0.01f;
		data_lv_33.attackProb = 1f;
		data_lv_33.rangeAttackProb = 0f;
		data_lv_33.specialAttackProb = 0.15f;
		data_lv_33.attackDelayRate = 2.0f;
		data_lv_33.decisionInterval = 2f;
		data_lv_33.chanceToHit = 0f;
		data_lv_33.armor = 10.0f;
		data_lv_33.timeEarned = 0f;
		data_lv_33.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_33);
		
		MobLevelData data_lv_34 = new MobLevelData();
		data_lv_34.level = 34;
		data_lv_34.attack = 1800;
		data_lv_34.hp = 31680;
		data_lv_34.gainExp = 1857;
		data_lv_34.attackSpeedRate = 1.0f;
		data_lv_34.moveSpeed = 3.2f;
		data_lv_34.critProb = 0.01f;
		data_lv_34.attackProb = 1f;
		data_lv_34.rangeAttackProb = 0f;
		data_lv_34.specialAttackProb = 0.15f;
		data_lv_34.attackDelayRate = 2.0f;
		data_lv_34.decisionInterval = 2f;
		data_lv_34.chanceToHit = 0f;
		data_lv_34.armor = 10.0f;
		data_lv_34.timeEarned = 0f;
		data_lv_34.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_34);
		
		MobLevelData data_lv_35 = new MobLevelData();
		data_lv_35.level = 35;
		data_lv_35.attack = 1800;
		data_lv_35.hp = 31680;
		data_lv_35.gainExp = 1887;
		data_lv_35.attackSpeedRate = 1.0f;
		data_lv_35.moveSpeed = 3.2f;
		data_lv_35.critProb = 0.01f;
		data_lv_35.attackProb = 1f;
		data_lv_35.rangeAttackProb = 0f;
		data_lv_35.specialAttackProb = 0.15f;
		data_lv_35.attackDelayRate = 2.0f;
		data_lv_35.decisionInterval = 2f;
		data_lv_35.chanceToHit = 0f;
		data_lv_35.armor = 10.0f;
		data_lv_35.timeEarned = 0f;
		data_lv_35.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_35);
		
		// Level 36 sets attack to 2400 and hp to 39600, which is exactly 4 × 9900. armor rises to
		// 15, its last change; every later level keeps 15.
		MobLevelData data_lv_36 = new MobLevelData();
		data_lv_36.level = 36;
		data_lv_36.attack = 2400;
		data_lv_36.hp = 39600;
		data_lv_36.gainExp = 1917;
		data_lv_36.attackSpeedRate = 1.0f;
		data_lv_36.moveSpeed = 3.2f;
		data_lv_36.critProb = 0.01f;
		data_lv_36.attackProb = 1f;
		data_lv_36.rangeAttackProb = 0f;
		data_lv_36.specialAttackProb = 0.15f;
		data_lv_36.attackDelayRate = 2.0f;
		data_lv_36.decisionInterval = 2f;
		data_lv_36.chanceToHit = 0f;
		data_lv_36.armor = 15.0f;
		data_lv_36.timeEarned = 0f;
		data_lv_36.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_36);
		
		MobLevelData data_lv_37 = new MobLevelData();
		data_lv_37.level = 37;
		data_lv_37.attack = 2400;
		data_lv_37.hp = 39600;
		data_lv_37.gainExp = 1946;
		data_lv_37.attackSpeedRate = 1.0f;
		data_lv_37.moveSpeed = 3.2f;
		data_lv_37.critProb = 0.01f;
		data_lv_37.attackProb = 1f;
		data_lv_37.rangeAttackProb = 0f;
		data_lv_37.specialAttackProb = 0.15f;
		data_lv_37.attackDelayRate = 2.0f;
		data_lv_37.decisionInterval = 2f;
		data_lv_37.chanceToHit = 0f;
		data_lv_37.armor = 15.0f;
		data_lv_37.timeEarned = 0f;
		data_lv_37.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_37);
		
		// At levels 38 and 39, hp takes a small step from 39600 to 41213, about 4%, while attack
		// stays at 2400.
		MobLevelData data_lv_38 = new MobLevelData();
		data_lv_38.level = 38;
		data_lv_38.attack = 2400;
		data_lv_38.hp = 41213;
		data_lv_38.gainExp = 1974;
		data_lv_38.attackSpeedRate = 1.0f;
		data_lv_38.moveSpeed = 3.2f;
		data_lv_38.critProb = 0.01f;
		data_lv_38.attackProb = 1f;
		data_lv_38.rangeAttackProb = 0f;
		data_lv_38.specialAttackProb = 0.15f;
		data_lv_38.attackDelayRate = 2.0f;
		data_lv_38.decisionInterval = 2f;
		data_lv_38.chanceToHit = 0f;
		data_lv_38.armor = 15.0f;
		data_lv_38.timeEarned = 0f;
		data_lv_38.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_38);
		
		MobLevelData data_lv_39 = new MobLevelData();
		data_lv_39.level = 39;
		data_lv_39.attack = 2400;
		data_lv_39.hp = 41213;
		data_lv_39.gainExp = 2002;
		data_lv_39.attackSpeedRate = 1.0f;
		data_lv_39.moveSpeed = 3.2f;
		data_lv_39.critProb = 0.01f;
		data_lv_39.attackProb = 1f;
		data_lv_39.rangeAttackProb = 0f;
		data_lv_39.specialAttackProb = 0.15f;
		data_lv_39.attackDelayRate = 2.0f;
		data_lv_39.decisionInterval = 2f;
		data_lv_39.chanceToHit = 0f;
		data_lv_39.armor = 15.0f;
		data_lv_39.timeEarned = 0f;
		data_lv_39.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_39);
		
		// Several curves turn together at level 40. Attack doubles from 2400 to 4800, hp goes from
		// 41213 to 50026, and attackDelayRate halves from 2.0 to 1.0. Editing one of these without
		// the others changes how sharply this level stands out from level 39.
		MobLevelData data_lv_40 = new MobLevelData();
		data_lv_40.level = 40;
		data_lv_40.attack = 4800;
		data_lv_40.hp = 50026;
		data_lv_40.gainExp = 2029;
		data_lv_40.attackSpeedRate = 1.0f;
		data_lv_40.moveSpeed = 3.2f;
		data_lv_40.critProb = 0.01f;
		data_lv_40.attackProb = 1f;
		data_lv_40.rangeAttackProb = 0f;
		data_lv_40.specialAttackProb = 0.15f;
		data_lv_40.attackDelayRate = 1.0f;
		data_lv_40.decisionInterval = 2f;
		data_lv_40.chanceToHit = 0f;
		data_lv_40.armor = 15.0f;
		data_lv_40.timeEarned = 0f;
		data_lv_40.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_40);
		
		// From level 41, attack, hp and gainExp grow by roughly 2% per level instead of in flat
		// bands, with results rounded to whole numbers. For example, attack goes 5100 to 5202,
		// exactly 2%. hp goes from 51027 to 52047, where 51027 × 1.02 is 52047.54. From level 40,
		// 50026 × 1.02 is 51026.52, stored as 51027.
		MobLevelData data_lv_41 = new MobLevelData();
		data_lv_41.level = 41;
		data_lv_41.attack = 5000;
		data_lv_41.hp = 51027;
		// gainExp jumps here from 2029 to 6210, about 3.06 times level 40's value. This is the
		// largest relative step in the reward curve. It then resumes growth of about 2% per level,
		// for example 6210 to 6333.
		data_lv_41.gainExp = 6210;
		data_lv_41.attackSpeedRate = 1.0f;
		data_lv_41.moveSpeed = 3.2f;
		data_lv_41.critProb = 0.01f;
		data_lv_41.attackProb = 1f;
		data_lv_41.rangeAttackProb = 0f;
		data_lv_41.specialAttackProb = 0.15f;
		data_lv_41.attackDelayRate = 1.0f;
		data_lv_41.decisionInterval = 2f;
		data_lv_41.chanceToHit = 0f;
		data_lv_41.armor = 15.0f;
		data_lv_41.timeEarned = 0f;
		data_lv_41.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_41);
		
		MobLevelData data_lv_42 = new MobLevelData();
		data_lv_42.level = 42;
		data_lv_42.attack = 5100;
		data_lv_42.hp = 52047;
		data_lv_42.gainExp = 6333;
		data_lv_42.attackSpeedRate = 1.0f;
		data_lv_42.moveSpeed = 3.2f;
		data_lv_42.critProb = 0.01f;
		data_lv_42.attackProb = 1f;
		data_lv_42.rangeAttackProb = 0f;
		data_lv_42.specialAttackProb = 0.15f;
		data_lv_42.attackDelayRate = 1.0f;
		data_lv_42.decisionInterval = 2f;
		data_lv_42.chanceToHit = 0f;
		data_lv_42.armor = 15.0f;
		data_lv_42.timeEarned = 0f;
		data_lv_42.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_42);
		
		MobLevelData data_lv_43 = new MobLevelData();
		data_lv_43.level = 43;
		data_lv_43.attack = 5202;
		data_lv_43.hp = 53088;
		data_lv_43.gainExp = 6459;
		data_lv_43.attackSpeedRate = 1.0f;
		data_lv_43.moveSpeed = 3.2f;
		data_lv_43.critProb = 0.01f;
		data_lv_43.attackProb = 1f;
		data_lv_43.rangeAttackProb = 0f;
		data_lv_43.specialAttackProb = 0.15f;
		data_lv_43.attackDelayRate = 1.0f;
		data_lv_43.decisionInterval = 2f;
		data_lv_43.chanceToHit = 0f;
		data_lv_43.armor = 15.0f;
		data_lv_43.timeEarned = 0f;
		data_lv_43.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_43);
		
		MobLevelData data_lv_44 = new MobLevelData();
		data_lv_44.level = 44;
		data_lv_44.attack = 5306;
		data_lv_44.hp = 54150;
		data_lv_44.gainExp = 6588;
		data_lv_44.attackSpeedRate = 1.0f;
		data_lv_44.moveSpeed = 3.2f;
		data_lv_44.critProb = 0.01f;
		data_lv_44.attackProb = 1f;
		data_lv_44.rangeAttackProb = 0f;
		data_lv_44.specialAttackProb = 0.15f;
		data_lv_44.attackDelayRate = 1.0f;
		data_lv_44.decisionInterval = 2f;
		data_lv_44.chanceToHit = 0f;
		data_lv_44.armor = 15.0f;
		data_lv_44.timeEarned = 0f;
		data_lv_44.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_44);
		
		MobLevelData data_lv_45 = new MobLevelData();
		data_lv_45.level = 45;
		data_lv_45.attack = 5412;
		data_lv_45.hp = 55232;
		data_lv_45.gainExp = 6720;
		data_lv_45.attackSpeedRate = 1.0f;
		data_lv_45.moveSpeed = 3.2f;
		data_lv_45.critProb = 0.01f;
		data_lv_45.attackProb = 1f;
		data_lv_45.rangeAttackProb = 0f;
		data_lv_45.specialAttackProb = 0.15f;
		data_lv_45.attackDelayRate = 1.0f;
		data_lv_45.decisionInterval = 2f;
		data_lv_45.chanceToHit = 0f;
		data_lv_45.armor = 15.0f;
		data_lv_45.timeEarned = 0f;
		data_lv_45.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_45);
		
		MobLevelData data_lv_46 = new MobLevelData();
		data_lv_46.level = 46;
		data_lv_46.attack = 5520;
		data_lv_46.hp = 56338;
		data_lv_46.gainExp = 6855;
		data_lv_46.attackSpeedRate = 1.0f;
		data_lv_46.moveSpeed = 3.2f;
		data_lv_46.critProb = 0.01f;
		data_lv_46.attackProb = 1f;
		data_lv_46.rangeAttackProb = 0f;
		data_lv_46.specialAttackProb = 0.15f;
		data_lv_46.attackDelayRate = 1.0f;
		data_lv_46.decisionInterval = 2f;
		data_lv_46.chanceToHit = 0f;
		data_lv_46.armor = 15.0f;
		data_lv_46.timeEarned = 0f;
		data_lv_46.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_46);
		
		MobLevelData data_lv_47 = new MobLevelData();
		data_lv_47.level = 47;
		data_lv_47.attack = 5630;
		data_lv_47.hp = 57464;
		data_lv_47.gainExp = 6993;
		data_lv_47.attackSpeedRate = 1.0f;
		data_lv_47.moveSpeed = 3.2f;
		data_lv_47.critProb = 0.01f;
		data_lv_47.attackProb = 1f;
		data_lv_47.rangeAttackProb = 0f;
		data_lv_47.specialAttackProb = 0.15f;
		data_lv_47.attackDelayRate = 1.0f;
		data_lv_47.decisionInterval = 2f;
		data_lv_47.chanceToHit = 0f;
		data_lv_47.armor = 15.0f;
		data_lv_47.timeEarned = 0f;
		data_lv_47.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_47);
		
		MobLevelData data_lv_48 = new MobLevelData();
		data_lv_48.level = 48;
		data_lv_48.attack = 5744;
		data_lv_48.hp = 58614;
		data_lv_48.gainExp = 7131;
		data_lv_48.attackSpeedRate = 1.0f;
		data_lv_48.moveSpeed = 3.2f;
		data_lv_48.critProb = 0.01f;
		data_lv_48.attackProb = 1f;
		data_lv_48.rangeAttackProb = 0f;
		data_lv_48.specialAttackProb = 0.15f;
		data_lv_48.attackDelayRate = 1.0f;
		data_lv_48.decisionInterval = 2f;
		data_lv_48.chanceToHit = 0f;
		data_lv_48.armor = 15.0f;
		data_lv_48.timeEarned = 0f;
		data_lv_48.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_48);
		
		MobLevelData data_lv_49 = new MobLevelData();
		data_lv_49.level = 49;
		data_lv_49.attack = 5858;
		data_lv_49.hp = 59785;
		data_lv_49.gainExp = 7275;
		data_lv_49.attackSpeedRate = 1.0f;
		data_lv_49.moveSpeed = 3.2f;
		data_lv_49.critProb = 0.01f;
		data_lv_49.attackProb = 1f;
		data_lv_49.rangeAttackProb = 0f;
		data_lv_49.specialAttackProb = 0.15f;
		data_lv_49.attackDelayRate = 1.0f;
		data_lv_49.decisionInterval = 2f;
		data_lv_49.chanceToHit = 0f;
		data_lv_49.armor = 15.0f;
		data_lv_49.timeEarned = 0f;
		data_lv_49.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_49);
		
		MobLevelData data_lv_50 = new MobLevelData();
		data_lv_50.level = 50;
		data_lv_50.attack = 5976;
		data_lv_50.hp = 60981;
		data_lv_50.gainExp = 7419;
		data_lv_50.attackSpeedRate = 1.0f;
		data_lv_50.moveSpeed = 3.2f;
		data_lv_50.critProb = 0.01f;
		data_lv_50.attackProb = 1f;
		data_lv_50.rangeAttackProb = 0f;
		data_lv_50.specialAttackProb = 0.15f;
		data_lv_50.attackDelayRate = 1.0f;
		data_lv_50.decisionInterval = 2f;
		data_lv_50.chanceToHit = 0f;
		data_lv_50.armor = 15.0f;
		data_lv_50.timeEarned = 0f;
		data_lv_50.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_50);
		
		MobLevelData data_lv_51 = new MobLevelData();
		data_lv_51.level = 51;
		data_lv_51.attack = 6094;
		data_lv_51.hp = 62201;
		data_lv_51.gainExp = 7569;
		data_lv_51.attackSpeedRate = 1.0f;
		data_lv_51.moveSpeed = 3.2f;
		data_lv_51.critProb = 0.01f;
		data_lv_51.attackProb = 1f;
		data_lv_51.rangeAttackProb = 0f;
		data_lv_51.specialAttackProb = 0.15f;
		data_lv_51.attackDelayRate = 1.0f;
		data_lv_51.decisionInterval = 2f;
		data_lv_51.chanceToHit = 0f;
		data_lv_51.armor = 15.0f;
		data_lv_51.timeEarned = 0f;
		data_lv_51.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_51);
		
		MobLevelData data_lv_52 = new MobLevelData();
		data_lv_52.level = 52;
		data_lv_52.attack = 6216;
		data_lv_52.hp = 63445;
		data_lv_52.gainExp = 7719;
		data_lv_52.attackSpeedRate = 1.0f;
		data_lv_52.moveSpeed = 3.2f;
		data_lv_52.critProb = 0.01f;
		data_lv_52.attackProb = 1f;
		data_lv_52.rangeAttackProb = 0f;
		data_lv_52.specialAttackProb = 0.15f;
		data_lv_52.attackDelayRate = 1.0f;
		data_lv_52.decisionInterval = 2f;
		data_lv_52.chanceToHit = 0f;
		data_lv_52.armor = 15.0f;
		data_lv_52.timeEarned = 0f;
		data_lv_52.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_52);
		
		MobLevelData data_lv_53 = new MobLevelData();
		data_lv_53.level = 53;
		data_lv_53.attack = 6342;
		data_lv_53.hp = 64714;
		data_lv_53.gainExp = 7875;
		data_lv_53.attackSpeedRate = 1.0f;
		data_lv_53.moveSpeed = 3.2f;
		data_lv_53.critProb = 0.01f;
		data_lv_53.attackProb = 1f;
		data_lv_53.rangeAttackProb = 0f;
		data_lv_53.specialAttackProb = 0.15f;
		data_lv_53.attackDelayRate = 1.0f;
		data_lv_53.decisionInterval = 2f;
		data_lv_53.chanceToHit = 0f;
		data_lv_53.armor = 15.0f;
		data_lv_53.timeEarned = 0f;
		data_lv_53.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_53);
		
		MobLevelData data_lv_54 = new MobLevelData();
		data_lv_54.level = 54;
		data_lv_54.attack = 6468;
		data_lv_54.hp = 66008;
		data_lv_54.gainExp = 8031;
		data_lv_54.attackSpeedRate = 1.0f;
		data_lv_54.moveSpeed = 3.2f;
		data_lv_54.critProb = 0.01f;
		data_lv_54.attackProb = 1f;
		data_lv_54.rangeAttackProb = 0f;
		data_lv_54.specialAttackProb = 0.15f;
		data_lv_54.attackDelayRate = 1.0f;
		data_lv_54.decisionInterval = 2f;
		data_lv_54.chanceToHit = 0f;
		data_lv_54.armor = 15.0f;
		data_lv_54.timeEarned = 0f;
		data_lv_54.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_54);
		
		// Level 55 raises hp from 66008 to 80794, about 22%, a one-off step inside the 2% growth.
		// Attack keeps to its ~2% pace (6468 to 6598), and later hp values grow about 2% from the
		// new base, for example 80794 to 82410.
		MobLevelData data_lv_55 = new MobLevelData();
		data_lv_55.level = 55;
		data_lv_55.attack = 6598;
		data_lv_55.hp = 80794;
		data_lv_55.gainExp = 8193;
		data_lv_55.attackSpeedRate = 1.0f;
		data_lv_55.moveSpeed = 3.2f;
		data_lv_55.critProb = 0.01f;
		data_lv_55.attackProb = 1f;
		data_lv_55.rangeAttackProb = 0f;
		data_lv_55.specialAttackProb = 0.15f;
		data_lv_55.attackDelayRate = 1.0f;
		data_lv_55.decisionInterval = 2f;
		data_lv_55.chanceToHit = 0f;
		data_lv_55.armor = 15.0f;
		data_lv_55.timeEarned = 0f;
		data_lv_55.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_55);
		
		MobLevelData data_lv_56 = new MobLevelData();
		data_lv_56.level = 56;
		data_lv_56.attack = 6730;
		data_lv_56.hp = 82410;
		data_lv_56.gainExp = 8358;
		data_lv_56.attackSpeedRate = 1.0f;
		data_lv_56.moveSpeed = 3.2f;
		data_lv_56.critProb = 0.01f;
		data_lv_56.attackProb = 1f;
		data_lv_56.rangeAttackProb = 0f;
		data_lv_56.specialAttackProb = 0.15f;
		data_lv_56.attackDelayRate = 1.0f;
		data_lv_56.decisionInterval = 2f;
		data_lv_56.chanceToHit = 0f;
		data_lv_56.armor = 15.0f;
		data_lv_56.timeEarned = 0f;
		data_lv_56.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_56);
		
		MobLevelData data_lv_57 = new MobLevelData();
		data_lv_57.level = 57;
		data_lv_57.attack = 6864;
		data_lv_57.hp = 84058;
		data_lv_57.gainExp = 8523;
		data_lv_57.attackSpeedRate = 1.0f;
		data_lv_57.moveSpeed = 3.2f;
		data_lv_57.critProb = 0.01f;
		data_lv_57.attackProb = 1f;
		data_lv_57.rangeAttackProb = 0f;
		data_lv_57.specialAttackProb = 0.15f;
		data_lv_57.attackDelayRate = 1.0f;
		data_lv_57.decisionInterval = 2f;
		data_lv_57.chanceToHit = 0f;
		data_lv_57.armor = 15.0f;
		data_lv_57.timeEarned = 0f;
		data_lv_57.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_57);
		
		MobLevelData data_lv_58 = new MobLevelData();
		data_lv_58.level = 58;
		data_lv_58.attack = 7002;
		data_lv_58.hp = 85739;
		data_lv_58.gainExp = 8694;
		data_lv_58.attackSpeedRate = 1.0f;
		data_lv_58.moveSpeed = 3.2f;
		data_lv_58.critProb = 0.01f;
		data_lv_58.attackProb = 1f;
		data_lv_58.rangeAttackProb = 0f;
		data_lv_58.specialAttackProb = 0.15f;
		data_lv_58.attackDelayRate = 1.0f;
		data_lv_58.decisionInterval = 2f;
		data_lv_58.chanceToHit = 0f;
		data_lv_58.armor = 15.0f;
		data_lv_58.timeEarned = 0f;
		data_lv_58.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_58);
		
		MobLevelData data_lv_59 = new MobLevelData();
		data_lv_59.level = 59;
		data_lv_59.attack = 7142;
		data_lv_59.hp = 87454;
		data_lv_59.gainExp = 8868;
		data_lv_59.attackSpeedRate = 1.0f;
		data_lv_59.moveSpeed = 3.2f;
		data_lv_59.critProb = 0.01f;
		data_lv_59.attackProb = 1f;
		data_lv_59.rangeAttackProb = 0f;
		data_lv_59.specialAttackProb = 0.15f;
		data_lv_59.attackDelayRate = 1.0f;
		data_lv_59.decisionInterval = 2f;
		data_lv_59.chanceToHit = 0f;
		data_lv_59.armor = 15.0f;
		data_lv_59.timeEarned = 0f;
		data_lv_59.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_59);
		
		// Level 60 is the last level on the ~2% curve: attack 7284, hp 89203, gainExp 9045.
		MobLevelData data_lv_60 = new MobLevelData();
		data_lv_60.level = 60;
		data_lv_60.attack = 7284;
		data_lv_60.hp = 89203;
		data_lv_60.gainExp = 9045;
		data_lv_60.attackSpeedRate = 1.0f;
		data_lv_60.moveSpeed = 3.2f;
		data_lv_60.critProb = 0.01f;
		data_lv_60.attackProb = 1f;
		data_lv_60.rangeAttackProb = 0f;
		data_lv_60.specialAttackProb = 0.15f;
		data_lv_60.attackDelayRate = 1.0f;
		data_lv_60.decisionInterval = 2f;
		data_lv_60.chanceToHit = 0f;
		data_lv_60.armor = 15.0f;
		data_lv_60.timeEarned = 0f;
		data_lv_60.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_60);
		
		// Level 61 repeats level 60's attack of 7284 and gainExp of 9045 exactly. Its only changed
		// value is hp, which goes from 89203 to 240000, about 2.69 times as much. It is therefore
		// the one level where gainExp does not rise.
		MobLevelData data_lv_61 = new MobLevelData();
		data_lv_61.level = 61;
		data_lv_61.attack = 7284;
		data_lv_61.hp = 240000;
		data_lv_61.gainExp = 9045;
		data_lv_61.attackSpeedRate = 1.0f;
		data_lv_61.moveSpeed = 3.2f;
		data_lv_61.critProb = 0.01f;
		data_lv_61.attackProb = 1f;
		data_lv_61.rangeAttackProb = 0f;
		data_lv_61.specialAttackProb = 0.15f;
		data_lv_61.attackDelayRate = 1.0f;
		data_lv_61.decisionInterval = 2f;
		data_lv_61.chanceToHit = 0f;
		data_lv_61.armor = 15.0f;
		data_lv_61.timeEarned = 0f;
		data_lv_61.blockProb = 0f;
		_mobLevelDataList.Add(data_lv_61);
		
        // List.ToArray copies the current contents into a new array. Later Clear or Add calls on
        // the shared list, made by other fills, therefore do not alter what is stored here. The
        // stored array has Length 61, and index i holds level i + 1; for example, index 40 holds
        // level 41 with attack 5000. Code that reads these stats must look them up with the key
        // 150 and index by level minus one.
        _table.Add(150, _mobLevelDataList.ToArray());
    }
}
