/*
 * Builds sixty level rows for one enemy type and files them in _table under the key 32. The method
 * empties the reusable _mobLevelDataList field, then appends one newly created MobLevelData per
 * level in ascending order from 1 to 60. At the end it copies the list into an array and stores
 * that array in _table. The list is a class field rather than a local, so the Clear at the start
 * and the ToArray copy at the end are what keep these rows apart from any other fill of the same
 * list. Only attack, hp, gainExp, attackProb and attackDelayRate change between levels; every
 * other field holds one value throughout.
 */
using UnityEngine;

public partial class TorchMobLevelTable : MonoBehaviour
{
	// Zombie Archer
	private void AddZombieArcherLevelData()
	{
		// The list is a field, so it can still hold rows from an earlier fill. Without this Clear,
		// those rows would sit ahead of level 1 and be copied into key 32's array, shifting every
		// level's position by their count.
		_mobLevelDataList.Clear();

		// Each level gets its own new instance. If MobLevelData is a reference type, filling and
		// adding one shared object sixty times would leave every list entry showing level 60's
		// values. That is why every later block starts by reassigning data to a new object.
		MobLevelData data = new MobLevelData();
		// Levels are appended strictly ascending from 1 with no gaps or repeats, so in the stored
		// array a level's row sits at index level minus one. For example, level 10 lands at index
		// 9 and level 60 at index 59. Inserting, deleting or reordering a block breaks that
		// mapping for every level after it.
		data.level = 1;
		// Attack and hp rise in flat plateaus up to level 40 and then climb a little at every
		// level. Examples of the plateaus are 170 and 770 for levels 11 to 15, and 250 and 1045
		// for levels 16 to 20. When retuning a plateau, edit every block in its run, or the run
		// stops being flat.
		data.attack = 15;
		data.hp = 70;
		// gainExp rises at every level, but through level 40 each step is smaller than the last.
		// From 103 to 152 is +49 and from 152 to 199 is +47, while from level 29 to 30 it is only
		// +21 (1000 to 1021). It reaches 1212 at level 40 and then jumps to 3708 at level 41.
		data.gainExp = 103;
		// attackSpeedRate 1.1, moveSpeed 1.5, critProb 0.01 and decisionInterval 1 are written
		// with the same value into all sixty blocks. Nothing here derives them from the level, so
		// changing one for the whole enemy means editing it in every block.
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		// attackProb steps up in bands: 0.2 for levels 1 to 3, 0.3 for 4 to 10, 0.6 for 11 to 15,
		// 0.7 for 16 to 25, 0.8 for 26 to 35, and 1 from 36 to 60. The bands do not always start
		// where an attack and hp plateau starts. For example, level 21 begins the 400/1560 plateau
		// while attackProb stays at 0.7.
		data.attackProb = 0.2f;
		// rangeAttackProb, specialAttackProb, chanceToHit, armor, timeEarned and blockProb are 0
		// at every one of the sixty levels in this table.
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		// attackDelayRate falls in bands as the level rises: 2 for levels 1 to 15, 1.7 for 16 to
		// 30, 1.6 for 31 to 40, 1.2 for 41 to 45, and 1 for 46 to 60. It is the only timing value
		// here that varies with level.
		data.attackDelayRate = 2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		// Every block ends with this Add, so after the level-60 block the list holds exactly sixty
		// entries, one per level.
		_mobLevelDataList.Add(data);

		// All sixteen fields are assigned explicitly in each block, so no row relies on
		// MobLevelData's default field values. A new field added to the type would need an
		// assignment in all sixty blocks to be set here.
		data = new MobLevelData();
		data.level = 2;
		data.attack = 25;
		data.hp = 110;
		data.gainExp = 152;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.2f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 3;
		data.attack = 25;
		// Level 3 keeps attack at 25 but doubles hp from 110 to 220, one of several points where
		// the two stats move independently.
		data.hp = 220;
		data.gainExp = 199;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.2f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 4;
		// Level 4 doubles attack from 25 to 50 and raises attackProb from 0.2 to 0.3 in the same
		// step. hp grows only from 220 to 250.
		data.attack = 50;
		data.hp = 250;
		data.gainExp = 244;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.3f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 5;
		data.attack = 50;
		data.hp = 280;
		data.gainExp = 287;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.3f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 6;
		data.attack = 70;
		data.hp = 350;
		data.gainExp = 329;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.3f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 7;
		data.attack = 90;
		data.hp = 420;
		data.gainExp = 369;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.3f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 8;
		data.attack = 105;
		data.hp = 490;
		data.gainExp = 409;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.3f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 9;
		data.attack = 125;
		data.hp = 560;
		data.gainExp = 447;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.3f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 10;
		data.attack = 150;
		// Level 10 raises hp from 560 to 693, about 24%, while attack grows from 125 to 150, which
		// is 20%.
		data.hp = 693;
		data.gainExp = 483;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.3f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		// Level 11 starts a five-level plateau of attack 170 and hp 770 and doubles attackProb
		// from 0.3 to 0.6. Across levels 11 to 15 only gainExp changes, from 518 to 648.
		data.level = 11;
		data.attack = 170;
		data.hp = 770;
		data.gainExp = 518;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.6f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 12;
		data.attack = 170;
		data.hp = 770;
		data.gainExp = 552;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.6f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 13;
		data.attack = 170;
		data.hp = 770;
		data.gainExp = 585;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.6f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 14;
		data.attack = 170;
		data.hp = 770;
		data.gainExp = 617;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.6f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 15;
		data.attack = 170;
		data.hp = 770;
		data.gainExp = 648;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.6f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 16;
		// Level 16 changes four values at once: attack rises to 250, hp to 1045, attackProb to
		// 0.7, and attackDelayRate drops from 2 to 1.7. All of these stay fixed through level 20.
		data.attack = 250;
		data.hp = 1045;
		data.gainExp = 679;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.7f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.7f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 17;
		data.attack = 250;
		data.hp = 1045;
		data.gainExp = 707;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.7f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.7f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 18;
		data.attack = 250;
		data.hp = 1045;
		data.gainExp = 736;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.7f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.7f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 19;
		data.attack = 250;
		data.hp = 1045;
		data.gainExp = 763;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.7f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.7f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 20;
		data.attack = 250;
		data.hp = 1045;
		data.gainExp = 790;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.7f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.7f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 21;
		// Level 21 opens the 400/1560 plateau that runs to level 25. Attack grows 1.6 times over
		// the previous plateau's 250, and hp about 1.49 times over 1045.
		data.attack = 400;
		data.hp = 1560;
		data.gainExp = 815;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.7f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.7f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 22;
		data.attack = 400;
		data.hp = 1560;
		data.gainExp = 841;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.7f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.7f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 23;
		data.attack = 400;
		data.hp = 1560;
		data.gainExp = 866;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.7f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.7f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 24;
		data.attack = 400;
		data.hp = 1560;
		data.gainExp = 890;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.7f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.7f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 25;
		data.attack = 400;
		data.hp = 1560;
		data.gainExp = 913;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.7f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.7f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);
		
		data = new MobLevelData();
		data.level = 26;
		// Level 26 opens the 650/2600 plateau that runs to level 30 and lifts attackProb to 0.8.
		// hp here is exactly 1.6 times hp above 1560 rounded to 2496 is not used; 2600 is about
		// 1.67 times 1560.
		data.attack = 650;
		data.hp = 2600;
		data.gainExp = 936;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.8f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.7f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 27;
		data.attack = 650;
		data.hp = 2600;
		data.gainExp = 957;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.8f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.7f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 28;
		data.attack = 650;
		data.hp = 2600;
		data.gainExp = 979;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.8f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.7f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 29;
		data.attack = 650;
		data.hp = 2600;
		data.gainExp = 1000;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.8f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.7f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 30;
		data.attack = 650;
		data.hp = 2600;
		data.gainExp = 1021;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.8f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.7f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 31;
		// Level 31 opens the 900/4180 plateau that runs to level 35 and lowers attackDelayRate
		// from 1.7 to 1.6.
		data.attack = 900;
		data.hp = 4180;
		data.gainExp = 1040;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.8f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.6f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 32;
		data.attack = 900;
		data.hp = 4180;
		data.gainExp = 1060;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.8f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.6f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 33;
		data.attack = 900;
		data.hp = 4180;
		data.gainExp = 1078;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.8f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.6f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 34;
		data.attack = 900;
		data.hp = 4180;
		data.gainExp = 1097;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.8f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.6f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 35;
		data.attack = 900;
		data.hp = 4180;
		data.gainExp = 1115;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 0.8f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.6f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 36;
		// From level 36 the plateaus shorten to two levels each. Level 36 brings 1350 attack and
		// 6270 hp, which is 1.5 times the 900 and 4180 before it, and sets attackProb to 1, where
		// it stays through level 60.
		data.attack = 1350;
		data.hp = 6270;
		data.gainExp = 1135;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.6f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 37;
		data.attack = 1350;
		data.hp = 6270;
		data.gainExp = 1154;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.6f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 38;
		// Levels 38 and 39 share 1690 attack and 9930 hp, and level 40 keeps that hp.
		data.attack = 1690;
		data.hp = 9930;
		data.gainExp = 1173;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.6f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 39;
		data.attack = 1690;
		data.hp = 9930;
		data.gainExp = 1192;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.6f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 40;
		// Level 40 raises attack alone, from 1690 to 1799; hp stays at 9930 and gainExp keeps its
		// small step to 1212.
		data.attack = 1799;
		data.hp = 9930;
		data.gainExp = 1212;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.6f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 41;
		data.attack = 1799;
		// Level 41 is a break in the curve. Attack stays at 1799, hp rises about 10% from 9930 to
		// 10923, gainExp roughly triples from 1212 to 3708, and attackDelayRate drops from 1.6 to
		// 1.2.
		data.hp = 10923;
		data.gainExp = 3708;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 42;
		// From level 42 onward, attack and hp grow by about 2% per level. For example, 1799 times
		// 1.02 is about 1835, this level's attack, and 10923 times 1.02 is about 11141, its hp.
		// gainExp follows a similar rate, from 3708 to 3783.
		data.attack = 1835;
		data.hp = 11141;
		data.gainExp = 3783;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 43;
		data.attack = 1872;
		data.hp = 11364;
		data.gainExp = 3858;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 44;
		data.attack = 1909;
		data.hp = 11592;
		data.gainExp = 3936;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 45;
		data.attack = 1947;
		data.hp = 11823;
		data.gainExp = 4014;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1.2f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 46;
		data.attack = 1986;
		data.hp = 12060;
		data.gainExp = 4095;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		// Level 46 makes the last attackDelayRate change, from 1.2 to 1. That value holds through
		// level 60.
		data.attackDelayRate = 1f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 47;
		data.attack = 2026;
		data.hp = 12301;
		data.gainExp = 4176;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 48;
		data.attack = 2066;
		data.hp = 12547;
		data.gainExp = 4260;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 49;
		data.attack = 2108;
		data.hp = 12798;
		data.gainExp = 4344;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 50;
		// Level 50 jumps attack from 2108 to 2580 and hp from 12798 to 15665, both about 22%.
		// gainExp keeps its usual step of about 2%, from 4344 to 4431. The 2% growth resumes from
		// here, for example 2580 times 1.02 is about 2632 at level 51.
		data.attack = 2580;
		data.hp = 15665;
		data.gainExp = 4431;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 51;
		data.attack = 2632;
		data.hp = 15978;
		data.gainExp = 4521;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 52;
		data.attack = 2684;
		data.hp = 16297;
		data.gainExp = 4611;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 53;
		data.attack = 2738;
		data.hp = 16624;
		data.gainExp = 4704;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 54;
		data.attack = 2792;
		data.hp = 16956;
		data.gainExp = 4797;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 55;
		data.attack = 2849;
		// Level 55 lifts hp about 19%, from 16956 to 20178, while attack keeps its 2% step from
		// 2792 to 2849. The two stats therefore jump at different levels here, unlike at level 50.
		data.hp = 20178;
		data.gainExp = 4893;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 56;
		data.attack = 2905;
		data.hp = 20581;
		data.gainExp = 4992;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 57;
		data.attack = 2964;
		data.hp = 20993;
		data.gainExp = 5091;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 58;
		data.attack = 3023;
		data.hp = 21413;
		data.gainExp = 5193;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		data.level = 59;
		data.attack = 3083;
		data.hp = 21841;
		data.gainExp = 5295;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		data = new MobLevelData();
		// Level 60 is the last row appended, ending at array index 59, with 3145 attack, 22278 hp
		// and 5403 gainExp. Nothing here adds a row beyond level 60.
		data.level = 60;
		data.attack = 3145;
		data.hp = 22278;
		data.gainExp = 5403;
		data.attackSpeedRate = 1.1f;
		data.moveSpeed = 1.5f;
		data.critProb = 0.01f;
		data.attackProb = 1f;
		data.rangeAttackProb = 0f;
		data.specialAttackProb = 0f;
		data.attackDelayRate = 1f;
		data.decisionInterval = 1f;
		data.chanceToHit  = 0f;
		data.armor  = 0f;
		data.timeEarned  = 0f;
		data.blockProb = 0f;
		_mobLevelDataList.Add(data);

		// ToArray copies the sixty entries into a new array, so a later Clear of _mobLevelDataList
		// does not empty what is stored under key 32. The key is a bare literal with nothing else
		// here tying it to this table, so a read of these rows from _table has to use the same 32.
		_table.Add(32, _mobLevelDataList.ToArray());
	}

}
