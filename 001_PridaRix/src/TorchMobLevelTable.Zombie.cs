/*
 * Fills the class's shared row list with sixty MobLevelData rows, one per level from 1 to 60, then
 * stores that list as an array under key 31 in _table. AddZombieLevelData does all the work in one
 * straight pass. It clears _mobLevelDataList, builds each row with the same sixteen field
 * assignments, appends it, and ends with a single _table.Add. The rows live in a field rather than
 * a local, so the method relies on nothing else writing to that list between the Clear and the
 * final ToArray. Between rows, only attack, hp, gainExp and specialAttackProb change; every other
 * field holds one value for all sixty levels.
 */
using UnityEngine;

public partial class TorchMobLevelTable : MonoBehaviour
{
	/// <summary>
	/// Takes no arguments and returns nothing; its only effects are on _mobLevelDataList and
	/// _table. Rows must be appended in level order because nothing sorts them afterwards. In the
	/// stored array, level n sits at index n − 1, so index 0 is level 1 and index 59 is level 60.
	/// Adding, removing or reordering a block shifts every index after it, but the level value
	/// written inside each block does not move with it.
	/// </summary>
	void AddZombieLevelData() {
        // Empties the shared list first so rows left from any earlier fill of _mobLevelDataList
        // are not carried into this table. Without this, the stored array would start with those
        // old rows and every index-to-level pairing after them would be off.
        _mobLevelDataList.Clear();
		
		// Level 1 is the smallest row: attack 10, hp 90, gainExp 84. Each block creates a fresh
		// MobLevelData with new instead of reusing one. Every array entry is therefore a separate
		// value, and changing one row's fields leaves the other rows as they are.
		MobLevelData mobLevelData_1 = new MobLevelData();
		// The level number is typed into each block and never derived from the list position. The
		// two agree only because each block sets it one higher than the block before, starting at
		// 1.
		mobLevelData_1.level = 1;
		mobLevelData_1.attack = 10;
		mobLevelData_1.hp = 90;
		mobLevelData_1.gainExp = 84;
		// From here through blockProb the values are identical in all sixty rows. They are
		// attackSpeedRate 1.2, moveSpeed 3, critProb 0.01, attackProb 1, rangeAttackProb 0,
		// attackDelayRate 1.0 and decisionInterval 0.5, with zero for chanceToHit, armor,
		// timeEarned and blockProb. A change meant for every level has to be repeated in all sixty
		// blocks.
		mobLevelData_1.attackSpeedRate = 1.2f;
		mobLevelData_1.moveSpeed = 3f;
		mobLevelData_1.critProb = 0.01f;
		mobLevelData_1.attackProb = 1;
		mobLevelData_1.rangeAttackProb = 0;
		// specialAttackProb is the only fractional field that varies with level, and it rises in
		// four steps. It is 0.05 for levels 1 to 4, 0.1 for 5 to 10, 0.15 for 11 to 20, and 0.2
		// from 21 through 60.
		mobLevelData_1.specialAttackProb = 0.05f;
		mobLevelData_1.attackDelayRate = 1.0f;
		mobLevelData_1.decisionInterval = 0.5f;
		mobLevelData_1.chanceToHit = 0;
		mobLevelData_1.armor = 0;
		mobLevelData_1.timeEarned = 0;
		mobLevelData_1.blockProb = 0;
		
        // Appending right after the row is filled keeps list position equal to level minus one;
        // this level 1 row lands at index 0.
        _mobLevelDataList.Add(mobLevelData_1);
		
		MobLevelData mobLevelData_2 = new MobLevelData();
		mobLevelData_2.level = 2;
		// Levels 1 to 5 raise attack in small uneven steps: 10, 15, 25, 25, 35. Over the same
		// levels hp climbs by exactly 60 per level: 90, 150, 210, 270, 330.
		mobLevelData_2.attack = 15;
		mobLevelData_2.hp = 150;
		// gainExp grows by a shrinking amount per level. From 84 to 125 is +41, 125 to 163 is +38
		// and 163 to 200 is +37. By levels 39 to 40 the step is down to 13 (971 to 984). Across
		// all sixty rows the value never falls from one level to the next.
		mobLevelData_2.gainExp = 125;
		mobLevelData_2.attackSpeedRate = 1.2f;
		mobLevelData_2.moveSpeed = 3f;
		mobLevelData_2.critProb = 0.01f;
		mobLevelData_2.attackProb = 1;
		mobLevelData_2.rangeAttackProb = 0;
		mobLevelData_2.specialAttackProb = 0.05f;
		mobLevelData_2.attackDelayRate = 1.0f;
		mobLevelData_2.decisionInterval = 0.5f;
		mobLevelData_2.chanceToHit = 0;
		mobLevelData_2.armor = 0;
		mobLevelData_2.timeEarned = 0;
		mobLevelData_2.blockProb = 0;

        _mobLevelDataList.Add(mobLevelData_2);

		MobLevelData mobLevelData_3 = new MobLevelData();
		mobLevelData_3.level = 3;
		// Attack rises by 10 here (15 to 25), twice the +5 from level 1 to 2, while hp keeps its
		// fixed +60 step to 210.
		mobLevelData_3.attack = 25;
		mobLevelData_3.hp = 210;
		mobLevelData_3.gainExp = 163;
		mobLevelData_3.attackSpeedRate = 1.2f;
		mobLevelData_3.moveSpeed = 3f;
		mobLevelData_3.critProb = 0.01f;
		mobLevelData_3.attackProb = 1;
		mobLevelData_3.rangeAttackProb = 0;
		mobLevelData_3.specialAttackProb = 0.05f;
		mobLevelData_3.attackDelayRate = 1.0f;
		mobLevelData_3.decisionInterval = 0.5f;
		mobLevelData_3.chanceToHit = 0;
		mobLevelData_3.armor = 0;
		mobLevelData_3.timeEarned = 0;
		mobLevelData_3.blockProb = 0;

        _mobLevelDataList.Add(mobLevelData_3);

		MobLevelData mobLevelData_4 = new MobLevelData();
		mobLevelData_4.level = 4;
		// Attack stays at 25, the same as level 3; only hp (270) and gainExp (200) rise at this
		// level.
		mobLevelData_4.attack = 25;
		mobLevelData_4.hp = 270;
		mobLevelData_4.gainExp = 200;
		mobLevelData_4.attackSpeedRate = 1.2f;
		mobLevelData_4.moveSpeed = 3f;
		mobLevelData_4.critProb = 0.01f;
		mobLevelData_4.attackProb = 1;
		mobLevelData_4.rangeAttackProb = 0;
		mobLevelData_4.specialAttackProb = 0.05f;
		mobLevelData_4.attackDelayRate = 1.0f;
		mobLevelData_4.decisionInterval = 0.5f;
		mobLevelData_4.chanceToHit = 0;
		mobLevelData_4.armor = 0;
		mobLevelData_4.timeEarned = 0;
		mobLevelData_4.blockProb = 0;

        _mobLevelDataList.Add(mobLevelData_4);

		MobLevelData mobLevelData_5 = new MobLevelData();
		mobLevelData_5.level = 5;
		mobLevelData_5.attack = 35;
		mobLevelData_5.hp = 330;
		mobLevelData_5.gainExp = 235;
		mobLevelData_5.attackSpeedRate = 1.2f;
		mobLevelData_5.moveSpeed = 3f;
		mobLevelData_5.critProb = 0.01f;
		mobLevelData_5.attackProb = 1;
		mobLevelData_5.rangeAttackProb = 0;
		// First row with specialAttackProb 0.1, double the 0.05 of levels 1 to 4; the value is
		// held through level 10.
		mobLevelData_5.specialAttackProb = 0.1f;
		mobLevelData_5.attackDelayRate = 1.0f;
		mobLevelData_5.decisionInterval = 0.5f;
		mobLevelData_5.chanceToHit = 0;
		mobLevelData_5.armor = 0;
		mobLevelData_5.timeEarned = 0;
		mobLevelData_5.blockProb = 0;

        _mobLevelDataList.Add(mobLevelData_5);

		MobLevelData mobLevelData_6 = new MobLevelData();
		mobLevelData_6.level = 6;
		// Attack doubles from 35 at level 5 to 70, the largest relative attack step among levels 1
		// to 10. hp rises by 70 to 400, breaking the +60 pattern of the levels before.
		mobLevelData_6.attack = 70;
		mobLevelData_6.hp = 400;
		mobLevelData_6.gainExp = 270;
		mobLevelData_6.attackSpeedRate = 1.2f;
		mobLevelData_6.moveSpeed = 3f;
		mobLevelData_6.critProb = 0.01f;
		mobLevelData_6.attackProb = 1;
		mobLevelData_6.rangeAttackProb = 0;
		mobLevelData_6.specialAttackProb = 0.1f;
		mobLevelData_6.attackDelayRate = 1.0f;
		mobLevelData_6.decisionInterval = 0.5f;
		mobLevelData_6.chanceToHit = 0;
		mobLevelData_6.armor = 0;
		mobLevelData_6.timeEarned = 0;
		mobLevelData_6.blockProb = 0; 

        _mobLevelDataList.Add(mobLevelData_6);

		MobLevelData mobLevelData_7 = new MobLevelData();
		mobLevelData_7.level = 7;
		mobLevelData_7.attack = 90;
		// From level 6 onward hp climbs by 100 per level through level 10: 400, 500, 600, 700,
		// 800.
		mobLevelData_7.hp = 500;
		mobLevelData_7.gainExp = 304;
		mobLevelData_7.attackSpeedRate = 1.2f;
		mobLevelData_7.moveSpeed = 3f;
		mobLevelData_7.critProb = 0.01f;
		mobLevelData_7.attackProb = 1;
		mobLevelData_7.rangeAttackProb = 0;
		mobLevelData_7.specialAttackProb = 0.1f;
		mobLevelData_7.attackDelayRate = 1.0f;
		mobLevelData_7.decisionInterval = 0.5f;
		mobLevelData_7.chanceToHit = 0;
		mobLevelData_7.armor = 0;
		mobLevelData_7.timeEarned = 0;
		mobLevelData_7.blockProb = 0; 
			
        _mobLevelDataList.Add(mobLevelData_7);

		MobLevelData mobLevelData_8 = new MobLevelData();
		mobLevelData_8.level = 8;
		// Attack keeps rising every level here: 90 at level 7, 105 at level 8, 120 at level 9,
		// then a larger +30 to 150 at level 10.
		mobLevelData_8.attack = 105;
		mobLevelData_8.hp = 600;
		mobLevelData_8.gainExp = 335;
		mobLevelData_8.attackSpeedRate = 1.2f;
		mobLevelData_8.moveSpeed = 3f;
		mobLevelData_8.critProb = 0.01f;
		mobLevelData_8.attackProb = 1;
		mobLevelData_8.rangeAttackProb = 0;
		mobLevelData_8.specialAttackProb = 0.1f;
		mobLevelData_8.attackDelayRate = 1.0f;
		mobLevelData_8.decisionInterval = 0.5f;
		mobLevelData_8.chanceToHit = 0;
		mobLevelData_8.armor = 0;
		mobLevelData_8.timeEarned = 0;
		mobLevelData_8.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_8);

		MobLevelData mobLevelData_9 = new MobLevelData();
		mobLevelData_9.level = 9;
		mobLevelData_9.attack = 120;
		mobLevelData_9.hp = 700;
		mobLevelData_9.gainExp = 366;
		mobLevelData_9.attackSpeedRate = 1.2f;
		mobLevelData_9.moveSpeed = 3f;
		mobLevelData_9.critProb = 0.01f;
		mobLevelData_9.attackProb = 1;
		mobLevelData_9.rangeAttackProb = 0;
		mobLevelData_9.specialAttackProb = 0.1f;
		mobLevelData_9.attackDelayRate = 1.0f;
		mobLevelData_9.decisionInterval = 0.5f;
		mobLevelData_9.chanceToHit = 0;
		mobLevelData_9.armor = 0;
		mobLevelData_9.timeEarned = 0;
		mobLevelData_9.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_9);

		MobLevelData mobLevelData_10 = new MobLevelData();
		mobLevelData_10.level = 10;
		// Level 10 ends the stretch where attack or hp change on every row. From level 11 on, both
		// move in plateaus that span several levels.
		mobLevelData_10.attack = 150;
		mobLevelData_10.hp = 800;
		mobLevelData_10.gainExp = 396;
		mobLevelData_10.attackSpeedRate = 1.2f;
		mobLevelData_10.moveSpeed = 3f;
		mobLevelData_10.critProb = 0.01f;
		mobLevelData_10.attackProb = 1;
		mobLevelData_10.rangeAttackProb = 0;
		mobLevelData_10.specialAttackProb = 0.1f;
		mobLevelData_10.attackDelayRate = 1.0f;
		mobLevelData_10.decisionInterval = 0.5f;
		mobLevelData_10.chanceToHit = 0;
		mobLevelData_10.armor = 0;
		mobLevelData_10.timeEarned = 0;
		mobLevelData_10.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_10);

		MobLevelData mobLevelData_11 = new MobLevelData();
		mobLevelData_11.level = 11;
		mobLevelData_11.attack = 150;
		// Starts a five-level plateau, levels 11 to 15, with attack 150 and hp 1000. Attack equals
		// level 10's; hp rises by 200 from 800.
		mobLevelData_11.hp = 1000;
		mobLevelData_11.gainExp = 425;
		mobLevelData_11.attackSpeedRate = 1.2f;
		mobLevelData_11.moveSpeed = 3f;
		mobLevelData_11.critProb = 0.01f;
		mobLevelData_11.attackProb = 1;
		mobLevelData_11.rangeAttackProb = 0;
		// specialAttackProb steps up to 0.15 here and keeps that value through level 20.
		mobLevelData_11.specialAttackProb = 0.15f;
		mobLevelData_11.attackDelayRate = 1.0f;
		mobLevelData_11.decisionInterval = 0.5f;
		mobLevelData_11.chanceToHit = 0;
		mobLevelData_11.armor = 0;
		mobLevelData_11.timeEarned = 0;
		mobLevelData_11.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_11);

		MobLevelData mobLevelData_12 = new MobLevelData();
		mobLevelData_12.level = 12;
		// Inside a plateau each row repeats attack, hp and specialAttackProb unchanged. Only level
		// and gainExp differ; here gainExp is 453, which is 28 above level 11's 425.
		mobLevelData_12.attack = 150;
		mobLevelData_12.hp = 1000;
		mobLevelData_12.gainExp = 453;
		mobLevelData_12.attackSpeedRate = 1.2f;
		mobLevelData_12.moveSpeed = 3f;
		mobLevelData_12.critProb = 0.01f;
		mobLevelData_12.attackProb = 1;
		mobLevelData_12.rangeAttackProb = 0;
		mobLevelData_12.specialAttackProb = 0.15f;
		mobLevelData_12.attackDelayRate = 1.0f;
		mobLevelData_12.decisionInterval = 0.5f;
		mobLevelData_12.chanceToHit = 0;
		mobLevelData_12.armor = 0;
		mobLevelData_12.timeEarned = 0;
		mobLevelData_12.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_12);

		MobLevelData mobLevelData_13 = new MobLevelData();
		mobLevelData_13.level = 13;
		mobLevelData_13.attack = 150;
		mobLevelData_13.hp = 1000;
		mobLevelData_13.gainExp = 480;
		mobLevelData_13.attackSpeedRate = 1.2f;
		mobLevelData_13.moveSpeed = 3f;
		mobLevelData_13.critProb = 0.01f;
		mobLevelData_13.attackProb = 1;
		mobLevelData_13.rangeAttackProb = 0;
		mobLevelData_13.specialAttackProb = 0.15f;
		mobLevelData_13.attackDelayRate = 1.0f;
		mobLevelData_13.decisionInterval = 0.5f;
		mobLevelData_13.chanceToHit = 0;
		mobLevelData_13.armor = 0;
		mobLevelData_13.timeEarned = 0;
		mobLevelData_13.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_13);

		MobLevelData mobLevelData_14 = new MobLevelData();
		mobLevelData_14.level = 14;
		mobLevelData_14.attack = 150;
		mobLevelData_14.hp = 1000;
		mobLevelData_14.gainExp = 506;
		mobLevelData_14.attackSpeedRate = 1.2f;
		mobLevelData_14.moveSpeed = 3f;
		mobLevelData_14.critProb = 0.01f;
		mobLevelData_14.attackProb = 1;
		mobLevelData_14.rangeAttackProb = 0;
		mobLevelData_14.specialAttackProb = 0.15f;
		mobLevelData_14.attackDelayRate = 1.0f;
		mobLevelData_14.decisionInterval = 0.5f;
		mobLevelData_14.chanceToHit = 0;
		mobLevelData_14.armor = 0;
		mobLevelData_14.timeEarned = 0;
		mobLevelData_14.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_14);

		MobLevelData mobLevelData_15 = new MobLevelData();
		mobLevelData_15.level = 15;
		mobLevelData_15.attack = 150;
		mobLevelData_15.hp = 1000;
		mobLevelData_15.gainExp = 532;
		mobLevelData_15.attackSpeedRate = 1.2f;
		mobLevelData_15.moveSpeed = 3f;
		mobLevelData_15.critProb = 0.01f;
		mobLevelData_15.attackProb = 1;
		mobLevelData_15.rangeAttackProb = 0;
		mobLevelData_15.specialAttackProb = 0.15f;
		mobLevelData_15.attackDelayRate = 1.0f;
		mobLevelData_15.decisionInterval = 0.5f;
		mobLevelData_15.chanceToHit = 0;
		mobLevelData_15.armor = 0;
		mobLevelData_15.timeEarned = 0;
		mobLevelData_15.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_15);

		MobLevelData mobLevelData_16 = new MobLevelData();
		mobLevelData_16.level = 16;
		// Plateau for levels 16 to 20: attack 200 and hp 1500. Only gainExp changes in these rows,
		// from 556 to 648.
		mobLevelData_16.attack = 200;
		mobLevelData_16.hp = 1500;
		mobLevelData_16.gainExp = 556;
		mobLevelData_16.attackSpeedRate = 1.2f;
		mobLevelData_16.moveSpeed = 3f;
		mobLevelData_16.critProb = 0.01f;
		mobLevelData_16.attackProb = 1;
		mobLevelData_16.rangeAttackProb = 0;
		mobLevelData_16.specialAttackProb = 0.15f;
		mobLevelData_16.attackDelayRate = 1.0f;
		mobLevelData_16.decisionInterval = 0.5f;
		mobLevelData_16.chanceToHit = 0;
		mobLevelData_16.armor = 0;
		mobLevelData_16.timeEarned = 0;
		mobLevelData_16.blockProb = 0; 

        _mobLevelDataList.Add(mobLevelData_16);

		MobLevelData mobLevelData_17 = new MobLevelData();
		mobLevelData_17.level = 17;
		mobLevelData_17.attack = 200;
		mobLevelData_17.hp = 1500;
		mobLevelData_17.gainExp = 581;
		mobLevelData_17.attackSpeedRate = 1.2f;
		mobLevelData_17.moveSpeed = 3f;
		mobLevelData_17.critProb = 0.01f;
		mobLevelData_17.attackProb = 1;
		mobLevelData_17.rangeAttackProb = 0;
		mobLevelData_17.specialAttackProb = 0.15f;
		mobLevelData_17.attackDelayRate = 1.0f;
		mobLevelData_17.decisionInterval = 0.5f;
		mobLevelData_17.chanceToHit = 0;
		mobLevelData_17.armor = 0;
		mobLevelData_17.timeEarned = 0;
		mobLevelData_17.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_17);

		MobLevelData mobLevelData_18 = new MobLevelData();
		mobLevelData_18.level = 18;
		mobLevelData_18.attack = 200;
		mobLevelData_18.hp = 1500;
		// gainExp steps inside this plateau are +25, +23, +22, +22, continuing the slow decline in
		// per-level growth.
		mobLevelData_18.gainExp = 604;
		mobLevelData_18.attackSpeedRate = 1.2f;
		mobLevelData_18.moveSpeed = 3f;
		mobLevelData_18.critProb = 0.01f;
		mobLevelData_18.attackProb = 1;
		mobLevelData_18.rangeAttackProb = 0;
		mobLevelData_18.specialAttackProb = 0.15f;
		mobLevelData_18.attackDelayRate = 1.0f;
		mobLevelData_18.decisionInterval = 0.5f;
		mobLevelData_18.chanceToHit = 0;
		mobLevelData_18.armor = 0;
		mobLevelData_18.timeEarned = 0;
		mobLevelData_18.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_18);

		MobLevelData mobLevelData_19 = new MobLevelData();
		mobLevelData_19.level = 19;
		mobLevelData_19.attack = 200;
		mobLevelData_19.hp = 1500;
		mobLevelData_19.gainExp = 626;
		mobLevelData_19.attackSpeedRate = 1.2f;
		mobLevelData_19.moveSpeed = 3f;
		mobLevelData_19.critProb = 0.01f;
		mobLevelData_19.attackProb = 1;
		mobLevelData_19.rangeAttackProb = 0;
		mobLevelData_19.specialAttackProb = 0.15f;
		mobLevelData_19.attackDelayRate = 1.0f;
		mobLevelData_19.decisionInterval = 0.5f;
		mobLevelData_19.chanceToHit = 0;
		mobLevelData_19.armor = 0;
		mobLevelData_19.timeEarned = 0;
		mobLevelData_19.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_19);

		MobLevelData mobLevelData_20 = new MobLevelData();
		mobLevelData_20.level = 20;
		mobLevelData_20.attack = 200;
		mobLevelData_20.hp = 1500;
		mobLevelData_20.gainExp = 648;
		mobLevelData_20.attackSpeedRate = 1.2f;
		mobLevelData_20.moveSpeed = 3f;
		mobLevelData_20.critProb = 0.01f;
		mobLevelData_20.attackProb = 1;
		mobLevelData_20.rangeAttackProb = 0;
		mobLevelData_20.specialAttackProb = 0.15f;
		mobLevelData_20.attackDelayRate = 1.0f;
		mobLevelData_20.decisionInterval = 0.5f;
		mobLevelData_20.chanceToHit = 0;
		mobLevelData_20.armor = 0;
		mobLevelData_20.timeEarned = 0;
		mobLevelData_20.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_20); 

		MobLevelData mobLevelData_21 = new MobLevelData();
		mobLevelData_21.level = 21;
		// Plateau for levels 21 to 25: attack 300 and hp 2500. hp rises by 1000 over the previous
		// plateau while attack rises by 100.
		mobLevelData_21.attack = 300;
		mobLevelData_21.hp = 2500;
		mobLevelData_21.gainExp = 669;
		mobLevelData_21.attackSpeedRate = 1.2f;
		mobLevelData_21.moveSpeed = 3f;
		mobLevelData_21.critProb = 0.01f;
		mobLevelData_21.attackProb = 1;
		mobLevelData_21.rangeAttackProb = 0;
		// specialAttackProb reaches its last value, 0.2. Every row from here through level 60
		// keeps it.
		mobLevelData_21.specialAttackProb = 0.2f;
		mobLevelData_21.attackDelayRate = 1.0f;
		mobLevelData_21.decisionInterval = 0.5f;
		mobLevelData_21.chanceToHit = 0;
		mobLevelData_21.armor = 0;
		mobLevelData_21.timeEarned = 0;
		mobLevelData_21.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_21); 

		MobLevelData mobLevelData_22 = new MobLevelData();
		mobLevelData_22.level = 22;
		mobLevelData_22.attack = 300;
		mobLevelData_22.hp = 2500;
		mobLevelData_22.gainExp = 690;
		mobLevelData_22.attackSpeedRate = 1.2f;
		mobLevelData_22.moveSpeed = 3f;
		mobLevelData_22.critProb = 0.01f;
		mobLevelData_22.attackProb = 1;
		mobLevelData_22.rangeAttackProb = 0;
		mobLevelData_22.specialAttackProb = 0.2f;
		mobLevelData_22.attackDelayRate = 1.0f;
		mobLevelData_22.decisionInterval = 0.5f;
		mobLevelData_22.chanceToHit = 0;
		mobLevelData_22.armor = 0;
		mobLevelData_22.timeEarned = 0;
		mobLevelData_22.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_22); 

		MobLevelData mobLevelData_23 = new MobLevelData();
		mobLevelData_23.level = 23;
		mobLevelData_23.attack = 300;
		mobLevelData_23.hp = 2500;
		mobLevelData_23.gainExp = 710;
		mobLevelData_23.attackSpeedRate = 1.2f;
		mobLevelData_23.moveSpeed = 3f;
		mobLevelData_23.critProb = 0.01f;
		mobLevelData_23.attackProb = 1;
		mobLevelData_23.rangeAttackProb = 0;
		mobLevelData_23.specialAttackProb = 0.2f;
		mobLevelData_23.attackDelayRate = 1.0f;
		mobLevelData_23.decisionInterval = 0.5f;
		mobLevelData_23.chanceToHit = 0;
		mobLevelData_23.armor = 0;
		mobLevelData_23.timeEarned = 0;
		mobLevelData_23.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_23); 

		MobLevelData mobLevelData_24 = new MobLevelData();
		mobLevelData_24.level = 24;
		mobLevelData_24.attack = 300;
		mobLevelData_24.hp = 2500;
		mobLevelData_24.gainExp = 730;
		mobLevelData_24.attackSpeedRate = 1.2f;
		mobLevelData_24.moveSpeed = 3f;
		mobLevelData_24.critProb = 0.01f;
		mobLevelData_24.attackProb = 1;
		mobLevelData_24.rangeAttackProb = 0;
		mobLevelData_24.specialAttackProb = 0.2f;
		mobLevelData_24.attackDelayRate = 1.0f;
		mobLevelData_24.decisionInterval = 0.5f;
		mobLevelData_24.chanceToHit = 0;
		mobLevelData_24.armor = 0;
		mobLevelData_24.timeEarned = 0;
		mobLevelData_24.blockProb = 0; 

        _mobLevelDataList.Add(mobLevelData_24); 

		MobLevelData mobLevelData_25 = new MobLevelData();
		mobLevelData_25.level = 25;
		mobLevelData_25.attack = 300;
		mobLevelData_25.hp = 2500;
		mobLevelData_25.gainExp = 749;
		mobLevelData_25.attackSpeedRate = 1.2f;
		mobLevelData_25.moveSpeed = 3f;
		mobLevelData_25.critProb = 0.01f;
		mobLevelData_25.attackProb = 1;
		mobLevelData_25.rangeAttackProb = 0;
		mobLevelData_25.specialAttackProb = 0.2f;
		mobLevelData_25.attackDelayRate = 1.0f;
		mobLevelData_25.decisionInterval = 0.5f;
		mobLevelData_25.chanceToHit = 0;
		mobLevelData_25.armor = 0;
		mobLevelData_25.timeEarned = 0;
		mobLevelData_25.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_25); 

		MobLevelData mobLevelData_26 = new MobLevelData();
		mobLevelData_26.level = 26;
		// Plateau for levels 26 to 30: attack 400 and hp 4000, an hp step of 1500 over levels 21
		// to 25.
		mobLevelData_26.attack = 400;
		mobLevelData_26.hp = 4000;
		mobLevelData_26.gainExp = 767;
		mobLevelData_26.attackSpeedRate = 1.2f;
		mobLevelData_26.moveSpeed = 3f;
		mobLevelData_26.critProb = 0.01f;
		mobLevelData_26.attackProb = 1;
		mobLevelData_26.rangeAttackProb = 0;
		mobLevelData_26.specialAttackProb = 0.2f;
		mobLevelData_26.attackDelayRate = 1.0f;
		mobLevelData_26.decisionInterval = 0.5f;
		mobLevelData_26.chanceToHit = 0;
		mobLevelData_26.armor = 0;
		mobLevelData_26.timeEarned = 0;
		mobLevelData_26.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_26); 

		MobLevelData mobLevelData_27 = new MobLevelData();
		mobLevelData_27.level = 27;
		mobLevelData_27.attack = 400;
		mobLevelData_27.hp = 4000;
		mobLevelData_27.gainExp = 786;
		mobLevelData_27.attackSpeedRate = 1.2f;
		mobLevelData_27.moveSpeed = 3f;
		mobLevelData_27.critProb = 0.01f;
		mobLevelData_27.attackProb = 1;
		mobLevelData_27.rangeAttackProb = 0;
		mobLevelData_27.specialAttackProb = 0.2f;
		mobLevelData_27.attackDelayRate = 1.0f;
		mobLevelData_27.decisionInterval = 0.5f;
		mobLevelData_27.chanceToHit = 0;
		mobLevelData_27.armor = 0;
		mobLevelData_27.timeEarned = 0;
		mobLevelData_27.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_27); 

		MobLevelData mobLevelData_28 = new MobLevelData();
		mobLevelData_28.level = 28;
		mobLevelData_28.attack = 400;
		mobLevelData_28.hp = 4000;
		// Within levels 26 to 30, gainExp grows by 17 to 19 per level: 767, 786, 803, 820, 837.
		mobLevelData_28.gainExp = 803;
		mobLevelData_28.attackSpeedRate = 1.2f;
		mobLevelData_28.moveSpeed = 3f;
		mobLevelData_28.critProb = 0.01f;
		mobLevelData_28.attackProb = 1;
		mobLevelData_28.rangeAttackProb = 0;
		mobLevelData_28.specialAttackProb = 0.2f;
		mobLevelData_28.attackDelayRate = 1.0f;
		mobLevelData_28.decisionInterval = 0.5f;
		mobLevelData_28.chanceToHit = 0;
		mobLevelData_28.armor = 0;
		mobLevelData_28.timeEarned = 0;
		mobLevelData_28.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_28); 

		MobLevelData mobLevelData_29 = new MobLevelData();
		mobLevelData_29.level = 29;
		mobLevelData_29.attack = 400;
		mobLevelData_29.hp = 4000;
		mobLevelData_29.gainExp = 820;
		mobLevelData_29.attackSpeedRate = 1.2f;
		mobLevelData_29.moveSpeed = 3f;
		mobLevelData_29.critProb = 0.01f;
		mobLevelData_29.attackProb = 1;
		mobLevelData_29.rangeAttackProb = 0;
		mobLevelData_29.specialAttackProb = 0.2f;
		mobLevelData_29.attackDelayRate = 1.0f;
		mobLevelData_29.decisionInterval = 0.5f;
		mobLevelData_29.chanceToHit = 0;
		mobLevelData_29.armor = 0;
		mobLevelData_29.timeEarned = 0;
		mobLevelData_29.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_29); 

		MobLevelData mobLevelData_30 = new MobLevelData();
		mobLevelData_30.level = 30;
		mobLevelData_30.attack = 400;
		mobLevelData_30.hp = 4000;
		mobLevelData_30.gainExp = 837;
		mobLevelData_30.attackSpeedRate = 1.2f;
		mobLevelData_30.moveSpeed = 3f;
		mobLevelData_30.critProb = 0.01f;
		mobLevelData_30.attackProb = 1;
		mobLevelData_30.rangeAttackProb = 0;
		mobLevelData_30.specialAttackProb = 0.2f;
		mobLevelData_30.attackDelayRate = 1.0f;
		mobLevelData_30.decisionInterval = 0.5f;
		mobLevelData_30.chanceToHit = 0;
		mobLevelData_30.armor = 0;
		mobLevelData_30.timeEarned = 0;
		mobLevelData_30.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_30); 

		MobLevelData mobLevelData_31 = new MobLevelData();
		mobLevelData_31.level = 31;
		// Plateau for levels 31 to 35: attack 500 and hp 6000, an hp step of 2000 over the plateau
		// before.
		mobLevelData_31.attack = 500;
		mobLevelData_31.hp = 6000;
		mobLevelData_31.gainExp = 853;
		mobLevelData_31.attackSpeedRate = 1.2f;
		mobLevelData_31.moveSpeed = 3f;
		mobLevelData_31.critProb = 0.01f;
		mobLevelData_31.attackProb = 1;
		mobLevelData_31.rangeAttackProb = 0;
		mobLevelData_31.specialAttackProb = 0.2f;
		mobLevelData_31.attackDelayRate = 1.0f;
		mobLevelData_31.decisionInterval = 0.5f;
		mobLevelData_31.chanceToHit = 0;
		mobLevelData_31.armor = 0;
		mobLevelData_31.timeEarned = 0;
		mobLevelData_31.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_31); 

		MobLevelData mobLevelData_32 = new MobLevelData();
		mobLevelData_32.level = 32;
		mobLevelData_32.attack = 500;
		mobLevelData_32.hp = 6000;
		mobLevelData_32.gainExp = 870;
		mobLevelData_32.attackSpeedRate = 1.2f;
		mobLevelData_32.moveSpeed = 3f;
		mobLevelData_32.critProb = 0.01f;
		mobLevelData_32.attackProb = 1;
		mobLevelData_32.rangeAttackProb = 0;
		mobLevelData_32.specialAttackProb = 0.2f;
		mobLevelData_32.attackDelayRate = 1.0f;
		mobLevelData_32.decisionInterval = 0.5f;
		mobLevelData_32.chanceToHit = 0;
		mobLevelData_32.armor = 0;
		mobLevelData_32.timeEarned = 0;
		mobLevelData_32.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_32);

		MobLevelData mobLevelData_33 = new MobLevelData();
		mobLevelData_33.level = 33;
		mobLevelData_33.attack = 500;
		mobLevelData_33.hp = 6000;
		mobLevelData_33.gainExp = 885;
		mobLevelData_33.attackSpeedRate = 1.2f;
		mobLevelData_33.moveSpeed = 3f;
		mobLevelData_33.critProb = 0.01f;
		mobLevelData_33.attackProb = 1;
		mobLevelData_33.rangeAttackProb = 0;
		mobLevelData_33.specialAttackProb = 0.2f;
		mobLevelData_33.attackDelayRate = 1.0f;
		mobLevelData_33.decisionInterval = 0.5f;
		mobLevelData_33.chanceToHit = 0;
		mobLevelData_33.armor = 0;
		mobLevelData_33.timeEarned = 0;
		mobLevelData_33.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_33); 

		MobLevelData mobLevelData_34 = new MobLevelData();
		mobLevelData_34.level = 34;
		mobLevelData_34.attack = 500;
		mobLevelData_34.hp = 6000;
		mobLevelData_34.gainExp = 900;
		mobLevelData_34.attackSpeedRate = 1.2f;
		mobLevelData_34.moveSpeed = 3f;
		mobLevelData_34.critProb = 0.01f;
		mobLevelData_34.attackProb = 1;
		mobLevelData_34.rangeAttackProb = 0;
		mobLevelData_34.specialAttackProb = 0.2f;
		mobLevelData_34.attackDelayRate = 1.0f;
		mobLevelData_34.decisionInterval = 0.5f;
		mobLevelData_34.chanceToHit = 0;
		mobLevelData_34.armor = 0;
		mobLevelData_34.timeEarned = 0;
		mobLevelData_34.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_34);
		
		MobLevelData mobLevelData_35 = new MobLevelData();
		mobLevelData_35.level = 35;
		mobLevelData_35.attack = 500;
		mobLevelData_35.hp = 6000;
		mobLevelData_35.gainExp = 915;
		mobLevelData_35.attackSpeedRate = 1.2f;
		mobLevelData_35.moveSpeed = 3f;
		mobLevelData_35.critProb = 0.01f;
		mobLevelData_35.attackProb = 1;
		mobLevelData_35.rangeAttackProb = 0;
		mobLevelData_35.specialAttackProb = 0.2f;
		mobLevelData_35.attackDelayRate = 1.0f;
		mobLevelData_35.decisionInterval = 0.5f;
		mobLevelData_35.chanceToHit = 0;
		mobLevelData_35.armor = 0;
		mobLevelData_35.timeEarned = 0;
		mobLevelData_35.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_35);

		MobLevelData mobLevelData_36 = new MobLevelData();
		mobLevelData_36.level = 36;
		// Plateau for levels 36 and 37 only, with attack 700 and hp 8000. It is shorter than the
		// five-level runs before it.
		mobLevelData_36.attack = 700;
		mobLevelData_36.hp = 8000;
		mobLevelData_36.gainExp = 929;
		mobLevelData_36.attackSpeedRate = 1.2f;
		mobLevelData_36.moveSpeed = 3f;
		mobLevelData_36.critProb = 0.01f;
		mobLevelData_36.attackProb = 1;
		mobLevelData_36.rangeAttackProb = 0;
		mobLevelData_36.specialAttackProb = 0.2f;
		mobLevelData_36.attackDelayRate = 1.0f;
		mobLevelData_36.decisionInterval = 0.5f;
		mobLevelData_36.chanceToHit = 0;
		mobLevelData_36.armor = 0;
		mobLevelData_36.timeEarned = 0;
		mobLevelData_36.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_36); 

		MobLevelData mobLevelData_37 = new MobLevelData();
		mobLevelData_37.level = 37;
		mobLevelData_37.attack = 700;
		mobLevelData_37.hp = 8000;
		mobLevelData_37.gainExp = 944;
		mobLevelData_37.attackSpeedRate = 1.2f;
		mobLevelData_37.moveSpeed = 3f;
		mobLevelData_37.critProb = 0.01f;
		mobLevelData_37.attackProb = 1;
		mobLevelData_37.rangeAttackProb = 0;
		mobLevelData_37.specialAttackProb = 0.2f;
		mobLevelData_37.attackDelayRate = 1.0f;
		mobLevelData_37.decisionInterval = 0.5f;
		mobLevelData_37.chanceToHit = 0;
		mobLevelData_37.armor = 0;
		mobLevelData_37.timeEarned = 0;
		mobLevelData_37.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_37); 

		MobLevelData mobLevelData_38 = new MobLevelData();
		mobLevelData_38.level = 38;
		// Plateau for levels 38 to 40: attack 970 and hp 12000, which is +270 attack and +4000 hp
		// over level 37.
		mobLevelData_38.attack = 970;
		mobLevelData_38.hp = 12000;
		mobLevelData_38.gainExp = 957;
		mobLevelData_38.attackSpeedRate = 1.2f;
		mobLevelData_38.moveSpeed = 3f;
		mobLevelData_38.critProb = 0.01f;
		mobLevelData_38.attackProb = 1;
		mobLevelData_38.rangeAttackProb = 0;
		mobLevelData_38.specialAttackProb = 0.2f;
		mobLevelData_38.attackDelayRate = 1.0f;
		mobLevelData_38.decisionInterval = 0.5f;
		mobLevelData_38.chanceToHit = 0;
		mobLevelData_38.armor = 0;
		mobLevelData_38.timeEarned = 0;
		mobLevelData_38.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_38); 

		MobLevelData mobLevelData_39 = new MobLevelData();
		mobLevelData_39.level = 39;
		mobLevelData_39.attack = 970;
		mobLevelData_39.hp = 12000;
		// gainExp steps here are only 14 and 13 per level (957 to 971 to 984). That is the narrow
		// gap that level 41's large jump departs from.
		mobLevelData_39.gainExp = 971;
		mobLevelData_39.attackSpeedRate = 1.2f;
		mobLevelData_39.moveSpeed = 3f;
		mobLevelData_39.critProb = 0.01f;
		mobLevelData_39.attackProb = 1;
		mobLevelData_39.rangeAttackProb = 0;
		mobLevelData_39.specialAttackProb = 0.2f;
		mobLevelData_39.attackDelayRate = 1.0f;
		mobLevelData_39.decisionInterval = 0.5f;
		mobLevelData_39.chanceToHit = 0;
		mobLevelData_39.armor = 0;
		mobLevelData_39.timeEarned = 0;
		mobLevelData_39.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_39); 

		MobLevelData mobLevelData_40 = new MobLevelData();
		mobLevelData_40.level = 40;
		mobLevelData_40.attack = 970;
		mobLevelData_40.hp = 12000;
		mobLevelData_40.gainExp = 984;
		mobLevelData_40.attackSpeedRate = 1.2f;
		mobLevelData_40.moveSpeed = 3f;
		mobLevelData_40.critProb = 0.01f;
		mobLevelData_40.attackProb = 1;
		mobLevelData_40.rangeAttackProb = 0;
		mobLevelData_40.specialAttackProb = 0.2f;
		mobLevelData_40.attackDelayRate = 1.0f;
		mobLevelData_40.decisionInterval = 0.5f;
		mobLevelData_40.chanceToHit = 0;
		mobLevelData_40.armor = 0;
		mobLevelData_40.timeEarned = 0;
		mobLevelData_40.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_40);

		MobLevelData mobLevelData_41 = new MobLevelData();
		mobLevelData_41.level = 41;
		// Level 41 starts a different pattern: attack and hp are both 1.7 times level 40's. For
		// example, 970 × 1.7 = 1649 and 12000 × 1.7 = 20400. From this row on, attack and hp
		// change on every level instead of in plateaus.
		mobLevelData_41.attack = 1649;
		mobLevelData_41.hp = 20400;
		// gainExp jumps from 984 at level 40 to 3012 here, a little over three times as much. In
		// the levels just before, it had grown by only 13 to 15 per level.
		mobLevelData_41.gainExp = 3012;
		mobLevelData_41.attackSpeedRate = 1.2f;
		mobLevelData_41.moveSpeed = 3f;
		mobLevelData_41.critProb = 0.01f;
		mobLevelData_41.attackProb = 1;
		mobLevelData_41.rangeAttackProb = 0;
		mobLevelData_41.specialAttackProb = 0.2f;
		mobLevelData_41.attackDelayRate = 1.0f;
		mobLevelData_41.decisionInterval = 0.5f;
		mobLevelData_41.chanceToHit = 0;
		mobLevelData_41.armor = 0;
		mobLevelData_41.timeEarned = 0;
		mobLevelData_41.blockProb = 0; 
		
        _mobLevelDataList.Add(mobLevelData_41); 

		MobLevelData mobLevelData_42 = new MobLevelData();
		mobLevelData_42.level = 42;
		// From level 42, each row is about 2% above the row before. For example, 1649 × 1.02 =
		// 1681.98 is stored as 1682, and 20400 × 1.02 = 20808 exactly. Rounding is not uniform:
		// 21224 × 1.02 = 21648.48 is stored as 21649 at level 44, while 22082 × 1.02 = 22523.64 is
		// stored as 22523 at level 46. Recomputing a row from its neighbour can therefore differ
		// by one.
		mobLevelData_42.attack = 1682;
		mobLevelData_42.hp = 20808;
		// gainExp follows the same rough 2% step: 3012 × 1.02 = 3072.24 is stored as 3072, and
		// 3072 × 1.02 = 3133.44 is stored as 3132.
		mobLevelData_42.gainExp = 3072;
		mobLevelData_42.attackSpeedRate = 1.2f;
		mobLevelData_42.moveSpeed = 3f;
		mobLevelData_42.critProb = 0.01f;
		mobLevelData_42.attackProb = 1;
		mobLevelData_42.rangeAttackProb = 0;
		mobLevelData_42.specialAttackProb = 0.2f;
		mobLevelData_42.attackDelayRate = 1.0f;
		mobLevelData_42.decisionInterval = 0.5f;
		mobLevelData_42.chanceToHit = 0;
		mobLevelData_42.armor = 0;
		mobLevelData_42.timeEarned = 0;
		mobLevelData_42.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_42); 

		MobLevelData mobLevelData_43 = new MobLevelData();
		mobLevelData_43.level = 43;
		mobLevelData_43.attack = 1716;
		mobLevelData_43.hp = 21224;
		mobLevelData_43.gainExp = 3132;
		mobLevelData_43.attackSpeedRate = 1.2f;
		mobLevelData_43.moveSpeed = 3f;
		mobLevelData_43.critProb = 0.01f;
		mobLevelData_43.attackProb = 1;
		mobLevelData_43.rangeAttackProb = 0;
		mobLevelData_43.specialAttackProb = 0.2f;
		mobLevelData_43.attackDelayRate = 1.0f;
		mobLevelData_43.decisionInterval = 0.5f;
		mobLevelData_43.chanceToHit = 0;
		mobLevelData_43.armor = 0;
		mobLevelData_43.timeEarned = 0;
		mobLevelData_43.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_43); 

		MobLevelData mobLevelData_44 = new MobLevelData();
		mobLevelData_44.level = 44;
		mobLevelData_44.attack = 1750;
		mobLevelData_44.hp = 21649;
		// Level 44 gainExp 3195 matches 3132 × 1.02 = 3194.64 rounded to the nearest whole number.
		mobLevelData_44.gainExp = 3195;
		mobLevelData_44.attackSpeedRate = 1.2f;
		mobLevelData_44.moveSpeed = 3f;
		mobLevelData_44.critProb = 0.01f;
		mobLevelData_44.attackProb = 1;
		mobLevelData_44.rangeAttackProb = 0;
		mobLevelData_44.specialAttackProb = 0.2f;
		mobLevelData_44.attackDelayRate = 1.0f;
		mobLevelData_44.decisionInterval = 0.5f;
		mobLevelData_44.chanceToHit = 0;
		mobLevelData_44.armor = 0;
		mobLevelData_44.timeEarned = 0;
		mobLevelData_44.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_44); 

		MobLevelData mobLevelData_45 = new MobLevelData();
		mobLevelData_45.level = 45;
		mobLevelData_45.attack = 1785;
		mobLevelData_45.hp = 22082;
		mobLevelData_45.gainExp = 3258;
		mobLevelData_45.attackSpeedRate = 1.2f;
		mobLevelData_45.moveSpeed = 3f;
		mobLevelData_45.critProb = 0.01f;
		mobLevelData_45.attackProb = 1;
		mobLevelData_45.rangeAttackProb = 0;
		mobLevelData_45.specialAttackProb = 0.2f;
		mobLevelData_45.attackDelayRate = 1.0f;
		mobLevelData_45.decisionInterval = 0.5f;
		mobLevelData_45.chanceToHit = 0;
		mobLevelData_45.armor = 0;
		mobLevelData_45.timeEarned = 0;
		mobLevelData_45.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_45); 

		MobLevelData mobLevelData_46 = new MobLevelData();
		mobLevelData_46.level = 46;
		mobLevelData_46.attack = 1821;
		mobLevelData_46.hp = 22523;
		mobLevelData_46.gainExp = 3324;
		mobLevelData_46.attackSpeedRate = 1.2f;
		mobLevelData_46.moveSpeed = 3f;
		mobLevelData_46.critProb = 0.01f;
		mobLevelData_46.attackProb = 1;
		mobLevelData_46.rangeAttackProb = 0;
		mobLevelData_46.specialAttackProb = 0.2f;
		mobLevelData_46.attackDelayRate = 1.0f;
		mobLevelData_46.decisionInterval = 0.5f;
		mobLevelData_46.chanceToHit = 0;
		mobLevelData_46.armor = 0;
		mobLevelData_46.timeEarned = 0;
		mobLevelData_46.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_46);

		MobLevelData mobLevelData_47 = new MobLevelData();
		mobLevelData_47.level = 47;
		mobLevelData_47.attack = 1857;
		mobLevelData_47.hp = 22974;
		mobLevelData_47.gainExp = 3390;
		mobLevelData_47.attackSpeedRate = 1.2f;
		mobLevelData_47.moveSpeed = 3f;
		mobLevelData_47.critProb = 0.01f;
		mobLevelData_47.attackProb = 1;
		mobLevelData_47.rangeAttackProb = 0;
		mobLevelData_47.specialAttackProb = 0.2f;
		mobLevelData_47.attackDelayRate = 1.0f;
		mobLevelData_47.decisionInterval = 0.5f;
		mobLevelData_47.chanceToHit = 0;
		mobLevelData_47.armor = 0;
		mobLevelData_47.timeEarned = 0;
		mobLevelData_47.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_47); 

		MobLevelData mobLevelData_48 = new MobLevelData();
		mobLevelData_48.level = 48;
		mobLevelData_48.attack = 1894;
		// hp for level 48 follows the 2% step from level 47: 22974 × 1.02 = 23433.48, stored as
		// 23433.
		mobLevelData_48.hp = 23433;
		mobLevelData_48.gainExp = 3459;
		mobLevelData_48.attackSpeedRate = 1.2f;
		mobLevelData_48.moveSpeed = 3f;
		mobLevelData_48.critProb = 0.01f;
		mobLevelData_48.attackProb = 1;
		mobLevelData_48.rangeAttackProb = 0;
		mobLevelData_48.specialAttackProb = 0.2f;
		mobLevelData_48.attackDelayRate = 1.0f;
		mobLevelData_48.decisionInterval = 0.5f;
		mobLevelData_48.chanceToHit = 0;
		mobLevelData_48.armor = 0;
		mobLevelData_48.timeEarned = 0;
		mobLevelData_48.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_48);

		MobLevelData mobLevelData_49 = new MobLevelData();
		mobLevelData_49.level = 49;
		mobLevelData_49.attack = 1932;
		mobLevelData_49.hp = 23902;
		mobLevelData_49.gainExp = 3528;
		mobLevelData_49.attackSpeedRate = 1.2f;
		mobLevelData_49.moveSpeed = 3f;
		mobLevelData_49.critProb = 0.01f;
		mobLevelData_49.attackProb = 1;
		mobLevelData_49.rangeAttackProb = 0;
		mobLevelData_49.specialAttackProb = 0.2f;
		mobLevelData_49.attackDelayRate = 1.0f;
		mobLevelData_49.decisionInterval = 0.5f;
		mobLevelData_49.chanceToHit = 0;
		mobLevelData_49.armor = 0;
		mobLevelData_49.timeEarned = 0;
		mobLevelData_49.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_49); 

		MobLevelData mobLevelData_50 = new MobLevelData();
		mobLevelData_50.level = 50;
		// Level 50 breaks the 2% run with a step of about 22.4% for attack and hp. For example,
		// 1932 × 1.224 = 2364.77 is stored as 2365, and 23902 × 1.224 = 29256.05 is stored as
		// 29256. gainExp does not jump here; it goes from 3528 to 3597, close to its usual 2%
		// step.
		mobLevelData_50.attack = 2365;
		mobLevelData_50.hp = 29256;
		mobLevelData_50.gainExp = 3597;
		mobLevelData_50.attackSpeedRate = 1.2f;
		mobLevelData_50.moveSpeed = 3f;
		mobLevelData_50.critProb = 0.01f;
		mobLevelData_50.attackProb = 1;
		mobLevelData_50.rangeAttackProb = 0;
		mobLevelData_50.specialAttackProb = 0.2f;
		mobLevelData_50.attackDelayRate = 1.0f;
		mobLevelData_50.decisionInterval = 0.5f;
		mobLevelData_50.chanceToHit = 0;
		mobLevelData_50.armor = 0;
		mobLevelData_50.timeEarned = 0;
		mobLevelData_50.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_50); 

		MobLevelData mobLevelData_51 = new MobLevelData();
		mobLevelData_51.level = 51;
		// After the level 50 step, 2% growth resumes from the new base. For example, 2365 × 1.02 =
		// 2412.3 is stored as 2412, and 29256 × 1.02 = 29841.12 is stored as 29840.
		mobLevelData_51.attack = 2412;
		mobLevelData_51.hp = 29840;
		mobLevelData_51.gainExp = 3669;
		mobLevelData_51.attackSpeedRate = 1.2f;
		mobLevelData_51.moveSpeed = 3f;
		mobLevelData_51.critProb = 0.01f;
		mobLevelData_51.attackProb = 1;
		mobLevelData_51.rangeAttackProb = 0;
		mobLevelData_51.specialAttackProb = 0.2f;
		mobLevelData_51.attackDelayRate = 1.0f;
		mobLevelData_51.decisionInterval = 0.5f;
		mobLevelData_51.chanceToHit = 0;
		mobLevelData_51.armor = 0;
		mobLevelData_51.timeEarned = 0;
		mobLevelData_51.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_51); 

		MobLevelData mobLevelData_52 = new MobLevelData();
		mobLevelData_52.level = 52;
		mobLevelData_52.attack = 2460;
		mobLevelData_52.hp = 30438;
		// gainExp rises by 75 per level around here (3669, 3744, 3819, 3894), close to 2% of
		// values near 3700.
		mobLevelData_52.gainExp = 3744;
		mobLevelData_52.attackSpeedRate = 1.2f;
		mobLevelData_52.moveSpeed = 3f;
		mobLevelData_52.critProb = 0.01f;
		mobLevelData_52.attackProb = 1;
		mobLevelData_52.rangeAttackProb = 0;
		mobLevelData_52.specialAttackProb = 0.2f;
		mobLevelData_52.attackDelayRate = 1.0f;
		mobLevelData_52.decisionInterval = 0.5f;
		mobLevelData_52.chanceToHit = 0;
		mobLevelData_52.armor = 0;
		mobLevelData_52.timeEarned = 0;
		mobLevelData_52.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_52); 

		MobLevelData mobLevelData_53 = new MobLevelData();
		mobLevelData_53.level = 53;
		mobLevelData_53.attack = 2509;
		mobLevelData_53.hp = 31046;
		mobLevelData_53.gainExp = 3819;
		mobLevelData_53.attackSpeedRate = 1.2f;
		mobLevelData_53.moveSpeed = 3f;
		mobLevelData_53.critProb = 0.01f;
		mobLevelData_53.attackProb = 1;
		mobLevelData_53.rangeAttackProb = 0;
		mobLevelData_53.specialAttackProb = 0.2f;
		mobLevelData_53.attackDelayRate = 1.0f;
		mobLevelData_53.decisionInterval = 0.5f;
		mobLevelData_53.chanceToHit = 0;
		mobLevelData_53.armor = 0;
		mobLevelData_53.timeEarned = 0;
		mobLevelData_53.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_53); 

		MobLevelData mobLevelData_54 = new MobLevelData();
		mobLevelData_54.level = 54;
		// Level 54 attack is 2560, one above 2509 × 1.02 = 2559.18, another place where the stored
		// value does not follow plain rounding.
		mobLevelData_54.attack = 2560;
		mobLevelData_54.hp = 31668;
		mobLevelData_54.gainExp = 3894;
		mobLevelData_54.attackSpeedRate = 1.2f;
		mobLevelData_54.moveSpeed = 3f;
		mobLevelData_54.critProb = 0.01f;
		mobLevelData_54.attackProb = 1;
		mobLevelData_54.rangeAttackProb = 0;
		mobLevelData_54.specialAttackProb = 0.2f;
		mobLevelData_54.attackDelayRate = 1.0f;
		mobLevelData_54.decisionInterval = 0.5f;
		mobLevelData_54.chanceToHit = 0;
		mobLevelData_54.armor = 0;
		mobLevelData_54.timeEarned = 0;
		mobLevelData_54.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_54); 

		MobLevelData mobLevelData_55 = new MobLevelData();
		mobLevelData_55.level = 55;
		mobLevelData_55.attack = 2611;
		// hp alone jumps at level 55, from 31668 to 37684, about 19%. Attack keeps its 2% step
		// (2560 × 1.02 = 2611.2, stored as 2611). From here to level 60, attack and hp no longer
		// share one growth ratio.
		mobLevelData_55.hp = 37684;
		mobLevelData_55.gainExp = 3972;
		mobLevelData_55.attackSpeedRate = 1.2f;
		mobLevelData_55.moveSpeed = 3f;
		mobLevelData_55.critProb = 0.01f;
		mobLevelData_55.attackProb = 1;
		mobLevelData_55.rangeAttackProb = 0;
		mobLevelData_55.specialAttackProb = 0.2f;
		mobLevelData_55.attackDelayRate = 1.0f;
		mobLevelData_55.decisionInterval = 0.5f;
		mobLevelData_55.chanceToHit = 0;
		mobLevelData_55.armor = 0;
		mobLevelData_55.timeEarned = 0;
		mobLevelData_55.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_55); 

		MobLevelData mobLevelData_56 = new MobLevelData();
		mobLevelData_56.level = 56;
		mobLevelData_56.attack = 2663;
		// hp returns to the 2% step after its jump: 37684 × 1.02 = 38437.68, stored as 38438.
		mobLevelData_56.hp = 38438;
		mobLevelData_56.gainExp = 4050;
		mobLevelData_56.attackSpeedRate = 1.2f;
		mobLevelData_56.moveSpeed = 3f;
		mobLevelData_56.critProb = 0.01f;
		mobLevelData_56.attackProb = 1;
		mobLevelData_56.rangeAttackProb = 0;
		mobLevelData_56.specialAttackProb = 0.2f;
		mobLevelData_56.attackDelayRate = 1.0f;
		mobLevelData_56.decisionInterval = 0.5f;
		mobLevelData_56.chanceToHit = 0;
		mobLevelData_56.armor = 0;
		mobLevelData_56.timeEarned = 0;
		mobLevelData_56.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_56);

		MobLevelData mobLevelData_57 = new MobLevelData();
		mobLevelData_57.level = 57;
		mobLevelData_57.attack = 2717;
		mobLevelData_57.hp = 39207;
		// gainExp 4131 equals 4050 × 1.02 exactly, the same 2% rule the exp column has followed
		// since level 42.
		mobLevelData_57.gainExp = 4131;
		mobLevelData_57.attackSpeedRate = 1.2f;
		mobLevelData_57.moveSpeed = 3f;
		mobLevelData_57.critProb = 0.01f;
		mobLevelData_57.attackProb = 1;
		mobLevelData_57.rangeAttackProb = 0;
		mobLevelData_57.specialAttackProb = 0.2f;
		mobLevelData_57.attackDelayRate = 1.0f;
		mobLevelData_57.decisionInterval = 0.5f;
		mobLevelData_57.chanceToHit = 0;
		mobLevelData_57.armor = 0;
		mobLevelData_57.timeEarned = 0;
		mobLevelData_57.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_57); 

		MobLevelData mobLevelData_58 = new MobLevelData();
		mobLevelData_58.level = 58;
		mobLevelData_58.attack = 2771;
		mobLevelData_58.hp = 39991;
		mobLevelData_58.gainExp = 4215;
		mobLevelData_58.attackSpeedRate = 1.2f;
		mobLevelData_58.moveSpeed = 3f;
		mobLevelData_58.critProb = 0.01f;
		mobLevelData_58.attackProb = 1;
		mobLevelData_58.rangeAttackProb = 0;
		mobLevelData_58.specialAttackProb = 0.2f;
		mobLevelData_58.attackDelayRate = 1.0f;
		mobLevelData_58.decisionInterval = 0.5f;
		mobLevelData_58.chanceToHit = 0;
		mobLevelData_58.armor = 0;
		mobLevelData_58.timeEarned = 0;
		mobLevelData_58.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_58); 

		MobLevelData mobLevelData_59 = new MobLevelData();
		mobLevelData_59.level = 59;
		mobLevelData_59.attack = 2826;
		mobLevelData_59.hp = 40790;
		// gainExp 4299 is 4215 × 1.02 = 4299.3 rounded down, continuing the 2% step.
		mobLevelData_59.gainExp = 4299;
		mobLevelData_59.attackSpeedRate = 1.2f;
		mobLevelData_59.moveSpeed = 3f;
		mobLevelData_59.critProb = 0.01f;
		mobLevelData_59.attackProb = 1;
		mobLevelData_59.rangeAttackProb = 0;
		mobLevelData_59.specialAttackProb = 0.2f;
		mobLevelData_59.attackDelayRate = 1.0f;
		mobLevelData_59.decisionInterval = 0.5f;
		mobLevelData_59.chanceToHit = 0;
		mobLevelData_59.armor = 0;
		mobLevelData_59.timeEarned = 0;
		mobLevelData_59.blockProb = 0;
		
        _mobLevelDataList.Add(mobLevelData_59); 

		// Level 60 is the final row; no row exists in this table beyond it.
		MobLevelData mobLevelData_60 = new MobLevelData();
		mobLevelData_60.level = 60;
		// Highest attack in the table, 2882, matching 2826 × 1.02 = 2882.52 rounded down.
		mobLevelData_60.attack = 2882;
		mobLevelData_60.hp = 41607;
		// Highest gainExp in the table, 4386. The 2% step from 4299 gives 4384.98, so this last
		// value is about one above it.
		mobLevelData_60.gainExp = 4386;
		mobLevelData_60.attackSpeedRate = 1.2f;
		mobLevelData_60.moveSpeed = 3f;
		mobLevelData_60.critProb = 0.01f;
		mobLevelData_60.attackProb = 1;
		mobLevelData_60.rangeAttackProb = 0;
		mobLevelData_60.specialAttackProb = 0.2f;
		mobLevelData_60.attackDelayRate = 1.0f;
		mobLevelData_60.decisionInterval = 0.5f;
		mobLevelData_60.chanceToHit = 0;
		mobLevelData_60.armor = 0;
		mobLevelData_60.timeEarned = 0;
		mobLevelData_60.blockProb = 0;
		
        // After this append the list holds exactly sixty rows, with level 60 at index 59.
        _mobLevelDataList.Add(mobLevelData_60);
		
		// Runs after the last Add, so the array passed to _table covers all sixty rows in level
		// order. The key 31 is written here as a literal. The rows stay in _mobLevelDataList after
		// this call until the next Clear empties it.
		_table.Add(31, _mobLevelDataList.ToArray()); 
	}
}
