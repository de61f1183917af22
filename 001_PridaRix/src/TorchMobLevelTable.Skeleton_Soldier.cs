/*
 * Holds the stats for one monster level and fills the Skeleton_Soldier table with 60 of them, one
 * for each level from 1 to 60. AddSkeleton_SoldierLevelData first empties _mobLevelDataList. It
 * then builds a new MobLevelData for each level in ascending order and appends each one to the
 * list. Finally it turns the list into an array and stores it in _table under the key 90. Only
 * attack, hp, gainExp, attackProb and specialAttackProb differ between levels. Every other field
 * has the same value in all 60 rows, so a row's position in the array tells you its level.
 */
using UnityEngine;

/// <summary>
/// Marked serializable so Unity can store and show these public fields when a MobLevelData sits in
/// a serialized field or list. The class has no methods or constructor logic, so any field not
/// assigned keeps the C# default of 0 or 0.0f.
/// </summary>
[System.Serializable]
public class MobLevelData
{
	/// <summary>
	/// In the Skeleton_Soldier rows this runs from 1 to 60 and always equals the row's array index
	/// plus one, because rows are appended in level order: level 38 sits at index 37.
	/// </summary>
	public int level;			//몬스터레벨
	/// <summary>
	/// An integer that does not rise at every level. In this table it goes from 10 at level 1 to
	/// 1297 at level 60, and it holds flat across bands such as 150 for levels 10 to 15 and 200 for
	/// levels 16 to 20.
	/// </summary>
	public int attack;			//공격력
	/// <summary>
	/// Goes from 90 at level 1 to 16669 at level 60. Unlike attack, it rises at every step from
	/// level 1 to 10. After that it holds flat in bands until level 40 and then rises again at
	/// every level.
	/// </summary>
	public int hp;				//체력
	/// <summary>
	/// The only stat here that rises at every one of the 60 levels, even inside bands where attack
	/// and hp stay flat. The step shrinks from +41 (84 to 125, levels 1 to 2) to +13 (971 to 984,
	/// levels 39 to 40), then widens again from level 41.
	/// </summary>
	public int gainExp;			//경험치
	/// <summary>
	/// All probability fields in this table hold values between 0 and 1, and every row uses 0.01
	/// here.
	/// </summary>
	public float critProb;		//크리티컬 확률
	/// <summary>
	/// Changes with level in steps: 0.3 for levels 1 to 4, 0.5 at level 5, 0.55 for levels 6 to 10,
	/// 0.8 for levels 11 to 20, and 1.0 from level 21 to 60.
	/// </summary>
	public float attackProb;		//공격 시도 확률
	/// <summary>
	/// Zero in every Skeleton_Soldier row.
	/// </summary>
	public float rangeAttackProb;	//장거리 공격 시도 확률
	/// <summary>
	/// Moves in step with attackProb: 0.05 for levels 1 to 4, 0.1 for levels 5 to 10, 0.15 for
	/// levels 11 to 20, and 0.2 from level 21.
	/// </summary>
	public float specialAttackProb;	//스페셜 스킬
	/// <summary>
	/// 2 in every row of this table.
	/// </summary>
	public float moveSpeed;		//보행속도
	/// <summary>
	/// 1.0 in every row of this table.
	/// </summary>
	public float attackSpeedRate;	//공격애니메이션 속도
	/// <summary>
	/// 0.8 in every row of this table.
	/// </summary>
	public float attackDelayRate;	//다음공격까지 딜레이
	/// <summary>
	/// 1 in every row of this table.
	/// </summary>
	public float decisionInterval;	//결정 카운트
	/// <summary>
	/// This field and the three below it are zero in all 60 Skeleton_Soldier rows.
	/// </summary>
	public float chanceToHit;		//명중률
	public float armor;			//방어력
	/// <summary>
	/// Declared as float, but the table assigns it the int literal 0, which C# widens to 0.0f.
	/// </summary>
	public float timeEarned;		//1초당 획득 골드
	public float blockProb;		//방패막기 확률
}

public partial class TorchMobLevelTable : MonoBehaviour {
	/// <summary>
	/// Rebuilds the Skeleton_Soldier level rows and registers them in _table. Both
	/// _mobLevelDataList and _table are dereferenced with no null check, so both must already exist
	/// or the first use throws a NullReferenceException. Each level gets its own new MobLevelData,
	/// so no two array slots point at the same object, and a change to one level's row cannot leak
	/// into another.
	/// </summary>
	private void AddSkeleton_SoldierLevelData()
	{
		// Emptying the list first makes the stored array hold exactly the 60 rows built below.
		// Without it, rows left from an earlier fill would sit ahead of level 1 and shift every
		// index, so index 0 would no longer be level 1.
		_mobLevelDataList.Clear();

		// Every level repeats the same pattern: create a new object, set the four level-specific
		// values, set the shared block under 공통수치, then Add. A field left out of a block would
		// silently stay 0 rather than fail.
		MobLevelData item1 = new MobLevelData();
		item1.level = 1;
		item1.attack = 10;
		item1.hp = 90;
		// gainExp is set per level. Its step between neighbouring levels here is 125 - 84 = 41.
		item1.gainExp = 84;

		//공통수치
		item1.attackSpeedRate = 1.0f;
		// From here to blockProb, the values match every other level, except attackProb and
		// specialAttackProb. Those two change only at levels 5, 6, 11 and 21.
		item1.moveSpeed = 2f;
		item1.critProb = 0.01f;
		// 0.3 applies to levels 1 through 4 only; level 5 raises it to 0.5.
		item1.attackProb = 0.3f;
		item1.rangeAttackProb = 0.0f;
		// 0.05 applies to levels 1 through 4; level 5 doubles it to 0.1.
		item1.specialAttackProb = 0.05f;
		item1.attackDelayRate = 0.8f;
		item1.decisionInterval = 1f;
		item1.chanceToHit = 0f;
		item1.armor = 0f;
		item1.timeEarned = 0;
		item1.blockProb = 0;
		// Add appends at the end, so insertion order becomes array order: this level 1 row becomes
		// index 0 of the stored array.
		_mobLevelDataList.Add(item1);

		MobLevelData item2 = new MobLevelData();
		item2.level = 2;
		// Attack rises from 10 to 15 here.
		item2.attack = 15;
		// hp follows 90 + 60 × (level - 1) for levels 1 to 5: level 2 gives 90 + 60 = 150.
		item2.hp = 150;
		item2.gainExp = 125;

		//공통수치
		item2.attackSpeedRate = 1.0f;
		item2.moveSpeed = 2f;
		item2.critProb = 0.01f;
		item2.attackProb = 0.3f;
		item2.rangeAttackProb = 0.0f;
		item2.specialAttackProb = 0.05f;
		item2.attackDelayRate = 0.8f;
		item2.decisionInterval = 1f;
		item2.chanceToHit = 0f;
		item2.armor = 0f;
		item2.timeEarned = 0;
		item2.blockProb = 0;
		_mobLevelDataList.Add(item2);

		MobLevelData item3 = new MobLevelData();
		item3.level = 3;
		// Attack jumps by 10 here, from 15 to 25, and then holds at 25 for level 4.
		item3.attack = 25;
		item3.hp = 210;
		item3.gainExp = 163;

		//공통수치
		item3.attackSpeedRate = 1.0f;
		item3.moveSpeed = 2f;
		item3.critProb = 0.01f;
		item3.attackProb = 0.3f;
		item3.rangeAttackProb = 0.0f;
		item3.specialAttackProb = 0.05f;
		item3.attackDelayRate = 0.8f;
		item3.decisionInterval = 1f;
		item3.chanceToHit = 0f;
		item3.armor = 0f;
		item3.timeEarned = 0;
		item3.blockProb = 0;
		_mobLevelDataList.Add(item3);

		MobLevelData item4 = new MobLevelData();
		item4.level = 4;
		// Same attack as level 3, while hp still grows by 60, from 210 to 270, and gainExp grows
		// by 37.
		item4.attack = 25;
		item4.hp = 270;
		item4.gainExp = 200;

		//공통수치
		item4.attackSpeedRate = 1.0f;
		item4.moveSpeed = 2f;
		item4.critProb = 0.01f;
		item4.attackProb = 0.3f;
		item4.rangeAttackProb = 0.0f;
		item4.specialAttackProb = 0.05f;
		item4.attackDelayRate = 0.8f;
		item4.decisionInterval = 1f;
		item4.chanceToHit = 0f;
		item4.armor = 0f;
		item4.timeEarned = 0;
		item4.blockProb = 0;
		_mobLevelDataList.Add(item4);

		MobLevelData item5 = new MobLevelData();
		item5.level = 5;
		item5.attack = 35;
		// Last level on the +60 hp line: 90 + 60 × 4 = 330.
		item5.hp = 330;
		item5.gainExp = 235;

		//공통수치
		item5.attackSpeedRate = 1.0f;
		item5.moveSpeed = 2f;
		item5.critProb = 0.01f;
		// Level 5 is the only row with 0.5. Level 6 raises it again to 0.55.
		item5.attackProb = 0.5f;
		item5.rangeAttackProb = 0.0f;
		// specialAttackProb first rises here, to 0.1, and stays there through level 10.
		item5.specialAttackProb = 0.1f;
		item5.attackDelayRate = 0.8f;
		item5.decisionInterval = 1f;
		item5.chanceToHit = 0f;
		item5.armor = 0f;
		item5.timeEarned = 0;
		item5.blockProb = 0;
		_mobLevelDataList.Add(item5);

		MobLevelData item6 = new MobLevelData();
		item6.level = 6;
		// Attack doubles from 35 to 70 in one step.
		item6.attack = 70;
		// hp leaves the +60 line here. From 400 it grows by 100 per level up to 800 at level 10.
		item6.hp = 400;
		item6.gainExp = 270;

		//공통수치
		item6.attackSpeedRate = 1.0f;
		item6.moveSpeed = 2f;
		item6.critProb = 0.01f;
		// 0.55 holds for levels 6 to 10.
		item6.attackProb = 0.55f;
		item6.rangeAttackProb = 0.0f;
		item6.specialAttackProb = 0.1f;
		item6.attackDelayRate = 0.8f;
		item6.decisionInterval = 1f;
		item6.chanceToHit = 0f;
		item6.armor = 0f;
		item6.timeEarned = 0;
		item6.blockProb = 0;
		_mobLevelDataList.Add(item6);

		MobLevelData item7 = new MobLevelData();
		item7.level = 7;
		item7.attack = 90;
		item7.hp = 500;
		item7.gainExp = 304;

		//공통수치
		item7.attackSpeedRate = 1.0f;
		item7.moveSpeed = 2f;
		item7.critProb = 0.01f;
		item7.attackProb = 0.55f;
		item7.rangeAttackProb = 0.0f;
		item7.specialAttackProb = 0.1f;
		item7.attackDelayRate = 0.8f;
		item7.decisionInterval = 1f;
		item7.chanceToHit = 0f;
		item7.armor = 0f;
		item7.timeEarned = 0;
		item7.blockProb = 0;
		_mobLevelDataList.Add(item7);

		MobLevelData item8 = new MobLevelData();
		item8.level = 8;
		item8.attack = 105;
		item8.hp = 600;
		item8.gainExp = 335;

		//공통수치
		item8.attackSpeedRate = 1.0f;
		item8.moveSpeed = 2f;
		item8.critProb = 0.01f;
		item8.attackProb = 0.55f;
		item8.rangeAttackProb = 0.0f;
		item8.specialAttackProb = 0.1f;
		item8.attackDelayRate = 0.8f;
		item8.decisionInterval = 1f;
		item8.chanceToHit = 0f;
		item8.armor = 0f;
		item8.timeEarned = 0;
		item8.blockProb = 0;
		_mobLevelDataList.Add(item8);

		MobLevelData item9 = new MobLevelData();
		item9.level = 9;
		item9.attack = 120;
		item9.hp = 700;
		item9.gainExp = 366;

		//공통수치
		item9.attackSpeedRate = 1.0f;
		item9.moveSpeed = 2f;
		item9.critProb = 0.01f;
		item9.attackProb = 0.55f;
		item9.rangeAttackProb = 0.0f;
		item9.specialAttackProb = 0.1f;
		item9.attackDelayRate = 0.8f;
		item9.decisionInterval = 1f;
		item9.chanceToHit = 0f;
		item9.armor = 0f;
		item9.timeEarned = 0;
		item9.blockProb = 0;
		_mobLevelDataList.Add(item9);

		MobLevelData item10 = new MobLevelData();
		item10.level = 10;
		// Attack reaches 150 here and stays at 150 through level 15, five more levels.
		item10.attack = 150;
		// End of the per-level hp growth: 400 + 100 × 4 = 800 at level 10.
		item10.hp = 800;
		item10.gainExp = 396;

		//공통수치
		item10.attackSpeedRate = 1.0f;
		item10.moveSpeed = 2f;
		item10.critProb = 0.01f;
		item10.attackProb = 0.55f;
		item10.rangeAttackProb = 0.0f;
		item10.specialAttackProb = 0.1f;
		item10.attackDelayRate = 0.8f;
		item10.decisionInterval = 1f;
		item10.chanceToHit = 0f;
		item10.armor = 0f;
		item10.timeEarned = 0;
		item10.blockProb = 0;
		_mobLevelDataList.Add(item10);

		MobLevelData item11 = new MobLevelData();
		item11.level = 11;
		item11.attack = 150;
		// hp starts its first flat band: 1000 for levels 11 to 15.
		item11.hp = 1000;
		item11.gainExp = 425;

		//공통수치
		item11.attackSpeedRate = 1.0f;
		item11.moveSpeed = 2f;
		item11.critProb = 0.01f;
		// attackProb jumps from 0.55 to 0.8 for levels 11 to 20.
		item11.attackProb = 0.8f;
		item11.rangeAttackProb = 0.0f;
		// specialAttackProb rises to 0.15 for the same levels 11 to 20.
		item11.specialAttackProb = 0.15f;
		item11.attackDelayRate = 0.8f;
		item11.decisionInterval = 1f;
		item11.chanceToHit = 0f;
		item11.armor = 0f;
		item11.timeEarned = 0;
		item11.blockProb = 0;
		_mobLevelDataList.Add(item11);

		MobLevelData item12 = new MobLevelData();
		item12.level = 12;
		item12.attack = 150;
		item12.hp = 1000;
		item12.gainExp = 453;

		//공통수치
		item12.attackSpeedRate = 1.0f;
		item12.moveSpeed = 2f;
		item12.critProb = 0.01f;
		item12.attackProb = 0.8f;
		item12.rangeAttackProb = 0.0f;
		item12.specialAttackProb = 0.15f;
		item12.attackDelayRate = 0.8f;
		item12.decisionInterval = 1f;
		item12.chanceToHit = 0f;
		item12.armor = 0f;
		item12.timeEarned = 0;
		item12.blockProb = 0;
		_mobLevelDataList.Add(item12);

		MobLevelData item13 = new MobLevelData();
		item13.level = 13;
		item13.attack = 150;
		item13.hp = 1000;
		item13.gainExp = 480;

		//공통수치
		item13.attackSpeedRate = 1.0f;
		item13.moveSpeed = 2f;
		item13.critProb = 0.01f;
		item13.attackProb = 0.8f;
		item13.rangeAttackProb = 0.0f;
		item13.specialAttackProb = 0.15f;
		item13.attackDelayRate = 0.8f;
		item13.decisionInterval = 1f;
		item13.chanceToHit = 0f;
		item13.armor = 0f;
		item13.timeEarned = 0;
		item13.blockProb = 0;
		_mobLevelDataList.Add(item13);

		MobLevelData item14 = new MobLevelData();
		item14.level = 14;
		item14.attack = 150;
		item14.hp = 1000;
		item14.gainExp = 506;

		//공통수치
		item14.attackSpeedRate = 1.0f;
		item14.moveSpeed = 2f;
		item14.critProb = 0.01f;
		item14.attackProb = 0.8f;
		item14.rangeAttackProb = 0.0f;
		item14.specialAttackProb = 0.15f;
		item14.attackDelayRate = 0.8f;
		item14.decisionInterval = 1f;
		item14.chanceToHit = 0f;
		item14.armor = 0f;
		item14.timeEarned = 0;
		item14.blockProb = 0;
		_mobLevelDataList.Add(item14);

		MobLevelData item15 = new MobLevelData();
		item15.level = 15;
		item15.attack = 150;
		item15.hp = 1000;
		item15.gainExp = 532;

		//공통수치
		item15.attackSpeedRate = 1.0f;
		item15.moveSpeed = 2f;
		item15.critProb = 0.01f;
		item15.attackProb = 0.8f;
		item15.rangeAttackProb = 0.0f;
		item15.specialAttackProb = 0.15f;
		item15.attackDelayRate = 0.8f;
		item15.decisionInterval = 1f;
		item15.chanceToHit = 0f;
		item15.armor = 0f;
		item15.timeEarned = 0;
		item15.blockProb = 0;
		_mobLevelDataList.Add(item15);

		MobLevelData item16 = new MobLevelData();
		item16.level = 16;
		// New band for levels 16 to 20: attack 200 and hp 1500. Inside the band only gainExp
		// changes, from 556 to 648.
		item16.attack = 200;
		item16.hp = 1500;
		item16.gainExp = 556;

		//공통수치
		item16.attackSpeedRate = 1.0f;
		item16.moveSpeed = 2f;
		item16.critProb = 0.01f;
		item16.attackProb = 0.8f;
		item16.rangeAttackProb = 0.0f;
		item16.specialAttackProb = 0.15f;
		item16.attackDelayRate = 0.8f;
		item16.decisionInterval = 1f;
		item16.chanceToHit = 0f;
		item16.armor = 0f;
		item16.timeEarned = 0;
		item16.blockProb = 0;
		_mobLevelDataList.Add(item16);

		MobLevelData item17 = new MobLevelData();
		item17.level = 17;
		item17.attack = 200;
		item17.hp = 1500;
		item17.gainExp = 581;

		//공통수치
		item17.attackSpeedRate = 1.0f;
		item17.moveSpeed = 2f;
		item17.critProb = 0.01f;
		item17.attackProb = 0.8f;
		item17.rangeAttackProb = 0.0f;
		item17.specialAttackProb = 0.15f;
		item17.attackDelayRate = 0.8f;
		item17.decisionInterval = 1f;
		item17.chanceToHit = 0f;
		item17.armor = 0f;
		item17.timeEarned = 0;
		item17.blockProb = 0;
		_mobLevelDataList.Add(item17);

		MobLevelData item18 = new MobLevelData();
		item18.level = 18;
		item18.attack = 200;
		item18.hp = 1500;
		item18.gainExp = 604;

		//공통수치
		item18.attackSpeedRate = 1.0f;
		item18.moveSpeed = 2f;
		item18.critProb = 0.01f;
		item18.attackProb = 0.8f;
		item18.rangeAttackProb = 0.0f;
		item18.specialAttackProb = 0.15f;
		item18.attackDelayRate = 0.8f;
		item18.decisionInterval = 1f;
		item18.chanceToHit = 0f;
		item18.armor = 0f;
		item18.timeEarned = 0;
		item18.blockProb = 0;
		_mobLevelDataList.Add(item18);

		MobLevelData item19 = new MobLevelData();
		item19.level = 19;
		item19.attack = 200;
		item19.hp = 1500;
		item19.gainExp = 626;

		//공통수치
		item19.attackSpeedRate = 1.0f;
		item19.moveSpeed = 2f;
		item19.critProb = 0.01f;
		item19.attackProb = 0.8f;
		item19.rangeAttackProb = 0.0f;
		item19.specialAttackProb = 0.15f;
		item19.attackDelayRate = 0.8f;
		item19.decisionInterval = 1f;
		item19.chanceToHit = 0f;
		item19.armor = 0f;
		item19.timeEarned = 0;
		item19.blockProb = 0;
		_mobLevelDataList.Add(item19);

		MobLevelData item20 = new MobLevelData();
		item20.level = 20;
		item20.attack = 200;
		item20.hp = 1500;
		item20.gainExp = 648;

		//공통수치
		item20.attackSpeedRate = 1.0f;
		item20.moveSpeed = 2f;
		item20.critProb = 0.01f;
		item20.attackProb = 0.8f;
		item20.rangeAttackProb = 0.0f;
		item20.specialAttackProb = 0.15f;
		item20.attackDelayRate = 0.8f;
		item20.decisionInterval = 1f;
		item20.chanceToHit = 0f;
		item20.armor = 0f;
		item20.timeEarned = 0;
		item20.blockProb = 0;
		_mobLevelDataList.Add(item20);

		MobLevelData item21 = new MobLevelData();
		item21.level = 21;
		// New band for levels 21 to 25: attack 300 and hp 2500.
		item21.attack = 300;
		item21.hp = 2500;
		item21.gainExp = 669;

		//공통수치
		item21.attackSpeedRate = 1.0f;
		item21.moveSpeed = 2f;
		item21.critProb = 0.01f;
		// attackProb reaches 1.0 here. Every row from level 21 to level 60 keeps this value.
		item21.attackProb = 1.0f;
		item21.rangeAttackProb = 0.0f;
		// specialAttackProb reaches 0.2 here and also stays there through level 60.
		item21.specialAttackProb = 0.2f;
		item21.attackDelayRate = 0.8f;
		item21.decisionInterval = 1f;
		item21.chanceToHit = 0f;
		item21.armor = 0f;
		item21.timeEarned = 0;
		item21.blockProb = 0;
		_mobLevelDataList.Add(item21);

		MobLevelData item22 = new MobLevelData();
		item22.level = 22;
		item22.attack = 300;
		item22.hp = 2500;
		item22.gainExp = 690;

		//공통수치
		item22.attackSpeedRate = 1.0f;
		item22.moveSpeed = 2f;
		item22.critProb = 0.01f;
		item22.attackProb = 1.0f;
		item22.rangeAttackProb = 0.0f;
		item22.specialAttackProb = 0.2f;
		item22.attackDelayRate = 0.8f;
		item22.decisionInterval = 1f;
		item22.chanceToHit = 0f;
		item22.armor = 0f;
		item22.timeEarned = 0;
		item22.blockProb = 0;
		_mobLevelDataList.Add(item22);

		MobLevelData item23 = new MobLevelData();
		item23.level = 23;
		item23.attack = 300;
		item23.hp = 2500;
		item23.gainExp = 710;

		//공통수치
		item23.attackSpeedRate = 1.0f;
		item23.moveSpeed = 2f;
		item23.critProb = 0.01f;
		item23.attackProb = 1.0f;
		item23.rangeAttackProb = 0.0f;
		item23.specialAttackProb = 0.2f;
		item23.attackDelayRate = 0.8f;
		item23.decisionInterval = 1f;
		item23.chanceToHit = 0f;
		item23.armor = 0f;
		item23.timeEarned = 0;
		item23.blockProb = 0;
		_mobLevelDataList.Add(item23);

		MobLevelData item24 = new MobLevelData();
		item24.level = 24;
		item24.attack = 300;
		item24.hp = 2500;
		item24.gainExp = 730;

		//공통수치
		item24.attackSpeedRate = 1.0f;
		item24.moveSpeed = 2f;
		item24.critProb = 0.01f;
		item24.attackProb = 1.0f;
		item24.rangeAttackProb = 0.0f;
		item24.specialAttackProb = 0.2f;
		item24.attackDelayRate = 0.8f;
		item24.decisionInterval = 1f;
		item24.chanceToHit = 0f;
		item24.armor = 0f;
		item24.timeEarned = 0;
		item24.blockProb = 0;
		_mobLevelDataList.Add(item24);

		MobLevelData item25 = new MobLevelData();
		item25.level = 25;
		item25.attack = 300;
		item25.hp = 2500;
		item25.gainExp = 749;

		//공통수치
		item25.attackSpeedRate = 1.0f;
		item25.moveSpeed = 2f;
		item25.critProb = 0.01f;
		item25.attackProb = 1.0f;
		item25.rangeAttackProb = 0.0f;
		item25.specialAttackProb = 0.2f;
		item25.attackDelayRate = 0.8f;
		item25.decisionInterval = 1f;
		item25.chanceToHit = 0f;
		item25.armor = 0f;
		item25.timeEarned = 0;
		item25.blockProb = 0;
		_mobLevelDataList.Add(item25);

		MobLevelData item26 = new MobLevelData();
		item26.level = 26;
		// Band for levels 26 to 30: attack 360 and hp 3600.
		item26.attack = 360;
		item26.hp = 3600;
		item26.gainExp = 767;

		//공통수치
		item26.attackSpeedRate = 1.0f;
		item26.moveSpeed = 2f;
		item26.critProb = 0.01f;
		item26.attackProb = 1.0f;
		item26.rangeAttackProb = 0.0f;
		item26.specialAttackProb = 0.2f;
		item26.attackDelayRate = 0.8f;
		item26.decisionInterval = 1f;
		item26.chanceToHit = 0f;
		item26.armor = 0f;
		item26.timeEarned = 0;
		item26.blockProb = 0;
		_mobLevelDataList.Add(item26);

		MobLevelData item27 = new MobLevelData();
		item27.level = 27;
		item27.attack = 360;
		item27.hp = 3600;
		item27.gainExp = 786;

		//공통수치
		item27.attackSpeedRate = 1.0f;
		item27.moveSpeed = 2f;
		item27.critProb = 0.01f;
		item27.attackProb = 1.0f;
		item27.rangeAttackProb = 0.0f;
		item27.specialAttackProb = 0.2f;
		item27.attackDelayRate = 0.8f;
		item27.decisionInterval = 1f;
		item27.chanceToHit = 0f;
		item27.armor = 0f;
		item27.timeEarned = 0;
		item27.blockProb = 0;
		_mobLevelDataList.Add(item27);

		MobLevelData item28 = new MobLevelData();
		item28.level = 28;
		item28.attack = 360;
		item28.hp = 3600;
		item28.gainExp = 803;

		//공통수치
		item28.attackSpeedRate = 1.0f;
		item28.moveSpeed = 2f;
		item28.critProb = 0.01f;
		item28.attackProb = 1.0f;
		item28.rangeAttackProb = 0.0f;
		item28.specialAttackProb = 0.2f;
		item28.attackDelayRate = 0.8f;
		item28.decisionInterval = 1f;
		item28.chanceToHit = 0f;
		item28.armor = 0f;
		item28.timeEarned = 0;
		item28.blockProb = 0;
		_mobLevelDataList.Add(item28);

		MobLevelData item29 = new MobLevelData();
		item29.level = 29;
		item29.attack = 360;
		item29.hp = 3600;
		item29.gainExp = 820;

		//공통수치
		item29.attackSpeedRate = 1.0f;
		item29.moveSpeed = 2f;
		item29.critProb = 0.01f;
		item29.attackProb = 1.0f;
		item29.rangeAttackProb = 0.0f;
		item29.specialAttackProb = 0.2f;
		item29.attackDelayRate = 0.8f;
		item29.decisionInterval = 1f;
		item29.chanceToHit = 0f;
		item29.armor = 0f;
		item29.timeEarned = 0;
		item29.blockProb = 0;
		_mobLevelDataList.Add(item29);

		MobLevelData item30 = new MobLevelData();
		item30.level = 30;
		item30.attack = 360;
		item30.hp = 3600;
		item30.gainExp = 837;

		//공통수치
		item30.attackSpeedRate = 1.0f;
		item30.moveSpeed = 2f;
		item30.critProb = 0.01f;
		item30.attackProb = 1.0f;
		item30.rangeAttackProb = 0.0f;
		item30.specialAttackProb = 0.2f;
		item30.attackDelayRate = 0.8f;
		item30.decisionInterval = 1f;
		item30.chanceToHit = 0f;
		item30.armor = 0f;
		item30.timeEarned = 0;
		item30.blockProb = 0;
		_mobLevelDataList.Add(item30);

		MobLevelData item31 = new MobLevelData();
		item31.level = 31;
		// Band for levels 31 to 35: attack 450 and hp 5400.
		item31.attack = 450;
		item31.hp = 5400;
		item31.gainExp = 853;

		//공통수치
		item31.attackSpeedRate = 1.0f;
		item31.moveSpeed = 2f;
		item31.critProb = 0.01f;
		item31.attackProb = 1.0f;
		item31.rangeAttackProb = 0.0f;
		item31.specialAttackProb = 0.2f;
		item31.attackDelayRate = 0.8f;
		item31.decisionInterval = 1f;
		item31.chanceToHit = 0f;
		item31.armor = 0f;
		item31.timeEarned = 0;
		item31.blockProb = 0;
		_mobLevelDataList.Add(item31);

		MobLevelData item32 = new MobLevelData();
		item32.level = 32;
		item32.attack = 450;
		item32.hp = 5400;
		item32.gainExp = 870;

		//공통수치
		item32.attackSpeedRate = 1.0f;
		item32.moveSpeed = 2f;
		item32.critProb = 0.01f;
		item32.attackProb = 1.0f;
		item32.rangeAttackProb = 0.0f;
		item32.specialAttackProb = 0.2f;
		item32.attackDelayRate = 0.8f;
		item32.decisionInterval = 1f;
		item32.chanceToHit = 0f;
		item32.armor = 0f;
		item32.timeEarned = 0;
		item32.blockProb = 0;
		_mobLevelDataList.Add(item32);

		MobLevelData item33 = new MobLevelData();
		item33.level = 33;
		item33.attack = 450;
		item33.hp = 5400;
		item33.gainExp = 885;

		//공통수치
		item33.attackSpeedRate = 1.0f;
		item33.moveSpeed = 2f;
		item33.critProb = 0.01f;
		item33.attackProb = 1.0f;
		item33.rangeAttackProb = 0.0f;
		item33.specialAttackProb = 0.2f;
		item33.attackDelayRate = 0.8f;
		item33.decisionInterval = 1f;
		item33.chanceToHit = 0f;
		item33.armor = 0f;
		item33.timeEarned = 0;
		item33.blockProb = 0;
		_mobLevelDataList.Add(item33);

		MobLevelData item34 = new MobLevelData();
		item34.level = 34;
		item34.attack = 450;
		item34.hp = 5400;
		item34.gainExp = 900;

		//공통수치
		item34.attackSpeedRate = 1.0f;
		item34.moveSpeed = 2f;
		item34.critProb = 0.01f;
		item34.attackProb = 1.0f;
		item34.rangeAttackProb = 0.0f;
		item34.specialAttackProb = 0.2f;
		item34.attackDelayRate = 0.8f;
		item34.decisionInterval = 1f;
		item34.chanceToHit = 0f;
		item34.armor = 0f;
		item34.timeEarned = 0;
		item34.blockProb = 0;
		_mobLevelDataList.Add(item34);

		MobLevelData item35 = new MobLevelData();
		item35.level = 35;
		item35.attack = 450;
		item35.hp = 5400;
		item35.gainExp = 915;

		//공통수치
		item35.attackSpeedRate = 1.0f;
		item35.moveSpeed = 2f;
		item35.critProb = 0.01f;
		item35.attackProb = 1.0f;
		item35.rangeAttackProb = 0.0f;
		item35.specialAttackProb = 0.2f;
		item35.attackDelayRate = 0.8f;
		item35.decisionInterval = 1f;
		item35.chanceToHit = 0f;
		item35.armor = 0f;
		item35.timeEarned = 0;
		item35.blockProb = 0;
		_mobLevelDataList.Add(item35);

		MobLevelData item36 = new MobLevelData();
		item36.level = 36;
		// This band covers only two levels, 36 and 37, at attack 630 and hp 7200.
		item36.attack = 630;
		item36.hp = 7200;
		item36.gainExp = 929;

		//공통수치
		item36.attackSpeedRate = 1.0f;
		item36.moveSpeed = 2f;
		item36.critProb = 0.01f;
		item36.attackProb = 1.0f;
		item36.rangeAttackProb = 0.0f;
		item36.specialAttackProb = 0.2f;
		item36.attackDelayRate = 0.8f;
		item36.decisionInterval = 1f;
		item36.chanceToHit = 0f;
		item36.armor = 0f;
		item36.timeEarned = 0;
		item36.blockProb = 0;
		_mobLevelDataList.Add(item36);

		MobLevelData item37 = new MobLevelData();
		item37.level = 37;
		item37.attack = 630;
		item37.hp = 7200;
		item37.gainExp = 944;

		//공통수치
		item37.attackSpeedRate = 1.0f;
		item37.moveSpeed = 2f;
		item37.critProb = 0.01f;
		item37.attackProb = 1.0f;
		item37.rangeAttackProb = 0.0f;
		item37.specialAttackProb = 0.2f;
		item37.attackDelayRate = 0.8f;
		item37.decisionInterval = 1f;
		item37.chanceToHit = 0f;
		item37.armor = 0f;
		item37.timeEarned = 0;
		item37.blockProb = 0;
		_mobLevelDataList.Add(item37);

		MobLevelData item38 = new MobLevelData();
		item38.level = 38;
		// Band for levels 38 to 40: attack 873 and hp 11218. These are the last flat values before
		// each level gets its own attack and hp.
		item38.attack = 873;
		item38.hp = 11218;
		item38.gainExp = 957;

		//공통수치
		item38.attackSpeedRate = 1.0f;
		item38.moveSpeed = 2f;
		item38.critProb = 0.01f;
		item38.attackProb = 1.0f;
		item38.rangeAttackProb = 0.0f;
		item38.specialAttackProb = 0.2f;
		item38.attackDelayRate = 0.8f;
		item38.decisionInterval = 1f;
		item38.chanceToHit = 0f;
		item38.armor = 0f;
		item38.timeEarned = 0;
		item38.blockProb = 0;
		_mobLevelDataList.Add(item38);

		MobLevelData item39 = new MobLevelData();
		item39.level = 39;
		item39.attack = 873;
		item39.hp = 11218;
		item39.gainExp = 971;

		//공통수치
		item39.attackSpeedRate = 1.0f;
		item39.moveSpeed = 2f;
		item39.critProb = 0.01f;
		item39.attackProb = 1.0f;
		item39.rangeAttackProb = 0.0f;
		item39.specialAttackProb = 0.2f;
		item39.attackDelayRate = 0.8f;
		item39.decisionInterval = 1f;
		item39.chanceToHit = 0f;
		item39.armor = 0f;
		item39.timeEarned = 0;
		item39.blockProb = 0;
		_mobLevelDataList.Add(item39);

		MobLevelData item40 = new MobLevelData();
		item40.level = 40;
		item40.attack = 873;
		item40.hp = 11218;
		// Level 40 closes the stretch where the gainExp step shrinks. The step here is 984 - 971 =
		// 13.
		item40.gainExp = 984;

		//공통수치
		item40.attackSpeedRate = 1.0f;
		item40.moveSpeed = 2f;
		item40.critProb = 0.01f;
		item40.attackProb = 1.0f;
		item40.rangeAttackProb = 0.0f;
		item40.specialAttackProb = 0.2f;
		item40.attackDelayRate = 0.8f;
		item40.decisionInterval = 1f;
		item40.chanceToHit = 0f;
		item40.armor = 0f;
		item40.timeEarned = 0;
		item40.blockProb = 0;
		_mobLevelDataList.Add(item40);

		MobLevelData item41 = new MobLevelData();
		item41.level = 41;
		// From level 41 to 60, attack, hp and gainExp each rise close to 2% over the level before.
		// Attack 873 × 1.02 = 890.46 gives 890, hp 11218 × 1.02 = 11442.36 gives 11442, and
		// gainExp 984 × 1.02 = 1003.68 gives 1004.
		item41.attack = 890;
		item41.hp = 11442;
		item41.gainExp = 1004;

		//공통수치
		item41.attackSpeedRate = 1.0f;
		item41.moveSpeed = 2f;
		item41.critProb = 0.01f;
		item41.attackProb = 1.0f;
		item41.rangeAttackProb = 0.0f;
		item41.specialAttackProb = 0.2f;
		item41.attackDelayRate = 0.8f;
		item41.decisionInterval = 1f;
		item41.chanceToHit = 0f;
		item41.armor = 0f;
		item41.timeEarned = 0;
		item41.blockProb = 0;
		_mobLevelDataList.Add(item41);

		MobLevelData item42 = new MobLevelData();
		item42.level = 42;
		// Same growth continues: 890 × 1.02 = 907.8 gives 908, and 11442 × 1.02 = 11670.84 gives
		// 11671.
		item42.attack = 908;
		item42.hp = 11671;
		// 1004 × 1.02 = 1024.08 gives 1024, so gainExp keeps close to the 2% step too.
		item42.gainExp = 1024;

		//공통수치
		item42.attackSpeedRate = 1.0f;
		item42.moveSpeed = 2f;
		item42.critProb = 0.01f;
		item42.attackProb = 1.0f;
		item42.rangeAttackProb = 0.0f;
		item42.specialAttackProb = 0.2f;
		item42.attackDelayRate = 0.8f;
		item42.decisionInterval = 1f;
		item42.chanceToHit = 0f;
		item42.armor = 0f;
		item42.timeEarned = 0;
		item42.blockProb = 0;
		_mobLevelDataList.Add(item42);

		MobLevelData item43 = new MobLevelData();
		item43.level = 43;
		item43.attack = 926;
		item43.hp = 11905;
		item43.gainExp = 1044;

		//공통수치
		item43.attackSpeedRate = 1.0f;
		item43.moveSpeed = 2f;
		item43.critProb = 0.01f;
		item43.attackProb = 1.0f;
		item43.rangeAttackProb = 0.0f;
		item43.specialAttackProb = 0.2f;
		item43.attackDelayRate = 0.8f;
		item43.decisionInterval = 1f;
		item43.chanceToHit = 0f;
		item43.armor = 0f;
		item43.timeEarned = 0;
		item43.blockProb = 0;
		_mobLevelDataList.Add(item43);

		MobLevelData item44 = new MobLevelData();
		item44.level = 44;
		item44.attack = 945;
		item44.hp = 12143;
		item44.gainExp = 1065;

		//공통수치
		item44.attackSpeedRate = 1.0f;
		item44.moveSpeed = 2f;
		item44.critProb = 0.01f;
		item44.attackProb = 1.0f;
		item44.rangeAttackProb = 0.0f;
		item44.specialAttackProb = 0.2f;
		item44.attackDelayRate = 0.8f;
		item44.decisionInterval = 1f;
		item44.chanceToHit = 0f;
		item44.armor = 0f;
		item44.timeEarned = 0;
		item44.blockProb = 0;
		_mobLevelDataList.Add(item44);

		MobLevelData item45 = new MobLevelData();
		item45.level = 45;
		item45.attack = 964;
		item45.hp = 12386;
		item45.gainExp = 1086;

		//공통수치
		item45.attackSpeedRate = 1.0f;
		item45.moveSpeed = 2f;
		item45.critProb = 0.01f;
		item45.attackProb = 1.0f;
		item45.rangeAttackProb = 0.0f;
		item45.specialAttackProb = 0.2f;
		item45.attackDelayRate = 0.8f;
		item45.decisionInterval = 1f;
		item45.chanceToHit = 0f;
		item45.armor = 0f;
		item45.timeEarned = 0;
		item45.blockProb = 0;
		_mobLevelDataList.Add(item45);

		MobLevelData item46 = new MobLevelData();
		item46.level = 46;
		item46.attack = 983;
		item46.hp = 12633;
		item46.gainExp = 1108;

		//공통수치
		item46.attackSpeedRate = 1.0f;
		item46.moveSpeed = 2f;
		item46.critProb = 0.01f;
		item46.attackProb = 1.0f;
		item46.rangeAttackProb = 0.0f;
		item46.specialAttackProb = 0.2f;
		item46.attackDelayRate = 0.8f;
		item46.decisionInterval = 1f;
		item46.chanceToHit = 0f;
		item46.armor = 0f;
		item46.timeEarned = 0;
		item46.blockProb = 0;
		_mobLevelDataList.Add(item46);

		MobLevelData item47 = new MobLevelData();
		item47.level = 47;
		item47.attack = 1003;
		// Attack passes 1000 here, while hp passes 12000 three levels earlier, at level 44.
		item47.hp = 12886;
		item47.gainExp = 1130;

		//공통수치
		item47.attackSpeedRate = 1.0f;
		item47.moveSpeed = 2f;
		item47.critProb = 0.01f;
		item47.attackProb = 1.0f;
		item47.rangeAttackProb = 0.0f;
		item47.specialAttackProb = 0.2f;
		item47.attackDelayRate = 0.8f;
		item47.decisionInterval = 1f;
		item47.chanceToHit = 0f;
		item47.armor = 0f;
		item47.timeEarned = 0;
		item47.blockProb = 0;
		_mobLevelDataList.Add(item47);

		MobLevelData item48 = new MobLevelData();
		item48.level = 48;
		item48.attack = 1023;
		item48.hp = 13144;
		item48.gainExp = 1153;

		//공통수치
		item48.attackSpeedRate = 1.0f;
		item48.moveSpeed = 2f;
		item48.critProb = 0.01f;
		item48.attackProb = 1.0f;
		item48.rangeAttackProb = 0.0f;
		item48.specialAttackProb = 0.2f;
		item48.attackDelayRate = 0.8f;
		item48.decisionInterval = 1f;
		item48.chanceToHit = 0f;
		item48.armor = 0f;
		item48.timeEarned = 0;
		item48.blockProb = 0;
		_mobLevelDataList.Add(item48);

		MobLevelData item49 = new MobLevelData();
		item49.level = 49;
		item49.attack = 1043;
		item49.hp = 13407;
		item49.gainExp = 1176;

		//공통수치
		item49.attackSpeedRate = 1.0f;
		item49.moveSpeed = 2f;
		item49.critProb = 0.01f;
		item49.attackProb = 1.0f;
		item49.rangeAttackProb = 0.0f;
		item49.specialAttackProb = 0.2f;
		item49.attackDelayRate = 0.8f;
		item49.decisionInterval = 1f;
		item49.chanceToHit = 0f;
		item49.armor = 0f;
		item49.timeEarned = 0;
		item49.blockProb = 0;
		_mobLevelDataList.Add(item49);

		MobLevelData item50 = new MobLevelData();
		item50.level = 50;
		// Mid-point of the 2% stretch: 1043 × 1.02 = 1063.86, which matches the 1064 used here.
		item50.attack = 1064;
		item50.hp = 13675;
		// gainExp here is 1199 where 1176 × 1.02 would round to 1200, so the 2% step holds only
		// approximately.
		item50.gainExp = 1199;

		//공통수치
		item50.attackSpeedRate = 1.0f;
		item50.moveSpeed = 2f;
		item50.critProb = 0.01f;
		item50.attackProb = 1.0f;
		item50.rangeAttackProb = 0.0f;
		item50.specialAttackProb = 0.2f;
		item50.attackDelayRate = 0.8f;
		item50.decisionInterval = 1f;
		item50.chanceToHit = 0f;
		item50.armor = 0f;
		item50.timeEarned = 0;
		item50.blockProb = 0;
		_mobLevelDataList.Add(item50);

		MobLevelData item51 = new MobLevelData();
		item51.level = 51;
		item51.attack = 1085;
		item51.hp = 13948;
		item51.gainExp = 1223;

		//공통수치
		item51.attackSpeedRate = 1.0f;
		item51.moveSpeed = 2f;
		item51.critProb = 0.01f;
		item51.attackProb = 1.0f;
		item51.rangeAttackProb = 0.0f;
		item51.specialAttackProb = 0.2f;
		item51.attackDelayRate = 0.8f;
		item51.decisionInterval = 1f;
		item51.chanceToHit = 0f;
		item51.armor = 0f;
		item51.timeEarned = 0;
		item51.blockProb = 0;
		_mobLevelDataList.Add(item51);

		MobLevelData item52 = new MobLevelData();
		item52.level = 52;
		item52.attack = 1107;
		item52.hp = 14227;
		item52.gainExp = 1248;

		//공통수치
		item52.attackSpeedRate = 1.0f;
		item52.moveSpeed = 2f;
		item52.critProb = 0.01f;
		item52.attackProb = 1.0f;
		item52.rangeAttackProb = 0.0f;
		item52.specialAttackProb = 0.2f;
		item52.attackDelayRate = 0.8f;
		item52.decisionInterval = 1f;
		item52.chanceToHit = 0f;
		item52.armor = 0f;
		item52.timeEarned = 0;
		item52.blockProb = 0;
		_mobLevelDataList.Add(item52);

		MobLevelData item53 = new MobLevelData();
		item53.level = 53;
		item53.attack = 1129;
		item53.hp = 14512;
		item53.gainExp = 1273;

		//공통수치
		item53.attackSpeedRate = 1.0f;
		item53.moveSpeed = 2f;
		item53.critProb = 0.01f;
		item53.attackProb = 1.0f;
		item53.rangeAttackProb = 0.0f;
		item53.specialAttackProb = 0.2f;
		item53.attackDelayRate = 0.8f;
		item53.decisionInterval = 1f;
		item53.chanceToHit = 0f;
		item53.armor = 0f;
		item53.timeEarned = 0;
		item53.blockProb = 0;
		_mobLevelDataList.Add(item53);

		MobLevelData item54 = new MobLevelData();
		item54.level = 54;
		item54.attack = 1152;
		item54.hp = 14802;
		item54.gainExp = 1298;

		//공통수치
		item54.attackSpeedRate = 1.0f;
		item54.moveSpeed = 2f;
		item54.critProb = 0.01f;
		item54.attackProb = 1.0f;
		item54.rangeAttackProb = 0.0f;
		item54.specialAttackProb = 0.2f;
		item54.attackDelayRate = 0.8f;
		item54.decisionInterval = 1f;
		item54.chanceToHit = 0f;
		item54.armor = 0f;
		item54.timeEarned = 0;
		item54.blockProb = 0;
		_mobLevelDataList.Add(item54);

		MobLevelData item55 = new MobLevelData();
		item55.level = 55;
		item55.attack = 1175;
		item55.hp = 15098;
		item55.gainExp = 1324;

		//공통수치
		item55.attackSpeedRate = 1.0f;
		item55.moveSpeed = 2f;
		item55.critProb = 0.01f;
		item55.attackProb = 1.0f;
		item55.rangeAttackProb = 0.0f;
		item55.specialAttackProb = 0.2f;
		item55.attackDelayRate = 0.8f;
		item55.decisionInterval = 1f;
		item55.chanceToHit = 0f;
		item55.armor = 0f;
		item55.timeEarned = 0;
		item55.blockProb = 0;
		_mobLevelDataList.Add(item55);

		MobLevelData item56 = new MobLevelData();
		item56.level = 56;
		// Attack here is 1198; the next row steps by 24 to 1222.
		item56.attack = 1198;
		item56.hp = 15400;
		item56.gainExp = 1350;

		//공통수치
		item56.attackSpeedRate = 1.0f;
		item56.moveSpeed = 2f;
		item56.critProb = 0.01f;
		item56.attackProb = 1.0f;
		item56.rangeAttackProb = 0.0f;
		item56.specialAttackProb = 0.2f;
		item56.attackDelayRate = 0.8f;
		item56.decisionInterval = 1f;
		item56.chanceToHit = 0f;
		item56.armor = 0f;
		item56.timeEarned = 0;
		item56.blockProb = 0;
		_mobLevelDataList.Add(item56);

		MobLevelData item57 = new MobLevelData();
		item57.level = 57;
		item57.attack = 1222;
		item57.hp = 15708;
		item57.gainExp = 1377;

		//공통수치
		item57.attackSpeedRate = 1.0f;
		item57.moveSpeed = 2f;
		item57.critProb = 0.01f;
		item57.attackProb = 1.0f;
		item57.rangeAttackProb = 0.0f;
		item57.specialAttackProb = 0.2f;
		item57.attackDelayRate = 0.8f;
		item57.decisionInterval = 1f;
		item57.chanceToHit = 0f;
		item57.armor = 0f;
		item57.timeEarned = 0;
		item57.blockProb = 0;
		_mobLevelDataList.Add(item57);

		MobLevelData item58 = new MobLevelData();
		item58.level = 58;
		item58.attack = 1247;
		item58.hp = 16022;
		item58.gainExp = 1405;

		//공통수치
		item58.attackSpeedRate = 1.0f;
		item58.moveSpeed = 2f;
		item58.critProb = 0.01f;
		item58.attackProb = 1.0f;
		item58.rangeAttackProb = 0.0f;
		item58.specialAttackProb = 0.2f;
		item58.attackDelayRate = 0.8f;
		item58.decisionInterval = 1f;
		item58.chanceToHit = 0f;
		item58.armor = 0f;
		item58.timeEarned = 0;
		item58.blockProb = 0;
		_mobLevelDataList.Add(item58);

		MobLevelData item59 = new MobLevelData();
		item59.level = 59;
		item59.attack = 1272;
		item59.hp = 16343;
		item59.gainExp = 1433;

		//공통수치
		item59.attackSpeedRate = 1.0f;
		item59.moveSpeed = 2f;
		item59.critProb = 0.01f;
		item59.attackProb = 1.0f;
		item59.rangeAttackProb = 0.0f;
		item59.specialAttackProb = 0.2f;
		item59.attackDelayRate = 0.8f;
		item59.decisionInterval = 1f;
		item59.chanceToHit = 0f;
		item59.armor = 0f;
		item59.timeEarned = 0;
		item59.blockProb = 0;
		_mobLevelDataList.Add(item59);

		// Level 60 is the last and highest row. The stored array has no row for any level above
		// 60, so its largest valid index is 59.
		MobLevelData item60 = new MobLevelData();
		item60.level = 60;
		// The highest attack in the table, 1297, is about 130 times the level 1 value of 10.
		item60.attack = 1297;
		// The highest hp, 16669, set against the level 1 value of 90.
		item60.hp = 16669;
		// The highest gainExp, 1462, a step of 29 over level 59.
		item60.gainExp = 1462;

		//공통수치
		item60.attackSpeedRate = 1.0f;
		item60.moveSpeed = 2f;
		item60.critProb = 0.01f;
		item60.attackProb = 1.0f;
		item60.rangeAttackProb = 0.0f;
		item60.specialAttackProb = 0.2f;
		item60.attackDelayRate = 0.8f;
		item60.decisionInterval = 1f;
		item60.chanceToHit = 0f;
		item60.armor = 0f;
		item60.timeEarned = 0;
		item60.blockProb = 0;
		_mobLevelDataList.Add(item60);

		// ToArray runs only after all 60 Add calls, so the array holds the complete ladder with
		// length 60 and index i holding level i + 1. Key 90 is used exactly as written.
		_table.Add(90, _mobLevelDataList.ToArray());

	}
}
