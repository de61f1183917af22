/*
 * Builds fixed per-class tables of active skill levels and one shared table of passive skill
 * levels in memory, and answers lookups into them by linear search. Init must run first: it clears
 * both static lists and refills them from literals. Until it has run, every active lookup logs an
 * error and returns null, the passive lookup does the same, and GetDefaultSkillIndex returns -1.
 * GetSkillLevelData and GetDefaultSkillIndex walk the per-class SkillList entries in _skills,
 * while GetPassiveSkillLevelData walks _passiveSkills, which carries no class and serves every
 * class alike. All state is static, so one copy of the tables serves the whole process.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds no instance state, since every member is static, so the tables are reached through the
/// class name and last as long as the process. Rows stay in the order Init adds them, and that
/// order decides which row wins when GetDefaultSkillIndex meets more than one candidate.
/// </summary>
public class TorchSkillLevelTable
{
	/// <summary>
	/// Groups every level row of one class under a single objectType key. Init fills one instance
	/// each for e_Assassin, e_Archer and e_Berserker, adding rows skill by skill and, within a
	/// skill, from level 1 to 4.
	/// </summary>
	public class SkillList
	{
		/// <summary>
		/// GetSkillLevelData compares this field with its argument and searches only the first list
		/// whose value matches, so a second list with the same value would never be reached by that
		/// method.
		/// </summary>
		public TorchRaceContext.eRaceID objectType;							// usually character race
		/// <summary>
		/// Rows sit in insertion order with no index over them, so every lookup scans from the
		/// start; as Init fills it, each class list holds 36 rows, nine skills with four levels
		/// each.
		/// </summary>
		public List<SkillLevelData> levelDataList = new List<SkillLevelData>();		// contains level data
	}

	/// <summary>
	/// Private and filled only by Init, in the order assassin, archer, berserker, so an archer
	/// lookup always passes over the assassin list first.
	/// </summary>
	static List<SkillList> _skills = new List<SkillList>();
	/// <summary>
	/// Unlike _skills this list is public, so code outside the class can read or change it
	/// directly. Init fills it with 120 rows, ten levels for each of twelve passive skills, after
	/// clearing it.
	/// </summary>
	public static List<PassiveSkillLevelData> _passiveSkills = new List<PassiveSkillLevelData>();

	// fetch skill level data
	public static SkillLevelData GetSkillLevelData(TorchRaceContext.eRaceID objectType, uint skillIndex, uint level)
	{
		// Walks the class lists in order and skips those for other classes. The first list that
		// matches is the only one searched, because both exits below leave the method. Example:
		// (e_Archer, 3, 2) skips the assassin list, enters the archer list and returns the
		// ar_skill_burstshot row with PCLevelCap 13 and Gold 800.
		foreach (var skill in _skills)
		{
			// The enum value is the only thing that selects a class list; nothing else on the
			// SkillList is looked at.
			if (skill.objectType != objectType)
				continue;

			// Both the skill index and the level must match, because SkillIndex alone is not
			// unique: each skill has four rows, levels 1 to 4, sharing one index.
			foreach (var data in skill.levelDataList)
			{
				// SkillLevelData can be null here, so it is a reference type, and the row object
				// stored in the list is what comes back; a caller that changes its fields changes
				// what every later lookup sees until Init runs again.
				if (data.SkillIndex == skillIndex && data.SkillLevel == level)
					return data;
			}

			// Reached when the class exists but no row has both values, for example level 0 or 5
			// of any skill, or a SkillIndex above 8. The method logs all three inputs and gives up
			// without trying any later list.
			Debug.LogError(String.Format("[GetSkillLevelData] cannot find level - {0}, {1}, {2}", objectType, skillIndex, level));
			// Callers get null both here and below, so only the log text tells an unknown level
			// apart from an unknown class.
			return null;
		}

		// Reached when no list carries this objectType, which includes every call made before Init
		// has run, because _skills then is empty.
		Debug.LogError(String.Format("[GetSkillLevelData] cannot find object type - {0}", objectType));
		return null;
	}

	// default at first time
	public static int GetDefaultSkillIndex(TorchRaceContext.eRaceID objectType, int skillGroup)
	{
		// Unlike GetSkillLevelData, this loop does not stop at the first list for the class: every
		// matching list is scanned until a row qualifies. A row qualifies when it is in the
		// requested SkillGroup and has AutoLearn set, and the first such row in insertion order
		// wins.
		foreach (var skill in _skills)
		{
			// Lists of other classes are skipped, but the loop keeps going after a matching list
			// that had no qualifying row.
			if (skill.objectType != objectType)
				continue;

			foreach (var data in skill.levelDataList)
			{
				// SkillGroup is shared by several skills. For the assassin, group 3 holds both
				// as_ass_escape at index 2 and as_ass_shuriken at index 4, so the group alone does
				// not name a skill.
				if (data.SkillGroup != skillGroup)
					continue;

				// In the table Init builds, only the level 1 rows of indices 0 to 3 have AutoLearn
				// set, so groups 1 to 4 resolve and group 5 never does. Worked example: e_Assassin
				// with group 2 reaches as_ass_dash level 1 (index 1, AutoLearn true) before
				// as_ass_dash2 (index 6, also group 2), so it returns 1.
				if (data.AutoLearn)
					return data.SkillIndex;
			}
		}

		// -1 covers every miss: an unknown class, a group with no AutoLearn row such as group 5,
		// or a call before Init. Unlike the other two lookups, this path writes no log.
		return -1;
	}

	public static PassiveSkillLevelData GetPassiveSkillLevelData(uint skillIndex, uint level)
	{
		// Searches one flat list that every class shares, so the pair of skill index and level is
		// the whole key and the class plays no part. Passive indices run from 1001 to 1012.
		foreach(var data in _passiveSkills)
		{
			// Example: (1001, 3) returns the ps_rage row with DecRageReqCount 6 and
			// AddRageDuration 1.5f. The rows are not sorted by index, so the scan first passes the
			// 30 rows of ps_attack, ps_critdmg and ps_critper.
			if (data.SkillIndex == skillIndex && data.SkillLevel == level)
				return data;
		}

		// Logged for any level outside 1 to 10, any index outside 1001 to 1012, or any call before
		// Init; callers then get null.
		Debug.LogError(String.Format("[GetPassiveSkillLevelData] cannot find level - {0}, {1}", skillIndex, level));
		return null;
	}

	/// <summary>
	/// Rebuilds every row from literals each time it runs; the tables have no other source. A
	/// repeat call is allowed: the two Clear calls drop the old rows, so the lists never hold
	/// duplicates. Row objects a caller kept from an earlier call stay as they were but are no
	/// longer in any list, so no lookup returns them again.
	/// </summary>
	public static void Init()
	{
		// Without this Clear, each call would add another 120 passive rows;
		// GetPassiveSkillLevelData would still return the first copy it meets, but the list would
		// keep growing.
		_passiveSkills.Clear();
		// Without this Clear, a second copy of each class list would follow the first.
		// GetSkillLevelData would never reach it, since it searches only the first match, while
		// GetDefaultSkillIndex would scan it as well.
		_skills.Clear();

		// []Add the skill to the assassin class. Start 
		//Add Skill Lv.1
		var userCharacter = new SkillList();
		// The assassin SkillList is filled completely first and only placed into _skills after its
		// 36th row.
		userCharacter.objectType = TorchRaceContext.eRaceID.e_Assassin;

		// Each row is a new object. Reusing one instance for several rows would make every Add
		// store the same reference, and every level would show the values written last.
		var levelData = new SkillLevelData();
		// Assassin index 0, as_ass_normal, level 1: no Gold, Gem or BP, Cooltime and ManaCost 0,
		// PCLevelCap 1 and AutoLearn set, so GetDefaultSkillIndex(e_Assassin, 1) returns 0.
		levelData.SkillIndex		= 0;
		levelData.SkillName			= "as_ass_normal";
		// SkillGroup is what GetDefaultSkillIndex filters on. In each class, index 0 is the only
		// skill in group 1, so group 1 always resolves to index 0.
		levelData.SkillGroup		= 1;
		levelData.SkillLevel		= 1;
		// PCLevelCap rises with SkillLevel on every active skill; for this one it is 1, 7, 15 and
		// 22 over the four levels.
		levelData.PCLevelCap		= 1;
		levelData.Gold				= 0;
		levelData.Gem				= 0;
		// BP is 0 on every row of indices 0 to 5 in all three classes and non-zero only on indices
		// 6 to 8.
		levelData.BP				= 0;
		levelData.HitResistPriorityIncVal		= 0;
		levelData.PushResistPriorityIncVal		= 0;
		// Cooltime and ManaCost are 0 on all four levels of index 0 in every class, and non-zero
		// on every other active row.
		levelData.Cooltime						= 0;
		levelData.ManaCost			= 0;
		levelData.DamageRate100		= 100;
		// SpeedRate is a float literal: 1.00f here, and 1.05f on levels 2 to 4 of this skill.
		levelData.SpeedRate			= 1.00f;
		// MaxCombo is 0 on every active row except the four of archer index 4, ar_skill_slowtrap.
		levelData.MaxCombo			= 0;
		// Only level 1 rows ever carry AutoLearn true, so GetDefaultSkillIndex can only land on a
		// level 1 row.
		levelData.AutoLearn			= true;
		// On every active row, Description is SkillName plus _lv and the level number; passive
		// rows reuse SkillName unchanged.
		levelData.Description		= "as_ass_normal_lv1";
		userCharacter.levelDataList.Add(levelData);

		// Index 0 level 2: PCLevelCap 7, 200 Gold, 1 Gem. DamageRate100 stays at 100; only
		// SpeedRate moves, from 1.00f to 1.05f.
		var levelData1 = new SkillLevelData();
		levelData1.SkillIndex		= 0;
		levelData1.SkillName		= "as_ass_normal";
		levelData1.SkillGroup		= 1;
		levelData1.SkillLevel		= 2;
		levelData1.PCLevelCap		= 7;
		levelData1.Gold				= 200;
		levelData1.Gem				= 1;
		levelData1.BP				= 0;
		levelData1.HitResistPriorityIncVal		= 0;
		levelData1.PushResistPriorityIncVal		= 0;
		levelData1.Cooltime						= 0;
		levelData1.ManaCost			= 0;
		levelData1.DamageRate100	= 100;
		levelData1.SpeedRate		= 1.05f;
		levelData1.MaxCombo			= 0;
		levelData1.AutoLearn		= false;
		levelData1.Description		= "as_ass_normal_lv2";
		userCharacter.levelDataList.Add(levelData1);

		// Index 0 level 3: PCLevelCap 15, 700 Gold, 5 Gem, and DamageRate100 goes from 100 to 120
		// while SpeedRate holds at 1.05f.
		var levelData2 = new SkillLevelData();
		levelData2.SkillIndex		= 0;
		levelData2.SkillName		= "as_ass_normal";
		levelData2.SkillGroup		= 1;
		levelData2.SkillLevel		= 3;
		levelData2.PCLevelCap		= 15;
		levelData2.Gold				= 700;
		levelData2.Gem				= 5;
		levelData2.BP				= 0;
		levelData2.HitResistPriorityIncVal		= 0;
		levelData2.PushResistPriorityIncVal		= 0;
		levelData2.Cooltime						= 0;
		levelData2.ManaCost			= 0;
		levelData2.DamageRate100	= 120;
		levelData2.SpeedRate		= 1.05f;
		levelData2.MaxCombo			= 0;
		levelData2.AutoLearn		= false;
		levelData2.Description		= "as_ass_normal_lv3";
		userCharacter.levelDataList.Add(levelData2);

		// Index 0 level 4 closes the skill at PCLevelCap 22, 1600 Gold, 10 Gem and DamageRate100
		// 140. The Gold values of levels 2 to 4 add up to 200 + 700 + 1600 = 2500, and the Gem
		// values to 16.
		var levelData3 = new SkillLevelData();
		levelData3.SkillIndex		= 0;
		levelData3.SkillName		= "as_ass_normal";
		levelData3.SkillGroup		= 1;
		levelData3.SkillLevel		= 4;
		levelData3.PCLevelCap		= 22;
		levelData3.Gold				= 1600;
		levelData3.Gem				= 10;
		levelData3.BP				= 0;
		levelData3.HitResistPriorityIncVal		= 0;
		levelData3.PushResistPriorityIncVal		= 0;
		levelData3.Cooltime						= 0;
		levelData3.ManaCost			= 0;
		levelData3.DamageRate100	= 140;
		levelData3.SpeedRate		= 1.05f;
		levelData3.MaxCombo			= 0;
		levelData3.AutoLearn		= false;
		levelData3.Description		= "as_ass_normal_lv4";
		userCharacter.levelDataList.Add(levelData3);

		//Add Skill Lv.2
		var levelData4 = new SkillLevelData();
		// Index 1, as_ass_dash, level 1: the assassin's group 2 AutoLearn row, which sits before
		// index 6 in the same group. Unlike index 0, it already has 1 Gem at level 1, with
		// Cooltime 5 and ManaCost 5.
		levelData4.SkillIndex		= 1;
		levelData4.SkillName		= "as_ass_dash";
		levelData4.SkillGroup		= 2;
		levelData4.SkillLevel		= 1;
		levelData4.PCLevelCap		= 2;
		levelData4.Gold				= 0;
		levelData4.Gem				= 1;
		levelData4.BP				= 0;
		// as_ass_dash is one of few skills with non-zero HitResistPriorityIncVal and
		// PushResistPriorityIncVal; over levels 1 to 4 the pairs run 1/2, 2/3, 2/3 and 3/4.
		levelData4.HitResistPriorityIncVal		= 1;
		levelData4.PushResistPriorityIncVal		= 2;
		levelData4.Cooltime						= 5;
		levelData4.ManaCost			= 5;
		levelData4.DamageRate100	= 100;
		levelData4.SpeedRate		= 1.00f;
		levelData4.MaxCombo			= 0;
		levelData4.AutoLearn		= true;
		levelData4.Description		= "as_ass_dash_lv1";
		userCharacter.levelDataList.Add(levelData4);

		// Dash level 2: PCLevelCap 9, 400 Gold, 2 Gem. ManaCost doubles from 5 to 10 and
		// DamageRate100 rises from 100 to 130, while Cooltime stays 5.
		var levelData5 = new SkillLevelData();
		levelData5.SkillIndex		= 1;
		levelData5.SkillName		= "as_ass_dash";
		levelData5.SkillGroup		= 2;
		levelData5.SkillLevel		= 2;
		levelData5.PCLevelCap		= 9;
		levelData5.Gold				= 400;
		levelData5.Gem				= 2;
		levelData5.BP				= 0;
		levelData5.HitResistPriorityIncVal		= 2;
		levelData5.PushResistPriorityIncVal		= 3;
		levelData5.Cooltime						= 5;
		levelData5.ManaCost			= 10;
		levelData5.DamageRate100	= 130;
		levelData5.SpeedRate		= 1.00f;
		levelData5.MaxCombo			= 0;
		levelData5.AutoLearn		= false;
		levelData5.Description		= "as_ass_dash_lv2";
		userCharacter.levelDataList.Add(levelData5);

		// Dash level 3 keeps DamageRate100 at 130 but cuts Cooltime from 5 to 3 and ManaCost from
		// 10 to 8, at PCLevelCap 17, 900 Gold and 10 Gem.
		var levelData6 = new SkillLevelData();
		levelData6.SkillIndex		= 1;
		levelData6.SkillName		= "as_ass_dash";
		levelData6.SkillGroup		= 2;
		levelData6.SkillLevel		= 3;
		levelData6.PCLevelCap		= 17;
		levelData6.Gold				= 900;
		levelData6.Gem				= 10;
		levelData6.BP				= 0;
		levelData6.HitResistPriorityIncVal		= 2;
		levelData6.PushResistPriorityIncVal		= 3;
		levelData6.Cooltime						= 3;
		levelData6.ManaCost			= 8;
		levelData6.DamageRate100	= 130;
		levelData6.SpeedRate		= 1.00f;
		levelData6.MaxCombo			= 0;
		levelData6.AutoLearn		= false;
		levelData6.Description		= "as_ass_dash_lv3";
		userCharacter.levelDataList.Add(levelData6);

		// Dash level 4: ManaCost 15 and DamageRate100 150, Cooltime still 3, at PCLevelCap 28 for
		// 1800 Gold and 20 Gem; the Gold doubles from 900.
		var levelData7 = new SkillLevelData();
		levelData7.SkillIndex		= 1;
		levelData7.SkillName		= "as_ass_dash";
		levelData7.SkillGroup		= 2;
		levelData7.SkillLevel		= 4;
		levelData7.PCLevelCap		= 28;
		levelData7.Gold				= 1800;
		levelData7.Gem				= 20;
		levelData7.BP				= 0;
		levelData7.HitResistPriorityIncVal		= 3;
		levelData7.PushResistPriorityIncVal		= 4;
		levelData7.Cooltime						= 3;
		levelData7.ManaCost			= 15;
		levelData7.DamageRate100	= 150;
		levelData7.SpeedRate		= 1.00f;
		levelData7.MaxCombo			= 0;
		levelData7.AutoLearn		= false;
		levelData7.Description		= "as_ass_dash_lv4";
		userCharacter.levelDataList.Add(levelData7);

		//Add Skill Lv.3
		var levelData8 = new SkillLevelData();
		// Index 2, as_ass_escape, level 1, group 3 with AutoLearn, so
		// GetDefaultSkillIndex(e_Assassin, 3) returns 2 even though index 4 shares the group: the
		// scan meets this row first. It has 3 Gem, Cooltime 15 and ManaCost 18.
		levelData8.SkillIndex		= 2;
		levelData8.SkillName		= "as_ass_escape";
		levelData8.SkillGroup		= 3;
		levelData8.SkillLevel		= 1;
		levelData8.PCLevelCap		= 4;
		levelData8.Gold				= 0;
		levelData8.Gem				= 3;
		levelData8.BP				= 0;
		levelData8.HitResistPriorityIncVal		= 0;
		// PushResistPriorityIncVal is 1 on all four levels of this skill; HitResistPriorityIncVal
		// is 0 here and 1 from level 2 on.
		levelData8.PushResistPriorityIncVal		= 1;
		levelData8.Cooltime						= 15;
		levelData8.ManaCost			= 18;
		levelData8.DamageRate100	= 110;
		levelData8.SpeedRate		= 1.00f;
		levelData8.MaxCombo			= 0;
		levelData8.AutoLearn		= true;
		levelData8.Description		= "as_ass_escape_lv1";
		userCharacter.levelDataList.Add(levelData8);

		// Escape level 2: PCLevelCap 11, 600 Gold, 4 Gem. Cooltime stays 15, ManaCost goes from 18
		// to 20 and DamageRate100 from 110 to 130.
		var levelData9 = new SkillLevelData();
		levelData9.SkillIndex		= 2;
		levelData9.SkillName		= "as_ass_escape";
		levelData9.SkillGroup		= 3;
		levelData9.SkillLevel		= 2;
		levelData9.PCLevelCap		= 11;
		levelData9.Gold				= 600;
		levelData9.Gem				= 4;
		levelData9.BP				= 0;
		levelData9.HitResistPriorityIncVal		= 1;
		levelData9.PushResistPriorityIncVal		= 1;
		levelData9.Cooltime						= 15;
		levelData9.ManaCost			= 20;
		levelData9.DamageRate100	= 130;
		levelData9.SpeedRate		= 1.00f;
		levelData9.MaxCombo			= 0;
		levelData9.AutoLearn		= false;
		levelData9.Description		= "as_ass_escape_lv2";
		userCharacter.levelDataList.Add(levelData9);

		// Escape level 3 shortens Cooltime from 15 to 10 and lowers ManaCost from 20 to 15, with
		// DamageRate100 held at 130, for PCLevelCap 19, 1200 Gold and 12 Gem.
		var levelData10 = new SkillLevelData();
		levelData10.SkillIndex		= 2;
		levelData10.SkillName		= "as_ass_escape";
		levelData10.SkillGroup		= 3;
		levelData10.SkillLevel		= 3;
		levelData10.PCLevelCap		= 19;
		levelData10.Gold			= 1200;
		levelData10.Gem				= 12;
		levelData10.BP				= 0;
		levelData10.HitResistPriorityIncVal		= 1;
		levelData10.PushResistPriorityIncVal	= 1;
		levelData10.Cooltime					= 10;
		levelData10.ManaCost		= 15;
		levelData10.DamageRate100	= 130;
		levelData10.SpeedRate		= 1.00f;
		levelData10.MaxCombo		= 0;
		levelData10.AutoLearn		= false;
		levelData10.Description		= "as_ass_escape_lv3";
		userCharacter.levelDataList.Add(levelData10);

		// Escape level 4 has the skill's largest change: DamageRate100 from 130 to 180 and
		// ManaCost from 15 to 30, with Cooltime 8, for 2000 Gold and 25 Gem at PCLevelCap 30.
		var levelData11 = new SkillLevelData();
		levelData11.SkillIndex		= 2;
		levelData11.SkillName		= "as_ass_escape";
		levelData11.SkillGroup		= 3;
		levelData11.SkillLevel		= 4;
		levelData11.PCLevelCap		= 30;
		levelData11.Gold			= 2000;
		levelData11.Gem				= 25;
		levelData11.BP				= 0;
		levelData11.HitResistPriorityIncVal		= 1;
		levelData11.PushResistPriorityIncVal	= 1;
		levelData11.Cooltime					= 8;
		levelData11.ManaCost		= 30;
		levelData11.DamageRate100	= 180;
		levelData11.SpeedRate		= 1.00f;
		levelData11.MaxCombo		= 0;
		levelData11.AutoLearn		= false;
		levelData11.Description		= "as_ass_escape_lv4";
		userCharacter.levelDataList.Add(levelData11);

		//Add Skill Lv.4
		var levelData12 = new SkillLevelData();
		// Index 3, as_ass_fast5, level 1 is group 4's AutoLearn row, so
		// GetDefaultSkillIndex(e_Assassin, 4) returns 3 ahead of index 5. At 10 Gem it has the
		// most Gem of the four AutoLearn rows (0, 1, 3, 10), with Cooltime 30 and DamageRate100
		// 283.
		levelData12.SkillIndex		= 3;
		levelData12.SkillName		= "as_ass_fast5";
		levelData12.SkillGroup		= 4;
		levelData12.SkillLevel		= 1;
		levelData12.PCLevelCap		= 6;
		levelData12.Gold			= 0;
		levelData12.Gem				= 10;
		levelData12.BP				= 0;
		levelData12.HitResistPriorityIncVal		= 0;
		levelData12.PushResistPriorityIncVal	= 0;
		levelData12.Cooltime					= 30;
		levelData12.ManaCost		= 25;
		levelData12.DamageRate100	= 283;
		// SpeedRate is 1.1f on every level of assassin indices 3, 4 and 5, against 1.00f on
		// indices 1, 2, 6, 7 and 8.
		levelData12.SpeedRate		= 1.1f;
		levelData12.MaxCombo		= 0;
		levelData12.AutoLearn		= true;
		levelData12.Description		= "as_ass_fast5_lv1";
		userCharacter.levelDataList.Add(levelData12);

		// Fast5 level 2 keeps DamageRate100 at 283 and changes only timing and price: Cooltime 30
		// to 27 and ManaCost 25 to 20, for 800 Gold and 15 Gem at PCLevelCap 13.
		var levelData13 = new SkillLevelData();
		levelData13.SkillIndex		= 3;
		levelData13.SkillName		= "as_ass_fast5";
		levelData13.SkillGroup		= 4;
		levelData13.SkillLevel		= 2;
		levelData13.PCLevelCap		= 13;
		levelData13.Gold			= 800;
		levelData13.Gem				= 15;
		levelData13.BP				= 0;
		levelData13.HitResistPriorityIncVal		= 0;
		levelData13.PushResistPriorityIncVal	= 0;
		levelData13.Cooltime					= 27;
		levelData13.ManaCost		= 20;
		levelData13.DamageRate100	= 283;
		levelData13.SpeedRate		= 1.1f;
		levelData13.MaxCombo		= 0;
		levelData13.AutoLearn		= false;
		levelData13.Description		= "as_ass_fast5_lv2";
		userCharacter.levelDataList.Add(levelData13);

		// Fast5 level 3 lifts DamageRate100 from 283 to 320, with ManaCost up to 30 and Cooltime
		// still 27, for PCLevelCap 24, 1600 Gold and 20 Gem.
		var levelData14 = new SkillLevelData();
		levelData14.SkillIndex		= 3;
		levelData14.SkillName		= "as_ass_fast5";
		levelData14.SkillGroup		= 4;
		levelData14.SkillLevel		= 3;
		levelData14.PCLevelCap		= 24;
		levelData14.Gold			= 1600;
		levelData14.Gem				= 20;
		levelData14.BP				= 0;
		levelData14.HitResistPriorityIncVal		= 0;
		levelData14.PushResistPriorityIncVal	= 0;
		levelData14.Cooltime					= 27;
		levelData14.ManaCost		= 30;
		levelData14.DamageRate100	= 320;
		levelData14.SpeedRate		= 1.1f;
		levelData14.MaxCombo		= 0;
		levelData14.AutoLearn		= false;
		levelData14.Description		= "as_ass_fast5_lv3";
		userCharacter.levelDataList.Add(levelData14);

		// Fast5 level 4 holds DamageRate100 at 320, drops Cooltime to 22 and ManaCost back to 25,
		// for PCLevelCap 34, 2300 Gold and 25 Gem.
		var levelData15 = new SkillLevelData();
		levelData15.SkillIndex		= 3;
		levelData15.SkillName		= "as_ass_fast5";
		levelData15.SkillGroup		= 4;
		levelData15.SkillLevel		= 4;
		levelData15.PCLevelCap		= 34;
		levelData15.Gold			= 2300;
		levelData15.Gem				= 25;
		levelData15.BP				= 0;
		levelData15.HitResistPriorityIncVal		= 0;
		levelData15.PushResistPriorityIncVal	= 0;
		levelData15.Cooltime					= 22;
		levelData15.ManaCost		= 25;
		levelData15.DamageRate100	= 320;
		levelData15.SpeedRate		= 1.1f;
		levelData15.MaxCombo		= 0;
		levelData15.AutoLearn		= false;
		levelData15.Description		= "as_ass_fast5_lv4";
		userCharacter.levelDataList.Add(levelData15);

		//Add Skill Lv.5
		var levelData16 = new SkillLevelData();
		// Index 4, as_ass_shuriken, level 1 shares group 3 with index 2 but has no AutoLearn row,
		// so GetDefaultSkillIndex never returns it. It is the first assassin skill that has Gold
		// at level 1, 800, at PCLevelCap 10.
		levelData16.SkillIndex		= 4;
		levelData16.SkillName		= "as_ass_shuriken";
		levelData16.SkillGroup		= 3;
		levelData16.SkillLevel		= 1;
		levelData16.PCLevelCap		= 10;
		levelData16.Gold			= 800;
		levelData16.Gem				= 5;
		levelData16.BP				= 0;
		levelData16.HitResistPriorityIncVal		= 0;
		levelData16.PushResistPriorityIncVal	= 0;
		levelData16.Cooltime					= 15;
		levelData16.ManaCost		= 15;
		// At 70, DamageRate100 here is the lowest on any row Init adds; it climbs by 10 per level
		// to 100 at level 4.
		levelData16.DamageRate100	= 70;
		levelData16.SpeedRate		= 1.1f;
		levelData16.MaxCombo		= 0;
		levelData16.AutoLearn		= false;
		levelData16.Description		= "as_ass_shuriken_lv1";
		userCharacter.levelDataList.Add(levelData16);

		// Shuriken level 2: PCLevelCap 18, 1300 Gold, 6 Gem. Cooltime goes from 15 to 13 while
		// ManaCost rises from 15 to 25.
		var levelData17 = new SkillLevelData();
		levelData17.SkillIndex		= 4;
		levelData17.SkillName		= "as_ass_shuriken";
		levelData17.SkillGroup		= 3;
		levelData17.SkillLevel		= 2;
		levelData17.PCLevelCap		= 18;
		levelData17.Gold			= 1300;
		levelData17.Gem				= 6;
		levelData17.BP				= 0;
		levelData17.HitResistPriorityIncVal		= 0;
		levelData17.PushResistPriorityIncVal	= 0;
		levelData17.Cooltime					= 13;
		levelData17.ManaCost		= 25;
		levelData17.DamageRate100	= 80;
		levelData17.SpeedRate		= 1.1f;
		levelData17.MaxCombo		= 0;
		levelData17.AutoLearn		= false;
		levelData17.Description		= "as_ass_shuriken_lv2";
		userCharacter.levelDataList.Add(levelData17);

		// Shuriken level 3: PCLevelCap 28, 2000 Gold, 14 Gem. Cooltime falls another 2 to 11 and
		// ManaCost rises another 10 to 35.
		var levelData18 = new SkillLevelData();
		levelData18.SkillIndex		= 4;
		levelData18.SkillName		= "as_ass_shuriken";
		levelData18.SkillGroup		= 3;
		levelData18.SkillLevel		= 3;
		levelData18.PCLevelCap		= 28;
		levelData18.Gold			= 2000;
		levelData18.Gem				= 14;
		levelData18.BP				= 0;
		levelData18.HitResistPriorityIncVal		= 0;
		levelData18.PushResistPriorityIncVal	= 0;
		levelData18.Cooltime					= 11;
		levelData18.ManaCost		= 35;
		levelData18.DamageRate100	= 90;
		levelData18.SpeedRate		= 1.1f;
		levelData18.MaxCombo		= 0;
		levelData18.AutoLearn		= false;
		levelData18.Description		= "as_ass_shuriken_lv3";
		userCharacter.levelDataList.Add(levelData18);

		// Shuriken level 4 keeps the 2-step Cooltime fall, to 9, but ManaCost comes down from 35
		// to 30, for PCLevelCap 37, 2800 Gold and 27 Gem.
		var levelData19 = new SkillLevelData();
		levelData19.SkillIndex		= 4;
		levelData19.SkillName		= "as_ass_shuriken";
		levelData19.SkillGroup		= 3;
		levelData19.SkillLevel		= 4;
		levelData19.PCLevelCap		= 37;
		levelData19.Gold			= 2800;
		levelData19.Gem				= 27;
		levelData19.BP				= 0;
		levelData19.HitResistPriorityIncVal		= 0;
		levelData19.PushResistPriorityIncVal	= 0;
		levelData19.Cooltime					= 9;
		levelData19.ManaCost		= 30;
		levelData19.DamageRate100	= 100;
		levelData19.SpeedRate		= 1.1f;
		levelData19.MaxCombo		= 0;
		levelData19.AutoLearn		= false;
		levelData19.Description		= "as_ass_shuriken_lv4";
		userCharacter.levelDataList.Add(levelData19);

		//Add Skill Lv.6
		var levelData20 = new SkillLevelData();
		// Index 5, as_ass_blitz5, level 1 is the second group 4 skill. With no AutoLearn row,
		// every level has a price, starting at 2000 Gold and 15 Gem with PCLevelCap 20, Cooltime
		// 30 and ManaCost 40.
		levelData20.SkillIndex		= 5;
		levelData20.SkillName		= "as_ass_blitz5";
		levelData20.SkillGroup		= 4;
		levelData20.SkillLevel		= 1;
		levelData20.PCLevelCap		= 20;
		levelData20.Gold			= 2000;
		levelData20.Gem				= 15;
		levelData20.BP				= 0;
		levelData20.HitResistPriorityIncVal		= 0;
		levelData20.PushResistPriorityIncVal	= 0;
		levelData20.Cooltime					= 30;
		levelData20.ManaCost		= 40;
		// DamageRate100 is 291 at levels 1 and 2 and 327 at levels 3 and 4, the same pairing as
		// index 3's 283 and 320.
		levelData20.DamageRate100	= 291;
		levelData20.SpeedRate		= 1.1f;
		levelData20.MaxCombo		= 0;
		levelData20.AutoLearn		= false;
		levelData20.Description		= "as_ass_blitz5_lv1";
		userCharacter.levelDataList.Add(levelData20);

		// Blitz5 level 2: PCLevelCap 26, 2800 Gold, 800 more than level 1, and 20 Gem. Cooltime
		// goes from 30 to 27 and ManaCost from 40 to 35.
		var levelData21 = new SkillLevelData();
		levelData21.SkillIndex		= 5;
		levelData21.SkillName		= "as_ass_blitz5";
		levelData21.SkillGroup		= 4;
		levelData21.SkillLevel		= 2;
		levelData21.PCLevelCap		= 26;
		levelData21.Gold			= 2800;
		levelData21.Gem				= 20;
		levelData21.BP				= 0;
		levelData21.HitResistPriorityIncVal		= 0;
		levelData21.PushResistPriorityIncVal	= 0;
		levelData21.Cooltime					= 27;
		levelData21.ManaCost		= 35;
		levelData21.DamageRate100	= 291;
		levelData21.SpeedRate		= 1.1f;
		levelData21.MaxCombo		= 0;
		levelData21.AutoLearn		= false;
		levelData21.Description		= "as_ass_blitz5_lv2";
		userCharacter.levelDataList.Add(levelData21);

		// Blitz5 level 3: PCLevelCap 32, 3600 Gold, 25 Gem. ManaCost climbs to 45 and
		// DamageRate100 to 327, with Cooltime still 27.
		var levelData22 = new SkillLevelData();
		levelData22.SkillIndex		= 5;
		levelData22.SkillName		= "as_ass_blitz5";
		levelData22.SkillGroup		= 4;
		levelData22.SkillLevel		= 3;
		levelData22.PCLevelCap		= 32;
		levelData22.Gold			= 3600;
		levelData22.Gem				= 25;
		levelData22.BP				= 0;
		levelData22.HitResistPriorityIncVal		= 0;
		levelData22.PushResistPriorityIncVal	= 0;
		levelData22.Cooltime					= 27;
		levelData22.ManaCost		= 45;
		levelData22.DamageRate100	= 327;
		levelData22.SpeedRate		= 1.1f;
		levelData22.MaxCombo		= 0;
		levelData22.AutoLearn		= false;
		levelData22.Description		= "as_ass_blitz5_lv3";
		userCharacter.levelDataList.Add(levelData22);

		// Blitz5 level 4 reaches PCLevelCap 40, the highest value any row in Init uses. Gold 4400
		// keeps the 800 step, Cooltime falls to 21 and ManaCost to 40.
		var levelData23 = new SkillLevelData();
		levelData23.SkillIndex		= 5;
		levelData23.SkillName		= "as_ass_blitz5";
		levelData23.SkillGroup		= 4;
		levelData23.SkillLevel		= 4;
		levelData23.PCLevelCap		= 40;
		levelData23.Gold			= 4400;
		levelData23.Gem				= 30;
		levelData23.BP				= 0;
		levelData23.HitResistPriorityIncVal		= 0;
		levelData23.PushResistPriorityIncVal	= 0;
		levelData23.Cooltime					= 21;
		levelData23.ManaCost		= 40;
		levelData23.DamageRate100	= 327;
		levelData23.SpeedRate		= 1.1f;
		levelData23.MaxCombo		= 0;
		levelData23.AutoLearn		= false;
		levelData23.Description		= "as_ass_blitz5_lv4";
		userCharacter.levelDataList.Add(levelData23);

		//Add Skill Lv.7
		var levelData24 = new SkillLevelData();
		// Index 6, as_ass_dash2, level 1 shares group 2 with index 1 and opens the last three
		// skills of the class, which all have 0 Gold and a BP value instead: here 10 BP and 2 Gem
		// at PCLevelCap 12.
		levelData24.SkillIndex		= 6;
		levelData24.SkillName		= "as_ass_dash2";
		levelData24.SkillGroup		= 2;
		levelData24.SkillLevel		= 1;
		levelData24.PCLevelCap		= 12;
		levelData24.Gold			= 0;
		levelData24.Gem				= 2;
		// BP steps 10, 30, 37, 48 over this skill's four levels.
		levelData24.BP				= 10;
		levelData24.HitResistPriorityIncVal		= 0;
		levelData24.PushResistPriorityIncVal	= 0;
		levelData24.Cooltime					= 10;
		levelData24.ManaCost		= 10;
		// DamageRate100 starts at 200, goes to 230 at level 2, and stays at 250 for levels 3 and
		// 4.
		levelData24.DamageRate100	= 200;
		levelData24.SpeedRate		= 1.00f;
		levelData24.MaxCombo		= 0;
		levelData24.AutoLearn		= false;
		levelData24.Description		= "as_ass_dash2_lv1";
		userCharacter.levelDataList.Add(levelData24);

		// Dash2 level 2: PCLevelCap 18, 6 Gem, 30 BP. ManaCost doubles from 10 to 20 while
		// Cooltime stays 10.
		var levelData25 = new SkillLevelData();
		levelData25.SkillIndex		= 6;
		levelData25.SkillName		= "as_ass_dash2";
		levelData25.SkillGroup		= 2;
		levelData25.SkillLevel		= 2;
		levelData25.PCLevelCap		= 18;
		levelData25.Gold			= 0;
		levelData25.Gem				= 6;
		levelData25.BP				= 30;
		levelData25.HitResistPriorityIncVal		= 0;
		levelData25.PushResistPriorityIncVal	= 0;
		levelData25.Cooltime					= 10;
		levelData25.ManaCost		= 20;
		levelData25.DamageRate100	= 230;
		levelData25.SpeedRate		= 1.00f;
		levelData25.MaxCombo		= 0;
		levelData25.AutoLearn		= false;
		levelData25.Description		= "as_ass_dash2_lv2";
		userCharacter.levelDataList.Add(levelData25);

		// Dash2 level 3: PCLevelCap 23, 7 Gem, 37 BP. ManaCost 30 and DamageRate100 250, Cooltime
		// still 10.
		var levelData26 = new SkillLevelData();
		levelData26.SkillIndex		= 6;
		levelData26.SkillName		= "as_ass_dash2";
		levelData26.SkillGroup		= 2;
		levelData26.SkillLevel		= 3;
		levelData26.PCLevelCap		= 23;
		levelData26.Gold			= 0;
		levelData26.Gem				= 7;
		levelData26.BP				= 37;
		levelData26.HitResistPriorityIncVal		= 0;
		levelData26.PushResistPriorityIncVal	= 0;
		levelData26.Cooltime					= 10;
		levelData26.ManaCost		= 30;
		levelData26.DamageRate100	= 250;
		levelData26.SpeedRate		= 1.00f;
		levelData26.MaxCombo		= 0;
		levelData26.AutoLearn		= false;
		levelData26.Description		= "as_ass_dash2_lv3";
		userCharacter.levelDataList.Add(levelData26);

		// Dash2 level 4 lowers Cooltime from 10 to 8 and ManaCost from 30 to 24, with
		// DamageRate100 unchanged at 250, for PCLevelCap 27, 10 Gem and 48 BP.
		var levelData27 = new SkillLevelData();
		levelData27.SkillIndex		= 6;
		levelData27.SkillName		= "as_ass_dash2";
		levelData27.SkillGroup		= 2;
		levelData27.SkillLevel		= 4;
		levelData27.PCLevelCap		= 27;
		levelData27.Gold			= 0;
		levelData27.Gem				= 10;
		levelData27.BP				= 48;
		levelData27.HitResistPriorityIncVal		= 0;
		levelData27.PushResistPriorityIncVal	= 0;
		levelData27.Cooltime					= 8;
		levelData27.ManaCost		= 24;
		levelData27.DamageRate100	= 250;
		levelData27.SpeedRate		= 1.00f;
		levelData27.MaxCombo		= 0;
		levelData27.AutoLearn		= false;
		levelData27.Description		= "as_ass_dash2_lv4";
		userCharacter.levelDataList.Add(levelData27);

		//Add Skill Lv.8
		var levelData28 = new SkillLevelData();
		// Index 7, as_ass_twister, level 1 opens group 5, which has no AutoLearn row, so
		// GetDefaultSkillIndex(e_Assassin, 5) returns -1. Level 1 is at PCLevelCap 23 with 3 Gem
		// and 15 BP.
		levelData28.SkillIndex		= 7;
		levelData28.SkillName		= "as_ass_twister";
		levelData28.SkillGroup		= 5;
		levelData28.SkillLevel		= 1;
		levelData28.PCLevelCap		= 23;
		levelData28.Gold			= 0;
		levelData28.Gem				= 3;
		levelData28.BP				= 15;
		levelData28.HitResistPriorityIncVal		= 0;
		levelData28.PushResistPriorityIncVal	= 0;
		levelData28.Cooltime					= 20;
		levelData28.ManaCost		= 30;
		// DamageRate100 goes 500, 600, 700, 700: +100 per level until level 4, which changes only
		// Cooltime and ManaCost.
		levelData28.DamageRate100	= 500;
		levelData28.SpeedRate		= 1.00f;
		levelData28.MaxCombo		= 0;
		levelData28.AutoLearn		= false;
		levelData28.Description		= "as_ass_twister_lv1";
		userCharacter.levelDataList.Add(levelData28);

		// Twister level 2: PCLevelCap 28, 7 Gem, 35 BP. Cooltime stays 20 and ManaCost goes from
		// 30 to 35.
		var levelData29 = new SkillLevelData();
		levelData29.SkillIndex		= 7;
		levelData29.SkillName		= "as_ass_twister";
		levelData29.SkillGroup		= 5;
		levelData29.SkillLevel		= 2;
		levelData29.PCLevelCap		= 28;
		levelData29.Gold			= 0;
		levelData29.Gem				= 7;
		levelData29.BP				= 35;
		levelData29.HitResistPriorityIncVal		= 0;
		levelData29.PushResistPriorityIncVal	= 0;
		levelData29.Cooltime					= 20;
		levelData29.ManaCost		= 35;
		levelData29.DamageRate100	= 600;
		levelData29.SpeedRate		= 1.00f;
		levelData29.MaxCombo		= 0;
		levelData29.AutoLearn		= false;
		levelData29.Description		= "as_ass_twister_lv2";
		userCharacter.levelDataList.Add(levelData29);

		// Twister level 3: PCLevelCap 33, 11 Gem, 55 BP, with Cooltime 18 and ManaCost 42.
		var levelData30 = new SkillLevelData();
		levelData30.SkillIndex		= 7;
		levelData30.SkillName		= "as_ass_twister";
		levelData30.SkillGroup		= 5;
		levelData30.SkillLevel		= 3;
		levelData30.PCLevelCap		= 33;
		levelData30.Gold			= 0;
		levelData30.Gem				= 11;
		levelData30.BP				= 55;
		levelData30.HitResistPriorityIncVal		= 0;
		levelData30.PushResistPriorityIncVal	= 0;
		levelData30.Cooltime					= 18;
		levelData30.ManaCost		= 42;
		levelData30.DamageRate100	= 700;
		levelData30.SpeedRate		= 1.00f;
		levelData30.MaxCombo		= 0;
		levelData30.AutoLearn		= false;
		levelData30.Description		= "as_ass_twister_lv3";
		userCharacter.levelDataList.Add(levelData30);

		// Twister level 4: PCLevelCap 38, 16 Gem, 80 BP. Cooltime 16, and ManaCost comes down from
		// 42 to 34.
		var levelData31 = new SkillLevelData();
		levelData31.SkillIndex		= 7;
		levelData31.SkillName		= "as_ass_twister";
		levelData31.SkillGroup		= 5;
		levelData31.SkillLevel		= 4;
		levelData31.PCLevelCap		= 38;
		levelData31.Gold			= 0;
		levelData31.Gem				= 16;
		levelData31.BP				= 80;
		levelData31.HitResistPriorityIncVal		= 0;
		levelData31.PushResistPriorityIncVal	= 0;
		levelData31.Cooltime					= 16;
		levelData31.ManaCost		= 34;
		levelData31.DamageRate100	= 700;
		levelData31.SpeedRate		= 1.00f;
		levelData31.MaxCombo		= 0;
		levelData31.AutoLearn		= false;
		levelData31.Description		= "as_ass_twister_lv4";
		userCharacter.levelDataList.Add(levelData31);

		//Add Skill Lv.9
		var levelData32 = new SkillLevelData();
		// Index 8, as_ass_swordstorm, level 1 is the second group 5 skill and the last assassin
		// skill, at PCLevelCap 29 with 4 Gem and 20 BP.
		levelData32.SkillIndex		= 8;
		levelData32.SkillName		= "as_ass_swordstorm";
		levelData32.SkillGroup		= 5;
		levelData32.SkillLevel		= 1;
		levelData32.PCLevelCap		= 29;
		levelData32.Gold			= 0;
		levelData32.Gem				= 4;
		levelData32.BP				= 20;
		levelData32.HitResistPriorityIncVal		= 0;
		levelData32.PushResistPriorityIncVal	= 0;
		levelData32.Cooltime					= 25;
		levelData32.ManaCost		= 45;
		// At 1200, DamageRate100 is the largest of the assassin rows; it only moves, to 1400, at
		// level 3.
		levelData32.DamageRate100	= 1200;
		levelData32.SpeedRate		= 1.00f;
		levelData32.MaxCombo		= 0;
		levelData32.AutoLearn		= false;
		levelData32.Description		= "as_ass_swordstorm_lv1";
		userCharacter.levelDataList.Add(levelData32);

		// Swordstorm level 2 leaves DamageRate100 at 1200 and ManaCost at 45 and only shortens
		// Cooltime from 25 to 22, for PCLevelCap 33, 9 Gem and 45 BP.
		var levelData33 = new SkillLevelData();
		levelData33.SkillIndex		= 8;
		levelData33.SkillName		= "as_ass_swordstorm";
		levelData33.SkillGroup		= 5;
		levelData33.SkillLevel		= 2;
		levelData33.PCLevelCap		= 33;
		levelData33.Gold			= 0;
		levelData33.Gem				= 9;
		levelData33.BP				= 45;
		levelData33.HitResistPriorityIncVal		= 0;
		levelData33.PushResistPriorityIncVal	= 0;
		levelData33.Cooltime					= 22;
		levelData33.ManaCost		= 45;
		levelData33.DamageRate100	= 1200;
		levelData33.SpeedRate		= 1.00f;
		levelData33.MaxCombo		= 0;
		levelData33.AutoLearn		= false;
		levelData33.Description		= "as_ass_swordstorm_lv2";
		userCharacter.levelDataList.Add(levelData33);

		// Swordstorm level 3: PCLevelCap 37, 13 Gem, 65 BP. ManaCost 55 and DamageRate100 1400,
		// Cooltime still 22.
		var levelData34 = new SkillLevelData();
		levelData34.SkillIndex		= 8;
		levelData34.SkillName		= "as_ass_swordstorm";
		levelData34.SkillGroup		= 5;
		levelData34.SkillLevel		= 3;
		levelData34.PCLevelCap		= 37;
		levelData34.Gold			= 0;
		levelData34.Gem				= 13;
		levelData34.BP				= 65;
		levelData34.HitResistPriorityIncVal		= 0;
		levelData34.PushResistPriorityIncVal	= 0;
		levelData34.Cooltime					= 22;
		levelData34.ManaCost		= 55;
		levelData34.DamageRate100	= 1400;
		levelData34.SpeedRate		= 1.00f;
		levelData34.MaxCombo		= 0;
		levelData34.AutoLearn		= false;
		levelData34.Description		= "as_ass_swordstorm_lv3";
		userCharacter.levelDataList.Add(levelData34);

		// Swordstorm level 4: PCLevelCap 40, 19 Gem, 95 BP. Cooltime 18, and ManaCost drops from
		// 55 to 44.
		var levelData35 = new SkillLevelData();
		levelData35.SkillIndex		= 8;
		levelData35.SkillName		= "as_ass_swordstorm";
		levelData35.SkillGroup		= 5;
		levelData35.SkillLevel		= 4;
		levelData35.PCLevelCap		= 40;
		levelData35.Gold			= 0;
		levelData35.Gem				= 19;
		levelData35.BP				= 95;
		levelData35.HitResistPriorityIncVal		= 0;
		levelData35.PushResistPriorityIncVal	= 0;
		levelData35.Cooltime					= 18;
		levelData35.ManaCost		= 44;
		levelData35.DamageRate100	= 1400;
		levelData35.SpeedRate		= 1.00f;
		levelData35.MaxCombo		= 0;
		levelData35.AutoLearn		= false;
		levelData35.Description		= "as_ass_swordstorm_lv4";
		userCharacter.levelDataList.Add(levelData35);

		// The assassin list joins _skills only here, after all 36 rows. As the first entry, it is
		// the first list both class lookups meet.
		_skills.Add(userCharacter);

		//[]Add the skill to the assassin class. End

		//[]Add the skill to the archer class. Start
		//Add Skill Lv.1
		var userCharacter1 = new SkillList();
		// A fresh SkillList for the archer. The archer rows use the same skill indices 0 to 8 and
		// the same group per index as the assassin, so only objectType keeps the two apart in
		// lookups.
		userCharacter1.objectType = TorchRaceContext.eRaceID.e_Archer;

		var levelData40 = new SkillLevelData();
		// Archer index 0, ar_skill_normal, level 1 carries the same values as assassin index 0
		// level 1: no prices, PCLevelCap 1, DamageRate100 100 and AutoLearn, so
		// GetDefaultSkillIndex(e_Archer, 1) returns 0.
		levelData40.SkillIndex		= 0;
		levelData40.SkillName		= "ar_skill_normal";
		levelData40.SkillGroup		= 1;
		levelData40.SkillLevel		= 1;
		levelData40.PCLevelCap		= 1;
		levelData40.Gold				= 0;
		levelData40.Gem				= 0;
		levelData40.BP				= 0;
		levelData40.HitResistPriorityIncVal		= 0;
		levelData40.PushResistPriorityIncVal		= 0;
		levelData40.Cooltime						= 0;
		levelData40.ManaCost			= 0;
		levelData40.DamageRate100		= 100;
		levelData40.SpeedRate			= 1.00f;
		levelData40.MaxCombo			= 0;
		levelData40.AutoLearn			= true;
		levelData40.Description		= "ar_skill_normal_lv1";
		userCharacter1.levelDataList.Add(levelData40);

		// Archer index 0 level 2 repeats the assassin numbers: PCLevelCap 7, 200 Gold, 1 Gem,
		// SpeedRate 1.05f, DamageRate100 still 100.
		var levelData41 = new SkillLevelData();
		levelData41.SkillIndex		= 0;
		levelData41.SkillName		= "ar_skill_normal";
		levelData41.SkillGroup		= 1;
		levelData41.SkillLevel		= 2;
		levelData41.PCLevelCap		= 7;
		levelData41.Gold				= 200;
		levelData41.Gem				= 1;
		levelData41.BP				= 0;
		levelData41.HitResistPriorityIncVal		= 0;
		levelData41.PushResistPriorityIncVal		= 0;
		levelData41.Cooltime						= 0;
		levelData41.ManaCost			= 0;
		levelData41.DamageRate100	= 100;
		levelData41.SpeedRate		= 1.05f;
		levelData41.MaxCombo			= 0;
		levelData41.AutoLearn			= false;
		levelData41.Description		= "ar_skill_normal_lv2";
		userCharacter1.levelDataList.Add(levelData41);

		// Archer index 0 level 3: PCLevelCap 15, 700 Gold, 5 Gem, DamageRate100 120.
		var levelData42 = new SkillLevelData();
		levelData42.SkillIndex		= 0;
		levelData42.SkillName		= "ar_skill_normal";
		levelData42.SkillGroup		= 1;
		levelData42.SkillLevel		= 3;
		levelData42.PCLevelCap		= 15;
		levelData42.Gold			= 700;
		levelData42.Gem				= 5;
		levelData42.BP				= 0;
		levelData42.HitResistPriorityIncVal		= 0;
		levelData42.PushResistPriorityIncVal	= 0;
		levelData42.Cooltime						= 0;
		levelData42.ManaCost			= 0;
		levelData42.DamageRate100	= 120;
		levelData42.SpeedRate		= 1.05f;
		levelData42.MaxCombo			= 0;
		levelData42.AutoLearn			= false;
		levelData42.Description		= "ar_skill_normal_lv3";
		userCharacter1.levelDataList.Add(levelData42);

		// Archer index 0 level 4: PCLevelCap 22, 1600 Gold, 10 Gem, DamageRate100 140, row for row
		// the same as assassin index 0.
		var levelData43 = new SkillLevelData();
		levelData43.SkillIndex		= 0;
		levelData43.SkillName		= "ar_skill_normal";
		levelData43.SkillGroup		= 1;
		levelData43.SkillLevel		= 4;
		levelData43.PCLevelCap		= 22;
		levelData43.Gold			= 1600;
		levelData43.Gem				= 10;
		levelData43.BP				= 0;
		levelData43.HitResistPriorityIncVal		= 0;
		levelData43.PushResistPriorityIncVal	= 0;
		levelData43.Cooltime						= 0;
		levelData43.ManaCost			= 0;
		levelData43.DamageRate100	= 140;
		levelData43.SpeedRate		= 1.05f;
		levelData43.MaxCombo			= 0;
		levelData43.AutoLearn			= false;
		levelData43.Description		= "ar_skill_normal_lv4";
		userCharacter1.levelDataList.Add(levelData43);

		//Add Skill Lv.2
		var levelData44 = new SkillLevelData();
		// Index 1, ar_skill_trishot, level 1 is the archer's group 2 AutoLearn row, with 1 Gem,
		// Cooltime 8, ManaCost 15 and DamageRate100 180. Unlike assassin index 1, its resist
		// fields are 0 at every level.
		levelData44.SkillIndex		= 1;
		levelData44.SkillName		= "ar_skill_trishot";
		levelData44.SkillGroup		= 2;
		levelData44.SkillLevel		= 1;
		levelData44.PCLevelCap		= 2;
		levelData44.Gold			= 0;
		levelData44.Gem				= 1;
		levelData44.BP				= 0;
		levelData44.HitResistPriorityIncVal		= 0;
		levelData44.PushResistPriorityIncVal	= 0;
		levelData44.Cooltime					= 8;
		levelData44.ManaCost		= 15;
		// DamageRate100 rises 180, 200, 220, 250 while Cooltime falls by 1 per level, from 8 to 5.
		levelData44.DamageRate100	= 180;
		levelData44.SpeedRate		= 1.00f;
		levelData44.MaxCombo		= 0;
		levelData44.AutoLearn		= true;
		levelData44.Description		= "ar_skill_trishot_lv1";
		userCharacter1.levelDataList.Add(levelData44);

		// Trishot level 2: PCLevelCap 11, 600 Gold, 4 Gem, ManaCost 19.
		var levelData45 = new SkillLevelData();
		levelData45.SkillIndex		= 1;
		levelData45.SkillName		= "ar_skill_trishot";
		levelData45.SkillGroup		= 2;
		levelData45.SkillLevel		= 2;
		levelData45.PCLevelCap		= 11;
		levelData45.Gold			= 600;
		levelData45.Gem				= 4;
		levelData45.BP				= 0;
		levelData45.HitResistPriorityIncVal		= 0;
		levelData45.PushResistPriorityIncVal	= 0;
		levelData45.Cooltime					= 7;
		levelData45.ManaCost		= 19;
		levelData45.DamageRate100	= 200;
		levelData45.SpeedRate		= 1.00f;
		levelData45.MaxCombo		= 0;
		levelData45.AutoLearn		= false;
		levelData45.Description		= "ar_skill_trishot_lv2";
		userCharacter1.levelDataList.Add(levelData45);

		// Trishot level 3: PCLevelCap 19, 1200 Gold, 12 Gem. ManaCost 23 keeps the +4 step from
		// level 1 to 2.
		var levelData46 = new SkillLevelData();
		levelData46.SkillIndex		= 1;
		levelData46.SkillName		= "ar_skill_trishot";
		levelData46.SkillGroup		= 2;
		levelData46.SkillLevel		= 3;
		levelData46.PCLevelCap		= 19;
		levelData46.Gold			= 1200;
		levelData46.Gem				= 12;
		levelData46.BP				= 0;
		levelData46.HitResistPriorityIncVal		= 0;
		levelData46.PushResistPriorityIncVal	= 0;
		levelData46.Cooltime					= 6;
		levelData46.ManaCost		= 23;
		levelData46.DamageRate100	= 220;
		levelData46.SpeedRate		= 1.00f;
		levelData46.MaxCombo		= 0;
		levelData46.AutoLearn		= false;
		levelData46.Description		= "ar_skill_trishot_lv3";
		userCharacter1.levelDataList.Add(levelData46);

		// Trishot level 4: PCLevelCap 30, 2000 Gold, 25 Gem. ManaCost jumps by 7 to 30 and
		// DamageRate100 by 30 to 250.
		var levelData47 = new SkillLevelData();
		levelData47.SkillIndex		= 1;
		levelData47.SkillName		= "ar_skill_trishot";
		levelData47.SkillGroup		= 2;
		levelData47.SkillLevel		= 4;
		levelData47.PCLevelCap		= 30;
		levelData47.Gold			= 2000;
		levelData47.Gem				= 25;
		levelData47.BP				= 0;
		levelData47.HitResistPriorityIncVal		= 0;
		levelData47.PushResistPriorityIncVal	= 0;
		levelData47.Cooltime					= 5;
		levelData47.ManaCost		= 30;
		levelData47.DamageRate100	= 250;
		levelData47.SpeedRate		= 1.00f;
		levelData47.MaxCombo		= 0;
		levelData47.AutoLearn		= false;
		levelData47.Description		= "ar_skill_trishot_lv4";
		userCharacter1.levelDataList.Add(levelData47);

		//Add Skill Lv.3
		var levelData48 = new SkillLevelData();
		// Index 2, ar_skill_evade, level 1 is group 3's AutoLearn row for the archer and is met
		// before index 4 in the same group. It has 3 Gem, Cooltime 5 and ManaCost 8.
		levelData48.SkillIndex		= 2;
		levelData48.SkillName		= "ar_skill_evade";
		levelData48.SkillGroup		= 3;
		levelData48.SkillLevel		= 1;
		levelData48.PCLevelCap		= 4;
		levelData48.Gold			= 0;
		levelData48.Gem				= 3;
		levelData48.BP				= 0;
		levelData48.HitResistPriorityIncVal		= 0;
		levelData48.PushResistPriorityIncVal	= 0;
		levelData48.Cooltime					= 5;
		levelData48.ManaCost		= 8;
		// DamageRate100 stays 120 for levels 1 to 3 and only becomes 150 at level 4.
		levelData48.DamageRate100	= 120;
		levelData48.SpeedRate		= 1.00f;
		levelData48.MaxCombo		= 0;
		levelData48.AutoLearn		= true;
		levelData48.Description		= "ar_skill_evade_lv1";
		userCharacter1.levelDataList.Add(levelData48);

		// Evade level 2: PCLevelCap 9, 400 Gold and 2 Gem, one Gem fewer than level 1. Cooltime 4,
		// ManaCost 12.
		var levelData49 = new SkillLevelData();
		levelData49.SkillIndex		= 2;
		levelData49.SkillName		= "ar_skill_evade";
		levelData49.SkillGroup		= 3;
		levelData49.SkillLevel		= 2;
		levelData49.PCLevelCap		= 9;
		levelData49.Gold			= 400;
		levelData49.Gem				= 2;
		levelData49.BP				= 0;
		levelData49.HitResistPriorityIncVal		= 0;
		levelData49.PushResistPriorityIncVal	= 0;
		levelData49.Cooltime					= 4;
		levelData49.ManaCost		= 12;
		levelData49.DamageRate100	= 120;
		levelData49.SpeedRate		= 1.00f;
		levelData49.MaxCombo		= 0;
		levelData49.AutoLearn		= false;
		levelData49.Description		= "ar_skill_evade_lv2";
		userCharacter1.levelDataList.Add(levelData49);

		// Evade level 3: PCLevelCap 17, 900 Gold, 10 Gem, with Cooltime 3 and ManaCost 15.
		var levelData50 = new SkillLevelData();
		levelData50.SkillIndex		= 2;
		levelData50.SkillName		= "ar_skill_evade";
		levelData50.SkillGroup		= 3;
		levelData50.SkillLevel		= 3;
		levelData50.PCLevelCap		= 17;
		levelData50.Gold			= 900;
		levelData50.Gem				= 10;
		levelData50.BP				= 0;
		levelData50.HitResistPriorityIncVal		= 0;
		levelData50.PushResistPriorityIncVal	= 0;
		levelData50.Cooltime					= 3;
		levelData50.ManaCost		= 15;
		levelData50.DamageRate100	= 120;
		levelData50.SpeedRate		= 1.00f;
		levelData50.MaxCombo		= 0;
		levelData50.AutoLearn		= false;
		levelData50.Description		= "ar_skill_evade_lv3";
		userCharacter1.levelDataList.Add(levelData50);

		// Evade level 4: PCLevelCap 28, 2000 Gold, 25 Gem. Cooltime stays 3, ManaCost becomes 20,
		// and PushResistPriorityIncVal is 1 on this level only.
		var levelData51 = new SkillLevelData();
		levelData51.SkillIndex		= 2;
		levelData51.SkillName		= "ar_skill_evade";
		levelData51.SkillGroup		= 3;
		levelData51.SkillLevel		= 4;
		levelData51.PCLevelCap		= 28;
		levelData51.Gold			= 2000;
		levelData51.Gem				= 25;
		levelData51.BP				= 0;
		levelData51.HitResistPriorityIncVal		= 0;
		levelData51.PushResistPriorityIncVal	= 1;
		levelData51.Cooltime					= 3;
		levelData51.ManaCost		= 20;
		levelData51.DamageRate100	= 150;
		levelData51.SpeedRate		= 1.00f;
		levelData51.MaxCombo		= 0;
		levelData51.AutoLearn		= false;
		levelData51.Description		= "ar_skill_evade_lv4";
		userCharacter1.levelDataList.Add(levelData51);

		//Add Skill Lv.4
		var levelData52 = new SkillLevelData();
		// Index 3, ar_skill_burstshot, level 1 is group 4's AutoLearn row, with 10 Gem like
		// assassin index 3, Cooltime 25 and ManaCost 57.
		levelData52.SkillIndex		= 3;
		levelData52.SkillName		= "ar_skill_burstshot";
		levelData52.SkillGroup		= 4;
		levelData52.SkillLevel		= 1;
		levelData52.PCLevelCap		= 6;
		levelData52.Gold			= 0;
		levelData52.Gem				= 10;
		levelData52.BP				= 0;
		levelData52.HitResistPriorityIncVal		= 0;
		levelData52.PushResistPriorityIncVal	= 0;
		levelData52.Cooltime					= 25;
		levelData52.ManaCost		= 57;
		// DamageRate100 runs 1000, 1100, 1500, 1600; the biggest step, +400, falls at level 3.
		levelData52.DamageRate100	= 1000;
		levelData52.SpeedRate		= 1.00f;
		levelData52.MaxCombo		= 0;
		levelData52.AutoLearn		= true;
		levelData52.Description		= "ar_skill_burstshot_lv1";
		userCharacter1.levelDataList.Add(levelData52);

		// Burstshot level 2: PCLevelCap 13, 800 Gold, 15 Gem. Cooltime 22, ManaCost 60.
		var levelData53 = new SkillLevelData();
		levelData53.SkillIndex		= 3;
		levelData53.SkillName		= "ar_skill_burstshot";
		levelData53.SkillGroup		= 4;
		levelData53.SkillLevel		= 2;
		levelData53.PCLevelCap		= 13;
		levelData53.Gold			= 800;
		levelData53.Gem				= 15;
		levelData53.BP				= 0;
		levelData53.HitResistPriorityIncVal		= 0;
		levelData53.PushResistPriorityIncVal	= 0;
		levelData53.Cooltime					= 22;
		levelData53.ManaCost		= 60;
		levelData53.DamageRate100	= 1100;
		levelData53.SpeedRate		= 1.00f;
		levelData53.MaxCombo		= 0;
		levelData53.AutoLearn		= false;
		levelData53.Description		= "ar_skill_burstshot_lv2";
		userCharacter1.levelDataList.Add(levelData53);

		// Burstshot level 3: PCLevelCap 24, 1600 Gold, 20 Gem. Cooltime holds at 22, ManaCost 66.
		var levelData54 = new SkillLevelData();
		levelData54.SkillIndex		= 3;
		levelData54.SkillName		= "ar_skill_burstshot";
		levelData54.SkillGroup		= 4;
		levelData54.SkillLevel		= 3;
		levelData54.PCLevelCap		= 24;
		levelData54.Gold			= 1600;
		levelData54.Gem				= 20;
		levelData54.BP				= 0;
		levelData54.HitResistPriorityIncVal		= 0;
		levelData54.PushResistPriorityIncVal	= 0;
		levelData54.Cooltime					= 22;
		levelData54.ManaCost		= 66;
		levelData54.DamageRate100	= 1500;
		levelData54.SpeedRate		= 1.00f;
		levelData54.MaxCombo		= 0;
		levelData54.AutoLearn		= false;
		levelData54.Description		= "ar_skill_burstshot_lv3";
		userCharacter1.levelDataList.Add(levelData54);

		// Burstshot level 4: PCLevelCap 33, one below assassin index 3's 34, with 2300 Gold, 25
		// Gem, Cooltime 19 and ManaCost 69.
		var levelData55 = new SkillLevelData();
		levelData55.SkillIndex		= 3;
		levelData55.SkillName		= "ar_skill_burstshot";
		levelData55.SkillGroup		= 4;
		levelData55.SkillLevel		= 4;
		levelData55.PCLevelCap		= 33;
		levelData55.Gold			= 2300;
		levelData55.Gem				= 25;
		levelData55.BP				= 0;
		levelData55.HitResistPriorityIncVal		= 0;
		levelData55.PushResistPriorityIncVal	= 0;
		levelData55.Cooltime					= 19;
		levelData55.ManaCost		= 69;
		levelData55.DamageRate100	= 1600;
		levelData55.SpeedRate		= 1.00f;
		levelData55.MaxCombo		= 0;
		levelData55.AutoLearn		= false;
		levelData55.Description		= "ar_skill_burstshot_lv4";
		userCharacter1.levelDataList.Add(levelData55);

		//Add Skill Lv.5
		var levelData56 = new SkillLevelData();
		// Index 4, ar_skill_slowtrap, level 1 shares group 3 with index 2 and has no AutoLearn, so
		// it is never a default. Level 1 is at PCLevelCap 10 with 800 Gold and 5 Gem.
		levelData56.SkillIndex		= 4;
		levelData56.SkillName		= "ar_skill_slowtrap";
		levelData56.SkillGroup		= 3;
		levelData56.SkillLevel		= 1;
		levelData56.PCLevelCap		= 10;
		levelData56.Gold			= 800;
		levelData56.Gem				= 5;
		levelData56.BP				= 0;
		levelData56.HitResistPriorityIncVal		= 0;
		levelData56.PushResistPriorityIncVal	= 0;
		levelData56.Cooltime					= 20;
		levelData56.ManaCost		= 32;
		levelData56.DamageRate100	= 100;
		levelData56.SpeedRate		= 1.00f;
		// These are the only rows in the table with non-zero MaxCombo: 100, 120, 140, 140. That
		// equals DamageRate100 at levels 1 to 3 and sits 20 below it at level 4, where
		// DamageRate100 is 160.
		levelData56.MaxCombo		= 100;
		levelData56.AutoLearn		= false;
		levelData56.Description		= "ar_skill_slowtrap_lv1";
		userCharacter1.levelDataList.Add(levelData56);

		// Slowtrap level 2: PCLevelCap 18, 1300 Gold, 6 Gem. Cooltime unchanged at 20, ManaCost
		// 36.
		var levelData57 = new SkillLevelData();
		levelData57.SkillIndex		= 4;
		levelData57.SkillName		= "ar_skill_slowtrap";
		levelData57.SkillGroup		= 3;
		levelData57.SkillLevel		= 2;
		levelData57.PCLevelCap		= 18;
		levelData57.Gold			= 1300;
		levelData57.Gem				= 6;
		levelData57.BP				= 0;
		levelData57.HitResistPriorityIncVal		= 0;
		levelData57.PushResistPriorityIncVal	= 0;
		levelData57.Cooltime					= 20;
		levelData57.ManaCost		= 36;
		levelData57.DamageRate100	= 120;
		levelData57.SpeedRate		= 1.00f;
		levelData57.MaxCombo		= 120;
		levelData57.AutoLearn		= false;
		levelData57.Description		= "ar_skill_slowtrap_lv2";
		userCharacter1.levelDataList.Add(levelData57);

		// Slowtrap level 3: PCLevelCap 26, 2000 Gold, 14 Gem. Cooltime still 20, ManaCost 40.
		var levelData58 = new SkillLevelData();
		levelData58.SkillIndex		= 4;
		levelData58.SkillName		= "ar_skill_slowtrap";
		levelData58.SkillGroup		= 3;
		levelData58.SkillLevel		= 3;
		levelData58.PCLevelCap		= 26;
		levelData58.Gold			= 2000;
		levelData58.Gem				= 14;
		levelData58.BP				= 0;
		levelData58.HitResistPriorityIncVal		= 0;
		levelData58.PushResistPriorityIncVal	= 0;
		levelData58.Cooltime					= 20;
		levelData58.ManaCost		= 40;
		levelData58.DamageRate100	= 140;
		levelData58.SpeedRate		= 1.00f;
		levelData58.MaxCombo		= 140;
		levelData58.AutoLearn		= false;
		levelData58.Description		= "ar_skill_slowtrap_lv3";
		userCharacter1.levelDataList.Add(levelData58);

		// Slowtrap level 4: PCLevelCap 34, 2300 Gold, 25 Gem. Cooltime changes for the first time,
		// 20 to 15, and ManaCost reaches 45.
		var levelData59 = new SkillLevelData();
		levelData59.SkillIndex		= 4;
		levelData59.SkillName		= "ar_skill_slowtrap";
		levelData59.SkillGroup		= 3;
		levelData59.SkillLevel		= 4;
		levelData59.PCLevelCap		= 34;
		levelData59.Gold			= 2300;
		levelData59.Gem				= 25;
		levelData59.BP				= 0;
		levelData59.HitResistPriorityIncVal		= 0;
		levelData59.PushResistPriorityIncVal	= 0;
		levelData59.Cooltime					= 15;
		levelData59.ManaCost		= 45;
		levelData59.DamageRate100	= 160;
		levelData59.SpeedRate		= 1.00f;
		levelData59.MaxCombo		= 140;
		levelData59.AutoLearn		= false;
		levelData59.Description		= "ar_skill_slowtrap_lv4";
		userCharacter1.levelDataList.Add(levelData59);

		//Add Skill Lv.6
		var levelData60 = new SkillLevelData();
		// Index 5, ar_skill_arrowhell, level 1 is the second group 4 skill, at PCLevelCap 20 with
		// 2000 Gold and 15 Gem, Cooltime 27 and ManaCost 60.
		levelData60.SkillIndex		= 5;
		levelData60.SkillName		= "ar_skill_arrowhell";
		levelData60.SkillGroup		= 4;
		levelData60.SkillLevel		= 1;
		levelData60.PCLevelCap		= 20;
		levelData60.Gold			= 2000;
		levelData60.Gem				= 15;
		levelData60.BP				= 0;
		levelData60.HitResistPriorityIncVal		= 0;
		levelData60.PushResistPriorityIncVal	= 0;
		levelData60.Cooltime					= 27;
		levelData60.ManaCost		= 60;
		// DamageRate100 runs 1200, 1300, 1700, 1800, again with the largest step at level 3, as
		// for index 3.
		levelData60.DamageRate100	= 1200;
		levelData60.SpeedRate		= 1.00f;
		levelData60.MaxCombo		= 0;
		levelData60.AutoLearn		= false;
		levelData60.Description		= "ar_skill_arrowhell_lv1";
		userCharacter1.levelDataList.Add(levelData60);

		// Arrowhell level 2: PCLevelCap 26, 2800 Gold, 20 Gem. Cooltime 24, and ManaCost 63, three
		// more than level 1.
		var levelData61 = new SkillLevelData();
		levelData61.SkillIndex		= 5;
		levelData61.SkillName		= "ar_skill_arrowhell";
		levelData61.SkillGroup		= 4;
		levelData61.SkillLevel		= 2;
		levelData61.PCLevelCap		= 26;
		levelData61.Gold			= 2800;
		levelData61.Gem				= 20;
		levelData61.BP				= 0;
		levelData61.HitResistPriorityIncVal		= 0;
		levelData61.PushResistPriorityIncVal	= 0;
		levelData61.Cooltime					= 24;
		levelData61.ManaCost		= 63;
		levelData61.DamageRate100	= 1300;
		levelData61.SpeedRate		= 1.00f;
		levelData61.MaxCombo		= 0;
		levelData61.AutoLearn		= false;
		levelData61.Description		= "ar_skill_arrowhell_lv2";
		userCharacter1.levelDataList.Add(levelData61);

		// Arrowhell level 3: PCLevelCap 32, 3600 Gold, 25 Gem. ManaCost 69 while Cooltime holds at
		// 24.
		var levelData62 = new SkillLevelData();
		levelData62.SkillIndex		= 5;
		levelData62.SkillName		= "ar_skill_arrowhell";
		levelData62.SkillGroup		= 4;
		levelData62.SkillLevel		= 3;
		levelData62.PCLevelCap		= 32;
		levelData62.Gold			= 3600;
		levelData62.Gem				= 25;
		levelData62.BP				= 0;
		levelData62.HitResistPriorityIncVal		= 0;
		levelData62.PushResistPriorityIncVal	= 0;
		levelData62.Cooltime					= 24;
		levelData62.ManaCost		= 69;
		levelData62.DamageRate100	= 1700;
		levelData62.SpeedRate		= 1.00f;
		levelData62.MaxCombo		= 0;
		levelData62.AutoLearn		= false;
		levelData62.Description		= "ar_skill_arrowhell_lv3";
		userCharacter1.levelDataList.Add(levelData62);

		// Arrowhell level 4: PCLevelCap 40, 4400 Gold, 30 Gem, Cooltime 21 and ManaCost 72. The
		// Gold steps 2000, 2800, 3600, 4400 match assassin index 5.
		var levelData63 = new SkillLevelData();
		levelData63.SkillIndex		= 5;
		levelData63.SkillName		= "ar_skill_arrowhell";
		levelData63.SkillGroup		= 4;
		levelData63.SkillLevel		= 4;
		levelData63.PCLevelCap		= 40;
		levelData63.Gold			= 4400;
		levelData63.Gem				= 30;
		levelData63.BP				= 0;
		levelData63.HitResistPriorityIncVal		= 0;
		levelData63.PushResistPriorityIncVal	= 0;
		levelData63.Cooltime					= 21;
		levelData63.ManaCost		= 72;
		levelData63.DamageRate100	= 1800;
		levelData63.SpeedRate		= 1.00f;
		levelData63.MaxCombo		= 0;
		levelData63.AutoLearn		= false;
		levelData63.Description		= "ar_skill_arrowhell_lv4";
		userCharacter1.levelDataList.Add(levelData63);

		//Add Skill Lv.7
		var levelData64 = new SkillLevelData();
		// Index 6, ar_skill_arrowbomb, level 1 shares group 2 with index 1 and opens the archer's
		// BP-priced skills: 0 Gold, 2 Gem and 15 BP at PCLevelCap 10, two below the 12 of assassin
		// index 6.
		levelData64.SkillIndex		= 6;
		levelData64.SkillName		= "ar_skill_arrowbomb";
		levelData64.SkillGroup		= 2;
		levelData64.SkillLevel		= 1;
		levelData64.PCLevelCap		= 10;
		levelData64.Gold			= 0;
		levelData64.Gem				= 2;
		levelData64.BP				= 15;
		levelData64.HitResistPriorityIncVal		= 0;
		levelData64.PushResistPriorityIncVal	= 0;
		levelData64.Cooltime					= 12;
		levelData64.ManaCost		= 25;
		// DamageRate100 climbs 50 per level, from 250 to 400, and ManaCost 6 per level, from 25 to
		// 43.
		levelData64.DamageRate100	= 250;
		levelData64.SpeedRate		= 1.00f;
		levelData64.MaxCombo		= 0;
		levelData64.AutoLearn		= false;
		levelData64.Description		= "ar_skill_arrowbomb_lv1";
		userCharacter1.levelDataList.Add(levelData64);

		// Arrowbomb level 2: PCLevelCap 18, 6 Gem, 35 BP. PushResistPriorityIncVal becomes 1 and
		// stays 1 through level 4.
		var levelData65 = new SkillLevelData();
		levelData65.SkillIndex		= 6;
		levelData65.SkillName		= "ar_skill_arrowbomb";
		levelData65.SkillGroup		= 2;
		levelData65.SkillLevel		= 2;
		levelData65.PCLevelCap		= 18;
		levelData65.Gold			= 0;
		levelData65.Gem				= 6;
		levelData65.BP				= 35;
		levelData65.HitResistPriorityIncVal		= 0;
		levelData65.PushResistPriorityIncVal	= 1;
		levelData65.Cooltime					= 12;
		levelData65.ManaCost		= 31;
		levelData65.DamageRate100	= 300;
		levelData65.SpeedRate		= 1.00f;
		levelData65.MaxCombo		= 0;
		levelData65.AutoLearn		= false;
		levelData65.Description		= "ar_skill_arrowbomb_lv2";
		userCharacter1.levelDataList.Add(levelData65);

		// Arrowbomb level 3: PCLevelCap 28, 7 Gem, 55 BP. Cooltime goes from 12 to 10.
		var levelData66 = new SkillLevelData();
		levelData66.SkillIndex		= 6;
		levelData66.SkillName		= "ar_skill_arrowbomb";
		levelData66.SkillGroup		= 2;
		levelData66.SkillLevel		= 3;
		levelData66.PCLevelCap		= 28;
		levelData66.Gold			= 0;
		levelData66.Gem				= 7;
		levelData66.BP				= 55;
		levelData66.HitResistPriorityIncVal		= 0;
		levelData66.PushResistPriorityIncVal	= 1;
		levelData66.Cooltime					= 10;
		levelData66.ManaCost		= 37;
		levelData66.DamageRate100	= 350;
		levelData66.SpeedRate		= 1.00f;
		levelData66.MaxCombo		= 0;
		levelData66.AutoLearn		= false;
		levelData66.Description		= "ar_skill_arrowbomb_lv3";
		userCharacter1.levelDataList.Add(levelData66);

		// Arrowbomb level 4: PCLevelCap 37, 10 Gem, 80 BP, with Cooltime staying at 10.
		var levelData67 = new SkillLevelData();
		levelData67.SkillIndex		= 6;
		levelData67.SkillName		= "ar_skill_arrowbomb";
		levelData67.SkillGroup		= 2;
		levelData67.SkillLevel		= 4;
		levelData67.PCLevelCap		= 37;
		levelData67.Gold			= 0;
		levelData67.Gem				= 10;
		levelData67.BP				= 80;
		levelData67.HitResistPriorityIncVal		= 0;
		levelData67.PushResistPriorityIncVal	= 1;
		levelData67.Cooltime					= 10;
		levelData67.ManaCost		= 43;
		levelData67.DamageRate100	= 400;
		levelData67.SpeedRate		= 1.00f;
		levelData67.MaxCombo		= 0;
		levelData67.AutoLearn		= false;
		levelData67.Description		= "ar_skill_arrowbomb_lv4";
		userCharacter1.levelDataList.Add(levelData67);

		//Add Skill Lv.8
		var levelData68 = new SkillLevelData();
		// Index 7, ar_skill_speedboost, level 1 is in group 5 with no AutoLearn, so
		// GetDefaultSkillIndex(e_Archer, 5) returns -1. Level 1 is at PCLevelCap 23 with 3 Gem and
		// 20 BP.
		levelData68.SkillIndex		= 7;
		levelData68.SkillName		= "ar_skill_speedboost";
		levelData68.SkillGroup		= 5;
		levelData68.SkillLevel		= 1;
		levelData68.PCLevelCap		= 23;
		levelData68.Gold			= 0;
		levelData68.Gem				= 3;
		levelData68.BP				= 20;
		levelData68.HitResistPriorityIncVal		= 0;
		levelData68.PushResistPriorityIncVal	= 0;
		levelData68.Cooltime					= 27;
		levelData68.ManaCost		= 40;
		// DamageRate100 runs 1000, 1200, 1200, 1400, with levels 2 and 3 equal.
		levelData68.DamageRate100	= 1000;
		levelData68.SpeedRate		= 1.00f;
		levelData68.MaxCombo		= 0;
		levelData68.AutoLearn		= false;
		levelData68.Description		= "ar_skill_speedboost_lv1";
		userCharacter1.levelDataList.Add(levelData68);

		// Speedboost level 2: PCLevelCap 28, 7 Gem, 40 BP. Cooltime stays 27, ManaCost 45.
		var levelData69 = new SkillLevelData();
		levelData69.SkillIndex		= 7;
		levelData69.SkillName		= "ar_skill_speedboost";
		levelData69.SkillGroup		= 5;
		levelData69.SkillLevel		= 2;
		levelData69.PCLevelCap		= 28;
		levelData69.Gold			= 0;
		levelData69.Gem				= 7;
		levelData69.BP				= 40;
		levelData69.HitResistPriorityIncVal		= 0;
		levelData69.PushResistPriorityIncVal	= 0;
		levelData69.Cooltime					= 27;
		levelData69.ManaCost		= 45;
		levelData69.DamageRate100	= 1200;
		levelData69.SpeedRate		= 1.00f;
		levelData69.MaxCombo		= 0;
		levelData69.AutoLearn		= false;
		levelData69.Description		= "ar_skill_speedboost_lv2";
		userCharacter1.levelDataList.Add(levelData69);

		// Speedboost level 3: PCLevelCap 33, 11 Gem, 55 BP. Cooltime 24, ManaCost 49,
		// DamageRate100 unchanged.
		var levelData70 = new SkillLevelData();
		levelData70.SkillIndex		= 7;
		levelData70.SkillName		= "ar_skill_speedboost";
		levelData70.SkillGroup		= 5;
		levelData70.SkillLevel		= 3;
		levelData70.PCLevelCap		= 33;
		levelData70.Gold			= 0;
		levelData70.Gem				= 11;
		levelData70.BP				= 55;
		levelData70.HitResistPriorityIncVal		= 0;
		levelData70.PushResistPriorityIncVal	= 0;
		levelData70.Cooltime					= 24;
		levelData70.ManaCost		= 49;
		levelData70.DamageRate100	= 1200;
		levelData70.SpeedRate		= 1.00f;
		levelData70.MaxCombo		= 0;
		levelData70.AutoLearn		= false;
		levelData70.Description		= "ar_skill_speedboost_lv3";
		userCharacter1.levelDataList.Add(levelData70);

		// Speedboost level 4: PCLevelCap 38, 16 Gem, 80 BP. ManaCost falls from 49 to 43 while
		// DamageRate100 reaches 1400.
		var levelData71 = new SkillLevelData();
		levelData71.SkillIndex		= 7;
		levelData71.SkillName		= "ar_skill_speedboost";
		levelData71.SkillGroup		= 5;
		levelData71.SkillLevel		= 4;
		levelData71.PCLevelCap		= 38;
		levelData71.Gold			= 0;
		levelData71.Gem				= 16;
		levelData71.BP				= 80;
		levelData71.HitResistPriorityIncVal		= 0;
		levelData71.PushResistPriorityIncVal	= 0;
		levelData71.Cooltime					= 24;
		levelData71.ManaCost		= 43;
		levelData71.DamageRate100	= 1400;
		levelData71.SpeedRate		= 1.00f;
		levelData71.MaxCombo		= 0;
		levelData71.AutoLearn		= false;
		levelData71.Description		= "ar_skill_speedboost_lv4";
		userCharacter1.levelDataList.Add(levelData71);

		//Add Skill Lv.9
		var levelData72 = new SkillLevelData();
		// Index 8, ar_skill_rapidshot, level 1 is the other group 5 skill and the last archer
		// skill, at PCLevelCap 29 with 4 Gem and 25 BP.
		levelData72.SkillIndex		= 8;
		levelData72.SkillName		= "ar_skill_rapidshot";
		levelData72.SkillGroup		= 5;
		levelData72.SkillLevel		= 1;
		levelData72.PCLevelCap		= 29;
		levelData72.Gold			= 0;
		levelData72.Gem				= 4;
		levelData72.BP				= 25;
		levelData72.HitResistPriorityIncVal		= 0;
		levelData72.PushResistPriorityIncVal	= 0;
		levelData72.Cooltime					= 25;
		levelData72.ManaCost		= 45;
		// DamageRate100 starts at 350 and rises 50 per level to 500.
		levelData72.DamageRate100	= 350;
		levelData72.SpeedRate		= 1.00f;
		levelData72.MaxCombo		= 0;
		levelData72.AutoLearn		= false;
		levelData72.Description		= "ar_skill_rapidshot_lv1";
		userCharacter1.levelDataList.Add(levelData72);

		// Rapidshot level 2: PCLevelCap 33, 9 Gem, 45 BP. Cooltime 22, ManaCost 50.
		var levelData73 = new SkillLevelData();
		levelData73.SkillIndex		= 8;
		levelData73.SkillName		= "ar_skill_rapidshot";
		levelData73.SkillGroup		= 5;
		levelData73.SkillLevel		= 2;
		levelData73.PCLevelCap		= 33;
		levelData73.Gold			= 0;
		levelData73.Gem				= 9;
		levelData73.BP				= 45;
		levelData73.HitResistPriorityIncVal		= 0;
		levelData73.PushResistPriorityIncVal	= 0;
		levelData73.Cooltime					= 22;
		levelData73.ManaCost		= 50;
		levelData73.DamageRate100	= 400;
		levelData73.SpeedRate		= 1.00f;
		levelData73.MaxCombo		= 0;
		levelData73.AutoLearn		= false;
		levelData73.Description		= "ar_skill_rapidshot_lv2";
		userCharacter1.levelDataList.Add(levelData73);

		// Rapidshot level 3: PCLevelCap 37, 13 Gem, 65 BP. ManaCost 55, Cooltime still 22.
		var levelData74 = new SkillLevelData();
		levelData74.SkillIndex		= 8;
		levelData74.SkillName		= "ar_skill_rapidshot";
		levelData74.SkillGroup		= 5;
		levelData74.SkillLevel		= 3;
		levelData74.PCLevelCap		= 37;
		levelData74.Gold			= 0;
		levelData74.Gem				= 13;
		levelData74.BP				= 65;
		levelData74.HitResistPriorityIncVal		= 0;
		levelData74.PushResistPriorityIncVal	= 0;
		levelData74.Cooltime					= 22;
		levelData74.ManaCost		= 55;
		levelData74.DamageRate100	= 450;
		levelData74.SpeedRate		= 1.00f;
		levelData74.MaxCombo		= 0;
		levelData74.AutoLearn		= false;
		levelData74.Description		= "ar_skill_rapidshot_lv3";
		userCharacter1.levelDataList.Add(levelData74);

		// Rapidshot level 4: PCLevelCap 40, 19 Gem, 95 BP. Cooltime 20, and ManaCost from 55 down
		// to 47.
		var levelData75 = new SkillLevelData();
		levelData75.SkillIndex		= 8;
		levelData75.SkillName		= "ar_skill_rapidshot";
		levelData75.SkillGroup		= 5;
		levelData75.SkillLevel		= 4;
		levelData75.PCLevelCap		= 40;
		levelData75.Gold			= 0;
		levelData75.Gem				= 19;
		levelData75.BP				= 95;
		levelData75.HitResistPriorityIncVal		= 0;
		levelData75.PushResistPriorityIncVal	= 0;
		levelData75.Cooltime					= 20;
		levelData75.ManaCost		= 47;
		levelData75.DamageRate100	= 500;
		levelData75.SpeedRate		= 1.00f;
		levelData75.MaxCombo		= 0;
		levelData75.AutoLearn		= false;
		levelData75.Description		= "ar_skill_rapidshot_lv4";
		userCharacter1.levelDataList.Add(levelData75);

		// The archer list becomes the second entry in _skills, so any e_Archer lookup first steps
		// over the assassin list.
		_skills.Add(userCharacter1);

		//[]Add the skill to the archer class. End

		//[]Add the skill to the berserker class. Start
		//Add Skill Lv.1
		var userCharacter2 = new SkillList();
		// The berserker list is the third and last entry in _skills, with the same indices 0 to 8
		// and the same group per index, but its own values.
		userCharacter2.objectType = TorchRaceContext.eRaceID.e_Berserker;

		var levelData76 = new SkillLevelData();
		// Berserker index 0, bs_skill_normal, level 1 has the same zero prices, PCLevelCap 1 and
		// AutoLearn as the other classes, so group 1 resolves to 0 here too.
		levelData76.SkillIndex			= 0;
		levelData76.SkillName			= "bs_skill_normal";
		levelData76.SkillGroup			= 1;
		levelData76.SkillLevel			= 1;
		levelData76.PCLevelCap			= 1;
		levelData76.Gold				= 0;
		levelData76.Gem					= 0;
		levelData76.BP					= 0;
		levelData76.HitResistPriorityIncVal			= 0;
		levelData76.PushResistPriorityIncVal		= 0;
		levelData76.Cooltime						= 0;
		levelData76.ManaCost			= 0;
		levelData76.DamageRate100		= 100;
		levelData76.SpeedRate			= 1.00f;
		levelData76.MaxCombo			= 0;
		levelData76.AutoLearn			= true;
		levelData76.Description			= "bs_skill_normal_lv1";
		userCharacter2.levelDataList.Add(levelData76);

		// Index 0 level 2 differs from the other two classes: 250 Gold instead of 200 and
		// DamageRate100 110 instead of 100, while SpeedRate stays 1.00f at every level.
		var levelData77 = new SkillLevelData();
		levelData77.SkillIndex			= 0;
		levelData77.SkillName			= "bs_skill_normal";
		levelData77.SkillGroup			= 1;
		levelData77.SkillLevel			= 2;
		levelData77.PCLevelCap			= 7;
		levelData77.Gold				= 250;
		levelData77.Gem					= 1;
		levelData77.BP					= 0;
		levelData77.HitResistPriorityIncVal			= 0;
		levelData77.PushResistPriorityIncVal		= 0;
		levelData77.Cooltime						= 0;
		levelData77.ManaCost			= 0;
		levelData77.DamageRate100		= 110;
		levelData77.SpeedRate			= 1.00f;
		levelData77.MaxCombo			= 0;
		levelData77.AutoLearn			= false;
		levelData77.Description			= "bs_skill_normal_lv2";
		userCharacter2.levelDataList.Add(levelData77);

		// Index 0 level 3: PCLevelCap 15, 800 Gold against 700 in the other classes, 5 Gem,
		// DamageRate100 120.
		var levelData78 = new SkillLevelData();
		levelData78.SkillIndex			= 0;
		levelData78.SkillName			= "bs_skill_normal";
		levelData78.SkillGroup			= 1;
		levelData78.SkillLevel			= 3;
		levelData78.PCLevelCap			= 15;
		levelData78.Gold				= 800;
		levelData78.Gem					= 5;
		levelData78.BP					= 0;
		levelData78.HitResistPriorityIncVal			= 0;
		levelData78.PushResistPriorityIncVal		= 0;
		levelData78.Cooltime						= 0;
		levelData78.ManaCost			= 0;
		levelData78.DamageRate100		= 120;
		levelData78.SpeedRate			= 1.00f;
		levelData78.MaxCombo			= 0;
		levelData78.AutoLearn			= false;
		levelData78.Description			= "bs_skill_normal_lv3";
		userCharacter2.levelDataList.Add(levelData78);

		// Index 0 level 4: PCLevelCap 22, 1600 Gold, 10 Gem, DamageRate100 130, a flat +10 per
		// level from 100.
		var levelData79 = new SkillLevelData();
		levelData79.SkillIndex			= 0;
		levelData79.SkillName			= "bs_skill_normal";
		levelData79.SkillGroup			= 1;
		levelData79.SkillLevel			= 4;
		levelData79.PCLevelCap			= 22;
		levelData79.Gold				= 1600;
		levelData79.Gem					= 10;
		levelData79.BP					= 0;
		levelData79.HitResistPriorityIncVal			= 0;
		levelData79.PushResistPriorityIncVal		= 0;
		levelData79.Cooltime						= 0;
		levelData79.ManaCost			= 0;
		levelData79.DamageRate100		= 130;
		levelData79.SpeedRate			= 1.00f;
		levelData79.MaxCombo			= 0;
		levelData79.AutoLearn			= false;
		levelData79.Description			= "bs_skill_normal_lv4";
		userCharacter2.levelDataList.Add(levelData79);

		//Add Skill Lv.2
		var levelData80 = new SkillLevelData();
		// Index 1, bs_skill_stomp, level 1 is the berserker's group 2 AutoLearn row, with 1 Gem,
		// Cooltime 9 and ManaCost 12.
		levelData80.SkillIndex			= 1;
		levelData80.SkillName			= "bs_skill_stomp";
		levelData80.SkillGroup			= 2;
		levelData80.SkillLevel			= 1;
		levelData80.PCLevelCap			= 2;
		levelData80.Gold				= 0;
		levelData80.Gem					= 1;
		levelData80.BP					= 0;
		levelData80.HitResistPriorityIncVal			= 0;
		levelData80.PushResistPriorityIncVal		= 0;
		levelData80.Cooltime						= 9;
		levelData80.ManaCost			= 12;
		// DamageRate100 rises 20 per level, from 150 to 210, and Cooltime falls 1 per level, from
		// 9 to 6.
		levelData80.DamageRate100		= 150;
		levelData80.SpeedRate			= 1.00f;
		levelData80.MaxCombo			= 0;
		levelData80.AutoLearn			= true;
		levelData80.Description			= "bs_skill_stomp_lv1";
		userCharacter2.levelDataList.Add(levelData80);

		// Stomp level 2: PCLevelCap 9, 400 Gold, 2 Gem, ManaCost 17.
		var levelData81 = new SkillLevelData();
		levelData81.SkillIndex			= 1;
		levelData81.SkillName			= "bs_skill_stomp";
		levelData81.SkillGroup			= 2;
		levelData81.SkillLevel			= 2;
		levelData81.PCLevelCap			= 9;
		levelData81.Gold				= 400;
		levelData81.Gem					= 2;
		levelData81.BP					= 0;
		levelData81.HitResistPriorityIncVal			= 0;
		levelData81.PushResistPriorityIncVal		= 0;
		levelData81.Cooltime						= 8;
		levelData81.ManaCost			= 17;
		levelData81.DamageRate100		= 170;
		levelData81.SpeedRate			= 1.00f;
		levelData81.MaxCombo			= 0;
		levelData81.AutoLearn			= false;
		levelData81.Description			= "bs_skill_stomp_lv2";
		userCharacter2.levelDataList.Add(levelData81);

		// Stomp level 3: PCLevelCap 17, 900 Gold, 10 Gem. ManaCost 22, still +5 per level.
		var levelData82 = new SkillLevelData();
		levelData82.SkillIndex			= 1;
		levelData82.SkillName			= "bs_skill_stomp";
		levelData82.SkillGroup			= 2;
		levelData82.SkillLevel			= 3;
		levelData82.PCLevelCap			= 17;
		levelData82.Gold				= 900;
		levelData82.Gem					= 10;
		levelData82.BP					= 0;
		levelData82.HitResistPriorityIncVal			= 0;
		levelData82.PushResistPriorityIncVal		= 0;
		levelData82.Cooltime						= 7;
		levelData82.ManaCost			= 22;
		levelData82.DamageRate100		= 190;
		levelData82.SpeedRate			= 1.00f;
		levelData82.MaxCombo			= 0;
		levelData82.AutoLearn			= false;
		levelData82.Description			= "bs_skill_stomp_lv3";
		userCharacter2.levelDataList.Add(levelData82);

		// Stomp level 4: PCLevelCap 28, 1800 Gold, 20 Gem. ManaCost breaks the +5 run and drops
		// from 22 to 20.
		var levelData83 = new SkillLevelData();
		levelData83.SkillIndex			= 1;
		levelData83.SkillName			= "bs_skill_stomp";
		levelData83.SkillGroup			= 2;
		levelData83.SkillLevel			= 4;
		levelData83.PCLevelCap			= 28;
		levelData83.Gold				= 1800;
		levelData83.Gem					= 20;
		levelData83.BP					= 0;
		levelData83.HitResistPriorityIncVal			= 0;
		levelData83.PushResistPriorityIncVal		= 0;
		levelData83.Cooltime						= 6;
		levelData83.ManaCost			= 20;
		levelData83.DamageRate100		= 210;
		levelData83.SpeedRate			= 1.00f;
		levelData83.MaxCombo			= 0;
		levelData83.AutoLearn			= false;
		levelData83.Description			= "bs_skill_stomp_lv4";
		userCharacter2.levelDataList.Add(levelData83);

		//Add Skill Lv.3
		var levelData84 = new SkillLevelData();
		// Index 2, bs_skill_tornado, level 1 is group 3's AutoLearn row for the berserker, with 3
		// Gem, Cooltime 20 and ManaCost 25.
		levelData84.SkillIndex			= 2;
		levelData84.SkillName			= "bs_skill_tornado";
		levelData84.SkillGroup			= 3;
		levelData84.SkillLevel			= 1;
		levelData84.PCLevelCap			= 4;
		levelData84.Gold				= 0;
		levelData84.Gem					= 3;
		levelData84.BP					= 0;
		levelData84.HitResistPriorityIncVal			= 0;
		levelData84.PushResistPriorityIncVal		= 0;
		levelData84.Cooltime						= 20;
		levelData84.ManaCost			= 25;
		// DamageRate100 moves in pairs: 170 at levels 1 and 2, then 220 at levels 3 and 4.
		levelData84.DamageRate100		= 170;
		levelData84.SpeedRate			= 1.00f;
		levelData84.MaxCombo			= 0;
		levelData84.AutoLearn			= true;
		levelData84.Description			= "bs_skill_tornado_lv1";
		userCharacter2.levelDataList.Add(levelData84);

		// Tornado level 2: PCLevelCap 11, 600 Gold, 4 Gem. Only Cooltime changes, from 20 to 18.
		var levelData85 = new SkillLevelData();
		levelData85.SkillIndex			= 2;
		levelData85.SkillName			= "bs_skill_tornado";
		levelData85.SkillGroup			= 3;
		levelData85.SkillLevel			= 2;
		levelData85.PCLevelCap			= 11;
		levelData85.Gold				= 600;
		levelData85.Gem					= 4;
		levelData85.BP					= 0;
		levelData85.HitResistPriorityIncVal			= 0;
		levelData85.PushResistPriorityIncVal		= 0;
		levelData85.Cooltime						= 18;
		levelData85.ManaCost			= 25;
		levelData85.DamageRate100		= 170;
		levelData85.SpeedRate			= 1.00f;
		levelData85.MaxCombo			= 0;
		levelData85.AutoLearn			= false;
		levelData85.Description			= "bs_skill_tornado_lv2";
		userCharacter2.levelDataList.Add(levelData85);

		// Tornado level 3: PCLevelCap 19, 1200 Gold, 12 Gem. ManaCost 35 and DamageRate100 220,
		// Cooltime still 18.
		var levelData86 = new SkillLevelData();
		levelData86.SkillIndex			= 2;
		levelData86.SkillName			= "bs_skill_tornado";
		levelData86.SkillGroup			= 3;
		levelData86.SkillLevel			= 3;
		levelData86.PCLevelCap			= 19;
		levelData86.Gold				= 1200;
		levelData86.Gem					= 12;
		levelData86.BP					= 0;
		levelData86.HitResistPriorityIncVal			= 0;
		levelData86.PushResistPriorityIncVal		= 0;
		levelData86.Cooltime						= 18;
		levelData86.ManaCost			= 35;
		levelData86.DamageRate100		= 220;
		levelData86.SpeedRate			= 1.00f;
		levelData86.MaxCombo			= 0;
		levelData86.AutoLearn			= false;
		levelData86.Description			= "bs_skill_tornado_lv3";
		userCharacter2.levelDataList.Add(levelData86);

		// Tornado level 4: PCLevelCap 30, 2000 Gold, 25 Gem, with Cooltime 16 and ManaCost down
		// from 35 to 31.
		var levelData87 = new SkillLevelData();
		levelData87.SkillIndex			= 2;
		levelData87.SkillName			= "bs_skill_tornado";
		levelData87.SkillGroup			= 3;
		levelData87.SkillLevel			= 4;
		levelData87.PCLevelCap			= 30;
		levelData87.Gold				= 2000;
		levelData87.Gem					= 25;
		levelData87.BP					= 0;
		levelData87.HitResistPriorityIncVal			= 0;
		levelData87.PushResistPriorityIncVal		= 0;
		levelData87.Cooltime						= 16;
		levelData87.ManaCost			= 31;
		levelData87.DamageRate100		= 220;
		levelData87.SpeedRate			= 1.00f;
		levelData87.MaxCombo			= 0;
		levelData87.AutoLearn			= false;
		levelData87.Description			= "bs_skill_tornado_lv4";
		userCharacter2.levelDataList.Add(levelData87);

		//Add Skill Lv.4
		var levelData88 = new SkillLevelData();
		// Index 3, bs_skill_airshooter, level 1 is group 4's AutoLearn row, with 10 Gem, Cooltime
		// 30 and ManaCost 37.
		levelData88.SkillIndex			= 3;
		levelData88.SkillName			= "bs_skill_airshooter";
		levelData88.SkillGroup			= 4;
		levelData88.SkillLevel			= 1;
		levelData88.PCLevelCap			= 6;
		levelData88.Gold				= 0;
		levelData88.Gem					= 10;
		levelData88.BP					= 0;
		levelData88.HitResistPriorityIncVal			= 0;
		levelData88.PushResistPriorityIncVal		= 0;
		levelData88.Cooltime						= 30;
		levelData88.ManaCost			= 37;
		// DamageRate100 rises 200 per level, from 1200 to 1800, and Cooltime falls 2 per level,
		// from 30 to 24.
		levelData88.DamageRate100		= 1200;
		levelData88.SpeedRate			= 1.00f;
		levelData88.MaxCombo			= 0;
		levelData88.AutoLearn			= true;
		levelData88.Description			= "bs_skill_airshooter_lv1";
		userCharacter2.levelDataList.Add(levelData88);

		// Airshooter level 2: PCLevelCap 13, 800 Gold, 15 Gem, ManaCost 43.
		var levelData89 = new SkillLevelData();
		levelData89.SkillIndex			= 3;
		levelData89.SkillName			= "bs_skill_airshooter";
		levelData89.SkillGroup			= 4;
		levelData89.SkillLevel			= 2;
		levelData89.PCLevelCap			= 13;
		levelData89.Gold				= 800;
		levelData89.Gem					= 15;
		levelData89.BP					= 0;
		levelData89.HitResistPriorityIncVal			= 0;
		levelData89.PushResistPriorityIncVal		= 0;
		levelData89.Cooltime						= 28;
		levelData89.ManaCost			= 43;
		levelData89.DamageRate100		= 1400;
		levelData89.SpeedRate			= 1.00f;
		levelData89.MaxCombo			= 0;
		levelData89.AutoLearn			= false;
		levelData89.Description			= "bs_skill_airshooter_lv2";
		userCharacter2.levelDataList.Add(levelData89);

		// Airshooter level 3: PCLevelCap 24, 1600 Gold, 20 Gem. ManaCost 49, still +6 per level.
		var levelData90 = new SkillLevelData();
		levelData90.SkillIndex			= 3;
		levelData90.SkillName			= "bs_skill_airshooter";
		levelData90.SkillGroup			= 4;
		levelData90.SkillLevel			= 3;
		levelData90.PCLevelCap			= 24;
		levelData90.Gold				= 1600;
		levelData90.Gem					= 20;
		levelData90.BP					= 0;
		levelData90.HitResistPriorityIncVal			= 0;
		levelData90.PushResistPriorityIncVal		= 0;
		levelData90.Cooltime						= 26;
		levelData90.ManaCost			= 49;
		levelData90.DamageRate100		= 1600;
		levelData90.SpeedRate			= 1.00f;
		levelData90.MaxCombo			= 0;
		levelData90.AutoLearn			= false;
		levelData90.Description			= "bs_skill_airshooter_lv3";
		userCharacter2.levelDataList.Add(levelData90);

		// Airshooter level 4: PCLevelCap 34, 2300 Gold, 25 Gem. ManaCost 56, a +7 step.
		var levelData91 = new SkillLevelData();
		levelData91.SkillIndex			= 3;
		levelData91.SkillName			= "bs_skill_airshooter";
		levelData91.SkillGroup			= 4;
		levelData91.SkillLevel			= 4;
		levelData91.PCLevelCap			= 34;
		levelData91.Gold				= 2300;
		levelData91.Gem					= 25;
		levelData91.BP					= 0;
		levelData91.HitResistPriorityIncVal			= 0;
		levelData91.PushResistPriorityIncVal		= 0;
		levelData91.Cooltime						= 24;
		levelData91.ManaCost			= 56;
		levelData91.DamageRate100		= 1800;
		levelData91.SpeedRate			= 1.00f;
		levelData91.MaxCombo			= 0;
		levelData91.AutoLearn			= false;
		levelData91.Description			= "bs_skill_airshooter_lv4";
		userCharacter2.levelDataList.Add(levelData91);

		//Add Skill Lv.5
		var levelData92 = new SkillLevelData();
		// Index 4, bs_skill_pullupper, level 1 is group 3 without AutoLearn. Its 1000 Gold is
		// above the 800 of the matching assassin and archer rows, plus 5 Gem at PCLevelCap 10.
		levelData92.SkillIndex			= 4;
		levelData92.SkillName			= "bs_skill_pullupper";
		levelData92.SkillGroup			= 3;
		levelData92.SkillLevel			= 1;
		levelData92.PCLevelCap			= 10;
		levelData92.Gold				= 1000;
		levelData92.Gem					= 5;
		levelData92.BP					= 0;
		levelData92.HitResistPriorityIncVal			= 0;
		levelData92.PushResistPriorityIncVal		= 0;
		levelData92.Cooltime						= 20;
		levelData92.ManaCost			= 27;
		// Each level adds 10 to DamageRate100 (150 to 180) and 3 to ManaCost (27 to 36), and takes
		// 1 off Cooltime (20 to 17).
		levelData92.DamageRate100		= 150;
		levelData92.SpeedRate			= 1.00f;
		levelData92.MaxCombo			= 0;
		levelData92.AutoLearn			= false;
		levelData92.Description			= "bs_skill_pullupper_lv1";
		userCharacter2.levelDataList.Add(levelData92);

		// Pullupper level 2: PCLevelCap 18, 1500 Gold, 6 Gem.
		var levelData93 = new SkillLevelData();
		levelData93.SkillIndex			= 4;
		levelData93.SkillName			= "bs_skill_pullupper";
		levelData93.SkillGroup			= 3;
		levelData93.SkillLevel			= 2;
		levelData93.PCLevelCap			= 18;
		levelData93.Gold				= 1500;
		levelData93.Gem					= 6;
		levelData93.BP					= 0;
		levelData93.HitResistPriorityIncVal			= 0;
		levelData93.PushResistPriorityIncVal		= 0;
		levelData93.Cooltime						= 19;
		levelData93.ManaCost			= 30;
		levelData93.DamageRate100		= 160;
		levelData93.SpeedRate			= 1.00f;
		levelData93.MaxCombo			= 0;
		levelData93.AutoLearn			= false;
		levelData93.Description			= "bs_skill_pullupper_lv2";
		userCharacter2.levelDataList.Add(levelData93);

		// Pullupper level 3: PCLevelCap 28, 2300 Gold, 14 Gem.
		var levelData94 = new SkillLevelData();
		levelData94.SkillIndex			= 4;
		levelData94.SkillName			= "bs_skill_pullupper";
		levelData94.SkillGroup			= 3;
		levelData94.SkillLevel			= 3;
		levelData94.PCLevelCap			= 28;
		levelData94.Gold				= 2300;
		levelData94.Gem					= 14;
		levelData94.BP					= 0;
		levelData94.HitResistPriorityIncVal			= 0;
		levelData94.PushResistPriorityIncVal		= 0;
		levelData94.Cooltime						= 18;
		levelData94.ManaCost			= 33;
		levelData94.DamageRate100		= 170;
		levelData94.SpeedRate			= 1.00f;
		levelData94.MaxCombo			= 0;
		levelData94.AutoLearn			= false;
		levelData94.Description			= "bs_skill_pullupper_lv3";
		userCharacter2.levelDataList.Add(levelData94);

		// Pullupper level 4: PCLevelCap 37, 3100 Gold, 27 Gem. The Gold steps are +500, +800,
		// +800.
		var levelData95 = new SkillLevelData();
		levelData95.SkillIndex			= 4;
		levelData95.SkillName			= "bs_skill_pullupper";
		levelData95.SkillGroup			= 3;
		levelData95.SkillLevel			= 4;
		levelData95.PCLevelCap			= 37;
		levelData95.Gold				= 3100;
		levelData95.Gem					= 27;
		levelData95.BP					= 0;
		levelData95.HitResistPriorityIncVal			= 0;
		levelData95.PushResistPriorityIncVal		= 0;
		levelData95.Cooltime						= 17;
		levelData95.ManaCost			= 36;
		levelData95.DamageRate100		= 180;
		levelData95.SpeedRate			= 1.00f;
		levelData95.MaxCombo			= 0;
		levelData95.AutoLearn			= false;
		levelData95.Description			= "bs_skill_pullupper_lv4";
		userCharacter2.levelDataList.Add(levelData95);

		//Add Skill Lv.6
		var levelData96 = new SkillLevelData();
		// Index 5, bs_skill_blackhole, level 1 is the second group 4 skill, with 2200 Gold and 15
		// Gem at PCLevelCap 20 and Cooltime 32.
		levelData96.SkillIndex			= 5;
		levelData96.SkillName			= "bs_skill_blackhole";
		levelData96.SkillGroup			= 4;
		levelData96.SkillLevel			= 1;
		levelData96.PCLevelCap			= 20;
		levelData96.Gold				= 2200;
		levelData96.Gem					= 15;
		levelData96.BP					= 0;
		levelData96.HitResistPriorityIncVal			= 0;
		levelData96.PushResistPriorityIncVal		= 0;
		levelData96.Cooltime						= 32;
		levelData96.ManaCost			= 42;
		// Each level adds 200 to DamageRate100 (1100 to 1700) and 6 to ManaCost (42 to 60), and
		// takes 2 off Cooltime (32 to 26).
		levelData96.DamageRate100		= 1100;
		levelData96.SpeedRate			= 1.00f;
		levelData96.MaxCombo			= 0;
		levelData96.AutoLearn			= false;
		levelData96.Description			= "bs_skill_blackhole_lv1";
		userCharacter2.levelDataList.Add(levelData96);

		// Blackhole level 2: PCLevelCap 26, 3000 Gold, 20 Gem.
		var levelData97 = new SkillLevelData();
		levelData97.SkillIndex			= 5;
		levelData97.SkillName			= "bs_skill_blackhole";
		levelData97.SkillGroup			= 4;
		levelData97.SkillLevel			= 2;
		levelData97.PCLevelCap			= 26;
		levelData97.Gold				= 3000;
		levelData97.Gem					= 20;
		levelData97.BP					= 0;
		levelData97.HitResistPriorityIncVal			= 0;
		levelData97.PushResistPriorityIncVal		= 0;
		levelData97.Cooltime						= 30;
		levelData97.ManaCost			= 48;
		levelData97.DamageRate100		= 1300;
		levelData97.SpeedRate			= 1.00f;
		levelData97.MaxCombo			= 0;
		levelData97.AutoLearn			= false;
		levelData97.Description			= "bs_skill_blackhole_lv2";
		userCharacter2.levelDataList.Add(levelData97);

		// Blackhole level 3: PCLevelCap 32, 3800 Gold, 25 Gem.
		var levelData98 = new SkillLevelData();
		levelData98.SkillIndex			= 5;
		levelData98.SkillName			= "bs_skill_blackhole";
		levelData98.SkillGroup			= 4;
		levelData98.SkillLevel			= 3;
		levelData98.PCLevelCap			= 32;
		levelData98.Gold				= 3800;
		levelData98.Gem					= 25;
		levelData98.BP					= 0;
		levelData98.HitResistPriorityIncVal			= 0;
		levelData98.PushResistPriorityIncVal		= 0;
		levelData98.Cooltime						= 28;
		levelData98.ManaCost			= 54;
		levelData98.DamageRate100		= 1500;
		levelData98.SpeedRate			= 1.00f;
		levelData98.MaxCombo			= 0;
		levelData98.AutoLearn			= false;
		levelData98.Description			= "bs_skill_blackhole_lv3";
		userCharacter2.levelDataList.Add(levelData98);

		// Blackhole level 4: PCLevelCap 40, 4600 Gold, 30 Gem. Gold keeps a +800 step and is 200
		// above assassin and archer index 5 at every level.
		var levelData99 = new SkillLevelData();
		levelData99.SkillIndex			= 5;
		levelData99.SkillName			= "bs_skill_blackhole";
		levelData99.SkillGroup			= 4;
		levelData99.SkillLevel			= 4;
		levelData99.PCLevelCap			= 40;
		levelData99.Gold				= 4600;
		levelData99.Gem					= 30;
		levelData99.BP					= 0;
		levelData99.HitResistPriorityIncVal			= 0;
		levelData99.PushResistPriorityIncVal		= 0;
		levelData99.Cooltime						= 26;
		levelData99.ManaCost			= 60;
		levelData99.DamageRate100		= 1700;
		levelData99.SpeedRate			= 1.00f;
		levelData99.MaxCombo			= 0;
		levelData99.AutoLearn			= false;
		levelData99.Description			= "bs_skill_blackhole_lv4";
		userCharacter2.levelDataList.Add(levelData99);

		//Add Skill Lv.7
		var levelData100 = new SkillLevelData();
		// Index 6, bs_skill_whirlwind, level 1 is in group 2 and is the first BP-priced berserker
		// skill: 0 Gold, 2 Gem and 20 BP at PCLevelCap 12.
		levelData100.SkillIndex			= 6;
		levelData100.SkillName			= "bs_skill_whirlwind";
		levelData100.SkillGroup			= 2;
		levelData100.SkillLevel			= 1;
		levelData100.PCLevelCap			= 12;
		levelData100.Gold				= 0;
		levelData100.Gem				= 2;
		// BP goes 20, 40, 60, 90, and DamageRate100 rises 30 per level, from 150 to 240.
		levelData100.BP					= 20;
		levelData100.HitResistPriorityIncVal			= 0;
		levelData100.PushResistPriorityIncVal			= 0;
		levelData100.Cooltime							= 11;
		levelData100.ManaCost			= 20;
		levelData100.DamageRate100		= 150;
		levelData100.SpeedRate			= 1.00f;
		levelData100.MaxCombo			= 0;
		levelData100.AutoLearn			= false;
		levelData100.Description		= "bs_skill_whirlwind_lv1";
		userCharacter2.levelDataList.Add(levelData100);

		// Whirlwind level 2: PCLevelCap 18, 6 Gem. Cooltime stays 11, ManaCost 25.
		var levelData101 = new SkillLevelData();
		levelData101.SkillIndex			= 6;
		levelData101.SkillName			= "bs_skill_whirlwind";
		levelData101.SkillGroup			= 2;
		levelData101.SkillLevel			= 2;
		levelData101.PCLevelCap			= 18;
		levelData101.Gold				= 0;
		levelData101.Gem				= 6;
		levelData101.BP					= 40;
		levelData101.HitResistPriorityIncVal			= 0;
		levelData101.PushResistPriorityIncVal			= 0;
		levelData101.Cooltime							= 11;
		levelData101.ManaCost			= 25;
		levelData101.DamageRate100		= 180;
		levelData101.SpeedRate			= 1.00f;
		levelData101.MaxCombo			= 0;
		levelData101.AutoLearn			= false;
		levelData101.Description		= "bs_skill_whirlwind_lv2";
		userCharacter2.levelDataList.Add(levelData101);

		// Whirlwind level 3: PCLevelCap 23, 7 Gem. Cooltime 9, ManaCost 30.
		var levelData102 = new SkillLevelData();
		levelData102.SkillIndex			= 6;
		levelData102.SkillName			= "bs_skill_whirlwind";
		levelData102.SkillGroup			= 2;
		levelData102.SkillLevel			= 3;
		levelData102.PCLevelCap			= 23;
		levelData102.Gold				= 0;
		levelData102.Gem				= 7;
		levelData102.BP					= 60;
		levelData102.HitResistPriorityIncVal			= 0;
		levelData102.PushResistPriorityIncVal			= 0;
		levelData102.Cooltime							= 9;
		levelData102.ManaCost			= 30;
		levelData102.DamageRate100		= 210;
		levelData102.SpeedRate			= 1.00f;
		levelData102.MaxCombo			= 0;
		levelData102.AutoLearn			= false;
		levelData102.Description		= "bs_skill_whirlwind_lv3";
		userCharacter2.levelDataList.Add(levelData102);

		// Whirlwind level 4: PCLevelCap 27, 10 Gem. Cooltime stays 9, and ManaCost 35 completes a
		// +5 per level run from 20.
		var levelData103 = new SkillLevelData();
		levelData103.SkillIndex			= 6;
		levelData103.SkillName			= "bs_skill_whirlwind";
		levelData103.SkillGroup			= 2;
		levelData103.SkillLevel			= 4;
		levelData103.PCLevelCap			= 27;
		levelData103.Gold				= 0;
		levelData103.Gem				= 10;
		levelData103.BP					= 90;
		levelData103.HitResistPriorityIncVal			= 0;
		levelData103.PushResistPriorityIncVal			= 0;
		levelData103.Cooltime							= 9;
		levelData103.ManaCost			= 35;
		levelData103.DamageRate100		= 240;
		levelData103.SpeedRate			= 1.00f;
		levelData103.MaxCombo			= 0;
		levelData103.AutoLearn			= false;
		levelData103.Description		= "bs_skill_whirlwind_lv4";
		userCharacter2.levelDataList.Add(levelData103);

		//Add Skill Lv.8
		var levelData104 = new SkillLevelData();
		// Index 7, bs_skill_roar, level 1 is in group 5 with no AutoLearn, so
		// GetDefaultSkillIndex(e_Berserker, 5) returns -1. Level 1 is at PCLevelCap 23 with 4 Gem
		// and 20 BP.
		levelData104.SkillIndex			= 7;
		levelData104.SkillName			= "bs_skill_roar";
		levelData104.SkillGroup			= 5;
		levelData104.SkillLevel			= 1;
		levelData104.PCLevelCap			= 23;
		levelData104.Gold				= 0;
		levelData104.Gem				= 4;
		levelData104.BP					= 20;
		levelData104.HitResistPriorityIncVal			= 0;
		levelData104.PushResistPriorityIncVal			= 0;
		levelData104.Cooltime							= 27;
		levelData104.ManaCost			= 42;
		// Each level adds 200 to DamageRate100 (1000 to 1600) and 2 to ManaCost (42 to 48), and
		// takes 2 off Cooltime (27 to 21).
		levelData104.DamageRate100		= 1000;
		levelData104.SpeedRate			= 1.00f;
		levelData104.MaxCombo			= 0;
		levelData104.AutoLearn			= false;
		levelData104.Description		= "bs_skill_roar_lv1";
		userCharacter2.levelDataList.Add(levelData104);

		// Roar level 2: PCLevelCap 28, 9 Gem, 40 BP.
		var levelData105 = new SkillLevelData();
		levelData105.SkillIndex			= 7;
		levelData105.SkillName			= "bs_skill_roar";
		levelData105.SkillGroup			= 5;
		levelData105.SkillLevel			= 2;
		levelData105.PCLevelCap			= 28;
		levelData105.Gold				= 0;
		levelData105.Gem				= 9;
		levelData105.BP					= 40;
		levelData105.HitResistPriorityIncVal			= 0;
		levelData105.PushResistPriorityIncVal			= 0;
		levelData105.Cooltime							= 25;
		levelData105.ManaCost			= 44;
		levelData105.DamageRate100		= 1200;
		levelData105.SpeedRate			= 1.00f;
		levelData105.MaxCombo			= 0;
		levelData105.AutoLearn			= false;
		levelData105.Description		= "bs_skill_roar_lv2";
		userCharacter2.levelDataList.Add(levelData105);

		// Roar level 3: PCLevelCap 33, 13 Gem, 65 BP.
		var levelData106 = new SkillLevelData();
		levelData106.SkillIndex			= 7;
		levelData106.SkillName			= "bs_skill_roar";
		levelData106.SkillGroup			= 5;
		levelData106.SkillLevel			= 3;
		levelData106.PCLevelCap			= 33;
		levelData106.Gold				= 0;
		levelData106.Gem				= 13;
		levelData106.BP					= 65;
		levelData106.HitResistPriorityIncVal			= 0;
		levelData106.PushResistPriorityIncVal			= 0;
		levelData106.Cooltime							= 23;
		levelData106.ManaCost			= 46;
		levelData106.DamageRate100		= 1400;
		levelData106.SpeedRate			= 1.00f;
		levelData106.MaxCombo			= 0;
		levelData106.AutoLearn			= false;
		levelData106.Description		= "bs_skill_roar_lv3";
		userCharacter2.levelDataList.Add(levelData106);

		// Roar level 4: PCLevelCap 38, 19 Gem, 95 BP, the same Gem and BP as assassin swordstorm
		// level 4.
		var levelData107 = new SkillLevelData();
		levelData107.SkillIndex			= 7;
		levelData107.SkillName			= "bs_skill_roar";
		levelData107.SkillGroup			= 5;
		levelData107.SkillLevel			= 4;
		levelData107.PCLevelCap			= 38;
		levelData107.Gold				= 0;
		levelData107.Gem				= 19;
		levelData107.BP					= 95;
		levelData107.HitResistPriorityIncVal			= 0;
		levelData107.PushResistPriorityIncVal			= 0;
		levelData107.Cooltime							= 21;
		levelData107.ManaCost			= 48;
		levelData107.DamageRate100		= 1600;
		levelData107.SpeedRate			= 1.00f;
		levelData107.MaxCombo			= 0;
		levelData107.AutoLearn			= false;
		levelData107.Description		= "bs_skill_roar_lv4";
		userCharacter2.levelDataList.Add(levelData107);

		//Add Skill Lv.9
		var levelData108 = new SkillLevelData();
		// Index 8, bs_skill_stoneguard, level 1 is in group 5 and is the last active skill Init
		// adds, at PCLevelCap 29 with 3 Gem and 15 BP.
		levelData108.SkillIndex			= 8;
		levelData108.SkillName			= "bs_skill_stoneguard";
		levelData108.SkillGroup			= 5;
		levelData108.SkillLevel			= 1;
		levelData108.PCLevelCap			= 29;
		levelData108.Gold				= 0;
		levelData108.Gem				= 3;
		levelData108.BP					= 15;
		levelData108.HitResistPriorityIncVal			= 0;
		levelData108.PushResistPriorityIncVal			= 0;
		levelData108.Cooltime							= 25;
		levelData108.ManaCost			= 31;
		// Each level adds 50 to DamageRate100 (500 to 650) and 2 to ManaCost (31 to 37), and takes
		// 2 off Cooltime (25 to 19).
		levelData108.DamageRate100		= 500;
		levelData108.SpeedRate			= 1.00f;
		levelData108.MaxCombo			= 0;
		levelData108.AutoLearn			= false;
		levelData108.Description		= "bs_skill_stoneguard_lv1";
		userCharacter2.levelDataList.Add(levelData108);

		// Stoneguard level 2: PCLevelCap 33, 7 Gem, 35 BP.
		var levelData109 = new SkillLevelData();
		levelData109.SkillIndex			= 8;
		levelData109.SkillName			= "bs_skill_stoneguard";
		levelData109.SkillGroup			= 5;
		levelData109.SkillLevel			= 2;
		levelData109.PCLevelCap			= 33;
		levelData109.Gold				= 0;
		levelData109.Gem				= 7;
		levelData109.BP					= 35;
		levelData109.HitResistPriorityIncVal			= 0;
		levelData109.PushResistPriorityIncVal			= 0;
		levelData109.Cooltime							= 23;
		levelData109.ManaCost			= 33;
		levelData109.DamageRate100		= 550;
		levelData109.SpeedRate			= 1.00f;
		levelData109.MaxCombo			= 0;
		levelData109.AutoLearn			= false;
		levelData109.Description		= "bs_skill_stoneguard_lv2";
		userCharacter2.levelDataList.Add(levelData109);

		// Stoneguard level 3: PCLevelCap 37, 11 Gem, 55 BP.
		var levelData110 = new SkillLevelData();
		levelData110.SkillIndex			= 8;
		levelData110.SkillName			= "bs_skill_stoneguard";
		levelData110.SkillGroup			= 5;
		levelData110.SkillLevel			= 3;
		levelData110.PCLevelCap			= 37;
		levelData110.Gold				= 0;
		levelData110.Gem				= 11;
		levelData110.BP					= 55;
		levelData110.HitResistPriorityIncVal			= 0;
		levelData110.PushResistPriorityIncVal			= 0;
		levelData110.Cooltime							= 21;
		levelData110.ManaCost			= 35;
		levelData110.DamageRate100		= 600;
		levelData110.SpeedRate			= 1.00f;
		levelData110.MaxCombo			= 0;
		levelData110.AutoLearn			= false;
		levelData110.Description		= "bs_skill_stoneguard_lv3";
		userCharacter2.levelDataList.Add(levelData110);

		// Stoneguard level 4: PCLevelCap 40, 16 Gem, 80 BP, the same Gem and BP as archer
		// speedboost level 4.
		var levelData111 = new SkillLevelData();
		levelData111.SkillIndex			= 8;
		levelData111.SkillName			= "bs_skill_stoneguard";
		levelData111.SkillGroup			= 5;
		levelData111.SkillLevel			= 4;
		levelData111.PCLevelCap			= 40;
		levelData111.Gold				= 0;
		levelData111.Gem				= 16;
		levelData111.BP					= 80;
		levelData111.HitResistPriorityIncVal			= 0;
		levelData111.PushResistPriorityIncVal			= 0;
		levelData111.Cooltime							= 19;
		levelData111.ManaCost			= 37;
		levelData111.DamageRate100		= 650;
		levelData111.SpeedRate			= 1.00f;
		levelData111.MaxCombo			= 0;
		levelData111.AutoLearn			= false;
		levelData111.Description		= "bs_skill_stoneguard_lv4";
		userCharacter2.levelDataList.Add(levelData111);

		// With this Add, _skills holds all three class lists. The passive rows that follow go into
		// a separate list with no class key.
		_skills.Add(userCharacter2);
		//[]Add the skill to the berserker class. End

		//[]Add skill to passive class. Start
		//Add Skill Lv.1
		var levelData112 = new PassiveSkillLevelData
		{
			SkillIndex		= 1008,
			SkillName		= "ps_attack",
			SkillLevel		= 1,
			PCLevelCap		= 2,
			Gold			= 100,
			Gem				= 1,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 20,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_attack",
		};
		// Passive rows are built with object initializers, but each is still a new object added
		// once. Skill 1008, ps_attack, comes first though its index is not the lowest; lookups
		// match by value, so order only sets how far a scan runs. Level 1 is at PCLevelCap 2 with
		// 100 Gold and 1 Gem, for AttackPer1000 20.
		_passiveSkills.Add(levelData112);

		// Attack level 2: 200 Gold, 3 Gem, AttackPer1000 40. PCLevelCap stays 2 on all ten rows of
		// this skill, unlike active skills, where each level raises it.
		var levelData113 = new PassiveSkillLevelData
        {
			SkillIndex		= 1008,
			SkillName		= "ps_attack",
			SkillLevel		= 2,
			PCLevelCap		= 2,
			Gold			= 200,
			Gem				= 3,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 40,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_attack",
		};
		_passiveSkills.Add(levelData113);

		// Attack level 3: 400 Gold, 4 Gem, AttackPer1000 60. Every ps_attack row sets exactly one
		// stat field to a non-zero value.
		var levelData114 = new PassiveSkillLevelData
        {
			SkillIndex		= 1008,
			SkillName		= "ps_attack",
			SkillLevel		= 3,
			PCLevelCap		= 2,
			Gold			= 400,
			Gem				= 4,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 60,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_attack",
		};
		_passiveSkills.Add(levelData114);

		// Attack level 4: 600 Gold, 6 Gem, AttackPer1000 80.
		var levelData115 = new PassiveSkillLevelData
        {
			SkillIndex		= 1008,
			SkillName		= "ps_attack",
			SkillLevel		= 4,
			PCLevelCap		= 2,
			Gold			= 600,
			Gem				= 6,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 80,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_attack",
		};
		_passiveSkills.Add(levelData115);

		// Attack level 5 is the last row with a Gold value, 1100, and 11 Gem, for AttackPer1000
		// 100.
		var levelData116 = new PassiveSkillLevelData
        {
			SkillIndex		= 1008,
			SkillName		= "ps_attack",
			SkillLevel		= 5,
			PCLevelCap		= 2,
			Gold			= 1100,
			Gem				= 11,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 100,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_attack",
		};
		_passiveSkills.Add(levelData116);

		// From level 6 on, Gold is 0 and only Gem is set. It starts at 5, below level 5's 11, and
		// rises 1 per level to 9 at level 10, while AttackPer1000 is 120 here.
		var levelData117 = new PassiveSkillLevelData
        {
			SkillIndex		= 1008,
			SkillName		= "ps_attack",
			SkillLevel		= 6,
			PCLevelCap		= 2,
			Gold			= 0,
			Gem				= 5,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 120,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_attack",
		};
		_passiveSkills.Add(levelData117);

		// Attack level 7: 6 Gem, AttackPer1000 140, keeping the +20 step from level 1.
		var levelData118 = new PassiveSkillLevelData
        {
			SkillIndex		= 1008,
			SkillName		= "ps_attack",
			SkillLevel		= 7,
			PCLevelCap		= 2,
			Gold			= 0,
			Gem				= 6,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 140,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_attack",
		};
		_passiveSkills.Add(levelData118);

		// Attack level 8: 7 Gem, AttackPer1000 160.
		var levelData119 = new PassiveSkillLevelData
        {
			SkillIndex		= 1008,
			SkillName		= "ps_attack",
			SkillLevel		= 8,
			PCLevelCap		= 2,
			Gold			= 0,
			Gem				= 7,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 160,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_attack",
		};
		_passiveSkills.Add(levelData119);

		// Attack level 9: 8 Gem, AttackPer1000 180.
		var levelData120 = new PassiveSkillLevelData
        {
			SkillIndex		= 1008,
			SkillName		= "ps_attack",
			SkillLevel		= 9,
			PCLevelCap		= 2,
			Gold			= 0,
			Gem				= 8,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 180,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_attack",
		};
		_passiveSkills.Add(levelData120);

		// Level 10 is the highest level any passive row has, so GetPassiveSkillLevelData(1008, 11)
		// logs and returns null. This row has AttackPer1000 200 for 9 Gem.
		var levelData121 = new PassiveSkillLevelData
        {
			SkillIndex		= 1008,
			SkillName		= "ps_attack",
			SkillLevel		= 10,
			PCLevelCap		= 2,
			Gold			= 0,
			Gem				= 9,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 200,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_attack",
		};
		// Over ps_attack's ten rows, the Gold fields sum to 2400 (100 + 200 + 400 + 600 + 1100)
		// and the Gem fields to 60.
		_passiveSkills.Add(levelData121);

		//Add Skill Lv.2
		var levelData122 = new PassiveSkillLevelData
        {
			SkillIndex		= 1002,
			SkillName		= "ps_critdmg",
			SkillLevel		= 1,
			PCLevelCap		= 10,
			Gold			= 200,
			Gem				= 2,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 20,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_critdmg",
		};
		// Skill 1002, ps_critdmg, has PCLevelCap 10 on all its rows. Level 1 has 200 Gold and 2
		// Gem for CritDmg1000 20, its only non-zero stat.
		_passiveSkills.Add(levelData122);

		// Critdmg level 2: 300 Gold, 3 Gem, CritDmg1000 40.
		var levelData123 = new PassiveSkillLevelData
        {
			SkillIndex		= 1002,
			SkillName		= "ps_critdmg",
			SkillLevel		= 2,
			PCLevelCap		= 10,
			Gold			= 300,
			Gem				= 3,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 40,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_critdmg",
		};
		_passiveSkills.Add(levelData123);

		// Critdmg level 3: 500 Gold, 5 Gem, CritDmg1000 60. On levels 1 to 5 of this skill, Gem
		// equals Gold divided by 100.
		var levelData124 = new PassiveSkillLevelData
        {
			SkillIndex		= 1002,
			SkillName		= "ps_critdmg",
			SkillLevel		= 3,
			PCLevelCap		= 10,
			Gold			= 500,
			Gem				= 5,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 60,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_critdmg",
		};
		_passiveSkills.Add(levelData124);

		// Critdmg level 4: 700 Gold, 7 Gem, CritDmg1000 80.
		var levelData125 = new PassiveSkillLevelData
        {
			SkillIndex		= 1002,
			SkillName		= "ps_critdmg",
			SkillLevel		= 4,
			PCLevelCap		= 10,
			Gold			= 700,
			Gem				= 7,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 80,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000			= 0,
			AttackPer1000			= 0,
			ResistPer1000			= 0,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_critdmg",
		};
		_passiveSkills.Add(levelData125);

		// Critdmg level 5: 1200 Gold, 12 Gem, CritDmg1000 100, the last level with a Gold value.
		var levelData126 = new PassiveSkillLevelData
        {
			SkillIndex		= 1002,
			SkillName		= "ps_critdmg",
			SkillLevel		= 5,
			PCLevelCap		= 10,
			Gold			= 1200,
			Gem				= 12,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 100,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_critdmg",
		};
		_passiveSkills.Add(levelData126);

		// Critdmg level 6 drops Gold to 0 and Gem to 6, after which Gem rises by 1 per level to
		// 10; CritDmg1000 is 120.
		var levelData127 = new PassiveSkillLevelData
        {
			SkillIndex			= 1002,
			SkillName			= "ps_critdmg",
			SkillLevel			= 6,
			PCLevelCap			= 10,
			Gold				= 0,
			Gem					= 6,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 120,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_critdmg",
		};
		_passiveSkills.Add(levelData127);

		// Critdmg level 7: 7 Gem, CritDmg1000 140.
		var levelData128 = new PassiveSkillLevelData
        {
			SkillIndex		= 1002,
			SkillName		= "ps_critdmg",
			SkillLevel		= 7,
			PCLevelCap		= 10,
			Gold			= 0,
			Gem				= 7,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 140,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_critdmg",
		};
		_passiveSkills.Add(levelData128);

		// Critdmg level 8: 8 Gem, CritDmg1000 160.
		var levelData129 = new PassiveSkillLevelData
        {
			SkillIndex		= 1002,
			SkillName		= "ps_critdmg",
			SkillLevel		= 8,
			PCLevelCap		= 10,
			Gold			= 0,
			Gem				= 8,
			DecRageReqCount= 0,
			AddRageDuration= 0.0f,
			CritDmg1000		= 160,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_critdmg",
		};
		_passiveSkills.Add(levelData129);

		// Critdmg level 9: 9 Gem, CritDmg1000 180.
		var levelData130 = new PassiveSkillLevelData
        {
			SkillIndex			= 1002,
			SkillName			= "ps_critdmg",
			SkillLevel			= 9,
			PCLevelCap			= 10,
			Gold				= 0,
			Gem					= 9,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 180,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_critdmg",
		};
		_passiveSkills.Add(levelData130);

		// Critdmg level 10: 10 Gem, CritDmg1000 200, ten times the level 1 value.
		var levelData131 = new PassiveSkillLevelData
        {
			SkillIndex			= 1002,
			SkillName			= "ps_critdmg",
			SkillLevel			= 10,
			PCLevelCap			= 10,
			Gold				= 0,
			Gem					= 10,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 200,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_critdmg",
		};
		// ps_critdmg's Gold fields sum to 2900 (200 + 300 + 500 + 700 + 1200) and its Gem fields
		// to 69.
		_passiveSkills.Add(levelData131);

		//Add Skill Lv.3
		var levelData132 = new PassiveSkillLevelData
        {
			SkillIndex		= 1003,
			SkillName		= "ps_critper",
			SkillLevel		= 1,
			PCLevelCap		= 20,
			Gold			= 600,
			Gem				= 6,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 10,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_critper",
		};
		// Skill 1003, ps_critper, has PCLevelCap 20 throughout. Level 1 has 600 Gold and 6 Gem for
		// CritPer1000 10.
		_passiveSkills.Add(levelData132);

		// Critper level 2: 700 Gold, 7 Gem, CritPer1000 20. The stat steps by 10 per level, half
		// the step of ps_critdmg.
		var levelData133 = new PassiveSkillLevelData
        {
			SkillIndex		= 1003,
			SkillName		= "ps_critper",
			SkillLevel		= 2,
			PCLevelCap		= 20,
			Gold			= 700,
			Gem				= 7,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 20,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_critper",
		};
		_passiveSkills.Add(levelData133);

		// Critper level 3: 900 Gold, 9 Gem, CritPer1000 30.
		var levelData134 = new PassiveSkillLevelData
        {
			SkillIndex		= 1003,
			SkillName		= "ps_critper",
			SkillLevel		= 3,
			PCLevelCap		= 20,
			Gold			= 900,
			Gem				= 9,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 30,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_critper",
		};
		_passiveSkills.Add(levelData134);

		// Critper level 4: 1100 Gold, 11 Gem, CritPer1000 40.
		var levelData135 = new PassiveSkillLevelData
        {
			SkillIndex		= 1003,
			SkillName		= "ps_critper",
			SkillLevel		= 4,
			PCLevelCap		= 20,
			Gold			= 1100,
			Gem				= 11,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 40,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_critper",
		};
		_passiveSkills.Add(levelData135);

		// Critper level 5: 1600 Gold, 16 Gem, CritPer1000 50, the last level with a Gold value.
		var levelData136 = new PassiveSkillLevelData
        {
			SkillIndex		= 1003,
			SkillName		= "ps_critper",
			SkillLevel		= 5,
			PCLevelCap		= 20,
			Gold			= 1600,
			Gem				= 16,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 50,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000 = 0,
			ResistPer1000 = 0,
			PotionPer1000 = 0,
			AddGoldPer1000 = 0,
			ArmorPer1000 = 0,
			Description = "ps_critper",
		};
		_passiveSkills.Add(levelData136);

		// Critper level 6: 0 Gold, 8 Gem, CritPer1000 60. Gem then rises by 1 per level.
		var levelData137 = new PassiveSkillLevelData
        {
			SkillIndex		= 1003,
			SkillName		= "ps_critper",
			SkillLevel		= 6,
			PCLevelCap		= 20,
			Gold			= 0,
			Gem				= 8,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 60,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_critper",
		};
		_passiveSkills.Add(levelData137);

		// Critper level 7: 9 Gem, CritPer1000 70.
		var levelData138 = new PassiveSkillLevelData
        {
			SkillIndex		= 1003,
			SkillName		= "ps_critper",
			SkillLevel		= 7,
			PCLevelCap		= 20,
			Gold			= 0,
			Gem				= 9,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 70,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_critper",
		};
		_passiveSkills.Add(levelData138);

		// Critper level 8: 10 Gem, CritPer1000 80.
		var levelData139 = new PassiveSkillLevelData
        {
			SkillIndex		= 1003,
			SkillName		= "ps_critper",
			SkillLevel		= 8,
			PCLevelCap		= 20,
			Gold			= 0,
			Gem				= 10,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 80,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_critper",
		};
		_passiveSkills.Add(levelData139);

		// Critper level 9: 11 Gem, CritPer1000 90.
		var levelData140 = new PassiveSkillLevelData
        {
			SkillIndex		= 1003,
			SkillName		= "ps_critper",
			SkillLevel		= 9,
			PCLevelCap		= 20,
			Gold			= 0,
			Gem				= 11,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 90,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_critper",
		};
		_passiveSkills.Add(levelData140);

		// Critper level 10: 12 Gem, CritPer1000 100.
		var levelData141 = new PassiveSkillLevelData
        {
			SkillIndex		= 1003,
			SkillName		= "ps_critper",
			SkillLevel		= 10,
			PCLevelCap		= 20,
			Gold			= 0,
			Gem				= 12,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 100,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_critper",
		};
		// ps_critper's Gold fields sum to 4900 (600 + 700 + 900 + 1100 + 1600) and its Gem fields
		// to 99.
		_passiveSkills.Add(levelData141);

		//Add Skill Lv.4
		var levelData142 = new PassiveSkillLevelData
        {
			SkillIndex		= 1001,
			SkillName		= "ps_rage",
			SkillLevel		= 1,
			PCLevelCap		= 30,
			Gold			= 1500,
			Gem				= 15,
			DecRageReqCount = 2,
			AddRageDuration	= 0.5f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_rage",
		};
		// Skill 1001, ps_rage, is added fourth though it has the lowest passive index, with
		// PCLevelCap 30. It is the only passive that sets DecRageReqCount and AddRageDuration, 2
		// and 0.5f at level 1, for 1500 Gold and 15 Gem.
		_passiveSkills.Add(levelData142);

		// Rage level 2: 1800 Gold, 18 Gem, DecRageReqCount 4 and AddRageDuration 1.0f, both double
		// the level 1 values.
		var levelData143 = new PassiveSkillLevelData
        {
			SkillIndex		= 1001,
			SkillName		= "ps_rage",
			SkillLevel		= 2,
			PCLevelCap		= 30,
			Gold			= 1800,
			Gem				= 18,
			DecRageReqCount	= 4,
			AddRageDuration	= 1.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_rage",
		};
		_passiveSkills.Add(levelData143);

		// Rage level 3: 2000 Gold, 20 Gem, 6 and 1.5f. Each level adds 2 and 0.5, so level n holds
		// 2n and 0.5n.
		var levelData144 = new PassiveSkillLevelData
        {
			SkillIndex		= 1001,
			SkillName		= "ps_rage",
			SkillLevel		= 3,
			PCLevelCap		= 30,
			Gold			= 2000,
			Gem				= 20,
			DecRageReqCount	= 6,
			AddRageDuration	= 1.5f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000			= 0,
			AttackPer1000			= 0,
			ResistPer1000			= 0,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_rage",
		};
		_passiveSkills.Add(levelData144);

		// Rage level 4: 2400 Gold, 24 Gem, DecRageReqCount 8, AddRageDuration 2.0f.
		var levelData145 = new PassiveSkillLevelData
        {
			SkillIndex			= 1001,
			SkillName			= "ps_rage",
			SkillLevel			= 4,
			PCLevelCap			= 30,
			Gold				= 2400,
			Gem					= 24,
			DecRageReqCount		= 8,
			AddRageDuration		= 2.0f,
			CritDmg1000			= 0,
			CritPer1000			= 0,
			AddHp				= 0,
			AddMp				= 0,
			DodgePer1000		= 0,
			MpRegenPer1000		= 0,
			AttackPer1000		= 0,
			ResistPer1000		= 0,
			PotionPer1000		= 0,
			AddGoldPer1000		= 0,
			ArmorPer1000		= 0,
			Description			= "ps_rage",
		};
		_passiveSkills.Add(levelData145);

		// Rage level 5: 2800 Gold, 28 Gem, 10 and 2.5f, the last level with a Gold value.
		var levelData146 = new PassiveSkillLevelData
        {
			SkillIndex		= 1001,
			SkillName		= "ps_rage",
			SkillLevel		= 5,
			PCLevelCap		= 30,
			Gold			= 2800,
			Gem				= 28,
			DecRageReqCount = 10,
			AddRageDuration = 2.5f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_rage",
		};
		_passiveSkills.Add(levelData146);

		// Rage level 6: 0 Gold and 9 Gem, so Gem falls from 28 to 9 where Gold stops; 12 and 3.0f.
		var levelData147 = new PassiveSkillLevelData
        {
			SkillIndex		= 1001,
			SkillName		= "ps_rage",
			SkillLevel		= 6,
			PCLevelCap		= 30,
			Gold			= 0,
			Gem				= 9,
			DecRageReqCount	= 12,
			AddRageDuration = 3.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_rage",
		};
		_passiveSkills.Add(levelData147);

		// Rage level 7: 10 Gem, 14 and 3.5f.
		var levelData148 = new PassiveSkillLevelData
        {
			SkillIndex		= 1001,
			SkillName		= "ps_rage",
			SkillLevel		= 7,
			PCLevelCap		= 30,
			Gold			= 0,
			Gem				= 10,
			DecRageReqCount = 14,
			AddRageDuration = 3.5f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_rage",
		};
		_passiveSkills.Add(levelData148);

		// Rage level 8: 11 Gem, 16 and 4.0f.
		var levelData149 = new PassiveSkillLevelData
        {
			SkillIndex		= 1001,
			SkillName		= "ps_rage",
			SkillLevel		= 8,
			PCLevelCap		= 30,
			Gold			= 0,
			Gem				= 11,
			DecRageReqCount	= 16,
			AddRageDuration = 4.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_rage",
		};
		_passiveSkills.Add(levelData149);

		// Rage level 9: 12 Gem, 18 and 4.5f.
		var levelData150 = new PassiveSkillLevelData
        {
			SkillIndex		= 1001,
			SkillName		= "ps_rage",
			SkillLevel		= 9,
			PCLevelCap		= 30,
			Gold			= 0,
			Gem				= 12,
			DecRageReqCount = 18,
			AddRageDuration = 4.5f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_rage",
		};
		_passiveSkills.Add(levelData150);

		// Rage level 10: 13 Gem, 20 and 5.0f, matching 2n and 0.5n for n = 10.
		var levelData151 = new PassiveSkillLevelData
        {
			SkillIndex		= 1001,
			SkillName		= "ps_rage",
			SkillLevel		= 10,
			PCLevelCap		= 30,
			Gold			= 0,
			Gem				= 13,
			DecRageReqCount = 20,
			AddRageDuration = 5.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_rage",
		};
		// ps_rage's Gold fields sum to 10500 (1500 + 1800 + 2000 + 2400 + 2800) and its Gem fields
		// to 160. The twelve passives come in three runs of four with PCLevelCap 2, 10, 20, 30,
		// and this closes the first run.
		_passiveSkills.Add(levelData151);

		//Add Skill Lv.5
		var levelData152 = new PassiveSkillLevelData
        {
			SkillIndex		= 1004,
			SkillName		= "ps_addhp",
			SkillLevel		= 1,
			PCLevelCap		= 2,
			Gold			= 100,
			Gem				= 1,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 30,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000			= 0,
			AttackPer1000			= 0,
			ResistPer1000			= 0,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_addhp",
		};
		// Skill 1004, ps_addhp, opens the second run, with PCLevelCap 2 and the same Gold and Gem
		// values as ps_attack at every level; level 1 has AddHp 30.
		_passiveSkills.Add(levelData152);

		// Addhp level 2: 200 Gold, 3 Gem, AddHp 60.
		var levelData153 = new PassiveSkillLevelData
        {
			SkillIndex		= 1004,
			SkillName		= "ps_addhp",
			SkillLevel		= 2,
			PCLevelCap		= 2,
			Gold			= 200,
			Gem				= 3,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 60,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000			= 0,
			AttackPer1000			= 0,
			ResistPer1000			= 0,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_addhp",
		};
		_passiveSkills.Add(levelData153);

		// Addhp level 3: 400 Gold, 4 Gem, AddHp 90. The +30 step holds through level 5.
		var levelData154 = new PassiveSkillLevelData
        {
			SkillIndex		= 1004,
			SkillName		= "ps_addhp",
			SkillLevel		= 3,
			PCLevelCap		= 2,
			Gold			= 400,
			Gem				= 4,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 90,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000			= 0,
			AttackPer1000			= 0,
			ResistPer1000			= 0,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_addhp",
		};
		_passiveSkills.Add(levelData154);

		// Addhp level 4: 600 Gold, 6 Gem, AddHp 120.
		var levelData155 = new PassiveSkillLevelData
        {
			SkillIndex		= 1004,
			SkillName		= "ps_addhp",
			SkillLevel		= 4,
			PCLevelCap		= 2,
			Gold			= 600,
			Gem				= 6,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 120,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000			= 0,
			AttackPer1000			= 0,
			ResistPer1000			= 0,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_addhp",
		};
		_passiveSkills.Add(levelData155);

		// Addhp level 5: 1100 Gold, 11 Gem, AddHp 150.
		var levelData156 = new PassiveSkillLevelData
        {
			SkillIndex		= 1004,
			SkillName		= "ps_addhp",
			SkillLevel		= 5,
			PCLevelCap		= 2,
			Gold			= 1100,
			Gem				= 11,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 150,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000			= 0,
			AttackPer1000			= 0,
			ResistPer1000			= 0,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_addhp",
		};
		_passiveSkills.Add(levelData156);

		// Addhp level 6: 0 Gold, 5 Gem, AddHp 200. Here the step widens to +50.
		var levelData157 = new PassiveSkillLevelData
        {
			SkillIndex		= 1004,
			SkillName		= "ps_addhp",
			SkillLevel		= 6,
			PCLevelCap		= 2,
			Gold			= 0,
			Gem				= 5,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 200,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000			= 0,
			AttackPer1000			= 0,
			ResistPer1000			= 0,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_addhp",
		};
		_passiveSkills.Add(levelData157);

		// Addhp level 7: 6 Gem, AddHp 250.
		var levelData158 = new PassiveSkillLevelData
        {
			SkillIndex		= 1004,
			SkillName		= "ps_addhp",
			SkillLevel		= 7,
			PCLevelCap		= 2,
			Gold			= 0,
			Gem				= 6,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 250,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000			= 0,
			AttackPer1000			= 0,
			ResistPer1000			= 0,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_addhp",
		};
		_passiveSkills.Add(levelData158);

		// Addhp level 8: 7 Gem, AddHp 310, a +60 step.
		var levelData159 = new PassiveSkillLevelData
        {
			SkillIndex		= 1004,
			SkillName		= "ps_addhp",
			SkillLevel		= 8,
			PCLevelCap		= 2,
			Gold			= 0,
			Gem				= 7,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 310,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000			= 0,
			AttackPer1000			= 0,
			ResistPer1000			= 0,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_addhp",
		};
		_passiveSkills.Add(levelData159);

		// Addhp level 9: 8 Gem, AddHp 390, a +80 step.
		var levelData160 = new PassiveSkillLevelData
        {
			SkillIndex		= 1004,
			SkillName		= "ps_addhp",
			SkillLevel		= 9,
			PCLevelCap		= 2,
			Gold			= 0,
			Gem				= 8,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 390,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000			= 0,
			AttackPer1000			= 0,
			ResistPer1000			= 0,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_addhp",
		};
		_passiveSkills.Add(levelData160);

		// Addhp level 10: 9 Gem, AddHp 500. The nine steps from level 1 are 30, 30, 30, 30, 50,
		// 50, 60, 80 and 110.
		var levelData161 = new PassiveSkillLevelData
        {
			SkillIndex		= 1004,
			SkillName		= "ps_addhp",
			SkillLevel		= 10,
			PCLevelCap		= 2,
			Gold			= 0,
			Gem				= 9,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 500,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000			= 0,
			AttackPer1000			= 0,
			ResistPer1000			= 0,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_addhp",
		};
		// ps_addhp shares ps_attack's sums of 2400 Gold and 60 Gem.
		_passiveSkills.Add(levelData161);

		//Add Skill Lv.6
		var levelData162 = new PassiveSkillLevelData
        {
			SkillIndex		= 1012,
			SkillName		= "ps_armor",
			SkillLevel		= 1,
			PCLevelCap		= 10,
			Gold			= 200,
			Gem				= 2,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 20,
			Description		= "ps_armor",
		};
		// Skill 1012, ps_armor, has PCLevelCap 10 and the same Gold and Gem as ps_critdmg at every
		// level; level 1 has ArmorPer1000 20.
		_passiveSkills.Add(levelData162);

		// Armor level 2: 300 Gold, 3 Gem, ArmorPer1000 40.
		var levelData163 = new PassiveSkillLevelData
        {
			SkillIndex		= 1012,
			SkillName		= "ps_armor",
			SkillLevel		= 2,
			PCLevelCap		= 10,
			Gold			= 300,
			Gem				= 3,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 40,
			Description		= "ps_armor",
		};
		_passiveSkills.Add(levelData163);

		// Armor level 3: 500 Gold, 5 Gem, ArmorPer1000 60.
		var levelData164 = new PassiveSkillLevelData
        {
			SkillIndex		= 1012,
			SkillName		= "ps_armor",
			SkillLevel		= 3,
			PCLevelCap		= 10,
			Gold			= 500,
			Gem				= 5,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 60,
			Description		= "ps_armor",
		};
		_passiveSkills.Add(levelData164);

		// Armor level 4: 700 Gold, 7 Gem, ArmorPer1000 80.
		var levelData165 = new PassiveSkillLevelData
        {
			SkillIndex		= 1012,
			SkillName		= "ps_armor",
			SkillLevel		= 4,
			PCLevelCap		= 10,
			Gold			= 700,
			Gem				= 7,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 80,
			Description		= "ps_armor",
		};
		_passiveSkills.Add(levelData165);

		// Armor level 5: 1200 Gold, 12 Gem, ArmorPer1000 100.
		var levelData166 = new PassiveSkillLevelData
        {
			SkillIndex		= 1012,
			SkillName		= "ps_armor",
			SkillLevel		= 5,
			PCLevelCap		= 10,
			Gold			= 1200,
			Gem				= 12,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 100,
			Description		= "ps_armor",
		};
		_passiveSkills.Add(levelData166);

		// Armor level 6: 0 Gold, 6 Gem, ArmorPer1000 120.
		var levelData167 = new PassiveSkillLevelData
        {
			SkillIndex		= 1012,
			SkillName		= "ps_armor",
			SkillLevel		= 6,
			PCLevelCap		= 10,
			Gold			= 0,
			Gem				= 6,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 120,
			Description		= "ps_armor",
		};
		_passiveSkills.Add(levelData167);

		// Armor level 7: 7 Gem, ArmorPer1000 140.
		var levelData168 = new PassiveSkillLevelData
        {
			SkillIndex		= 1012,
			SkillName		= "ps_armor",
			SkillLevel		= 7,
			PCLevelCap		= 10,
			Gold			= 0,
			Gem				= 7,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 140,
			Description		= "ps_armor",
		};
		_passiveSkills.Add(levelData168);

		// Armor level 8: 8 Gem, ArmorPer1000 160.
		var levelData169 = new PassiveSkillLevelData
        {
			SkillIndex		= 1012,
			SkillName		= "ps_armor",
			SkillLevel		= 8,
			PCLevelCap		= 10,
			Gold			= 0,
			Gem				= 8,
			DecRageReqCount	= 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 160,
			Description		= "ps_armor",
		};
		_passiveSkills.Add(levelData169);

		// Armor level 9: 9 Gem, ArmorPer1000 180.
		var levelData170 = new PassiveSkillLevelData
        {
			SkillIndex		= 1012,
			SkillName		= "ps_armor",
			SkillLevel		= 9,
			PCLevelCap		= 10,
			Gold			= 0,
			Gem				= 9,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 180,
			Description		= "ps_armor",
		};
		_passiveSkills.Add(levelData170);

		// Armor level 10: 10 Gem, ArmorPer1000 200. Index 1012 is the highest passive index, so
		// any index above it misses.
		var levelData171 = new PassiveSkillLevelData
        {
			SkillIndex		= 1012,
			SkillName		= "ps_armor",
			SkillLevel		= 10,
			PCLevelCap		= 10,
			Gold			= 0,
			Gem				= 10,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 200,
			Description		= "ps_armor",
		};
		// ps_armor's sums match ps_critdmg: 2900 Gold and 69 Gem.
		_passiveSkills.Add(levelData171);

		//Add Skill Lv.7
		var levelData172 = new PassiveSkillLevelData
        {
			SkillIndex		= 1009,
			SkillName		= "ps_resist",
			SkillLevel		= 1,
			PCLevelCap		= 20,
			Gold			= 600,
			Gem				= 6,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000		= 20,
			PotionPer1000		= 0,
			AddGoldPer1000		= 0,
			ArmorPer1000		= 0,
			Description			= "ps_resist",
		};
		// Skill 1009, ps_resist, has PCLevelCap 20 and the same Gold and Gem as ps_critper at
		// every level; level 1 has ResistPer1000 20.
		_passiveSkills.Add(levelData172);

		// Resist level 2: 700 Gold, 7 Gem, ResistPer1000 40.
		var levelData173 = new PassiveSkillLevelData
        {
			SkillIndex		= 1009,
			SkillName		= "ps_resist",
			SkillLevel		= 2,
			PCLevelCap		= 20,
			Gold			= 700,
			Gem				= 7,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000			= 40,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_resist",
		};
		_passiveSkills.Add(levelData173);

		// Resist level 3: 900 Gold, 9 Gem, ResistPer1000 60.
		var levelData174 = new PassiveSkillLevelData
        {
			SkillIndex		= 1009,
			SkillName		= "ps_resist",
			SkillLevel		= 3,
			PCLevelCap		= 20,
			Gold			= 900,
			Gem				= 9,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000			= 60,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_resist",
		};
		_passiveSkills.Add(levelData174);

		// Resist level 4: 1100 Gold, 11 Gem, ResistPer1000 80.
		var levelData175 = new PassiveSkillLevelData
        {
			SkillIndex		= 1009,
			SkillName		= "ps_resist",
			SkillLevel		= 4,
			PCLevelCap		= 20,
			Gold			= 1100,
			Gem				= 11,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000			= 80,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_resist",
		};
		_passiveSkills.Add(levelData175);


		// Resist level 5: 1600 Gold, 16 Gem, ResistPer1000 100, still +20 per level.
		var levelData176 = new PassiveSkillLevelData
        {
			SkillIndex		= 1009,
			SkillName		= "ps_resist",
			SkillLevel		= 5,
			PCLevelCap		= 20,
			Gold			= 1600,
			Gem				= 16,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000			= 100,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_resist",
		};
		_passiveSkills.Add(levelData176);

		// Resist level 6: 0 Gold, 8 Gem, ResistPer1000 120.
		var levelData177 = new PassiveSkillLevelData
        {
			SkillIndex		= 1009,
			SkillName		= "ps_resist",
			SkillLevel		= 6,
			PCLevelCap		= 20,
			Gold			= 0,
			Gem				= 8,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000			= 120,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_resist",
		};
		_passiveSkills.Add(levelData177);

		// Resist level 7: 9 Gem, ResistPer1000 150; the step is now +30.
		var levelData178 = new PassiveSkillLevelData
        {
			SkillIndex		= 1009,
			SkillName		= "ps_resist",
			SkillLevel		= 7,
			PCLevelCap		= 20,
			Gold			= 0,
			Gem				= 9,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000			= 150,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_resist",
		};
		_passiveSkills.Add(levelData178);

		// Resist level 8: 10 Gem, ResistPer1000 200, a +50 step that holds to level 10.
		var levelData179 = new PassiveSkillLevelData
        {
			SkillIndex		= 1009,
			SkillName		= "ps_resist",
			SkillLevel		= 8,
			PCLevelCap		= 20,
			Gold			= 0,
			Gem				= 10,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000			= 200,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_resist",
		};
		_passiveSkills.Add(levelData179);

		// Resist level 9: 11 Gem, ResistPer1000 250.
		var levelData180 = new PassiveSkillLevelData
        {
			SkillIndex		= 1009,
			SkillName		= "ps_resist",
			SkillLevel		= 9,
			PCLevelCap		= 20,
			Gold			= 0,
			Gem				= 11,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000			= 250,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_resist",
		};
		_passiveSkills.Add(levelData180);

		// Resist level 10: 12 Gem, ResistPer1000 300.
		var levelData181 = new PassiveSkillLevelData
        {
			SkillIndex		= 1009,
			SkillName		= "ps_resist",
			SkillLevel		= 10,
			PCLevelCap		= 20,
			Gold			= 0,
			Gem				= 12,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000			= 300,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_resist",
		};
		// ps_resist's sums match ps_critper: 4900 Gold and 99 Gem.
		_passiveSkills.Add(levelData181);

		//Add Skill Lv.8
		var levelData182 = new PassiveSkillLevelData
        {
			SkillIndex		= 1006,
			SkillName		= "ps_dodge",
			SkillLevel		= 1,
			PCLevelCap		= 30,
			Gold			= 1500,
			Gem				= 15,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 10,
			MpRegenPer1000	= 0,
			AttackPer1000			= 0,
			ResistPer1000			= 0,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_dodge",
		};
		// Skill 1006, ps_dodge, closes the second run with PCLevelCap 30. Level 1 has 1500 Gold
		// and 15 Gem for DodgePer1000 10.
		_passiveSkills.Add(levelData182);

		// Dodge level 2: 1600 Gold, 18 Gem, DodgePer1000 20. Gold rises 100 here where ps_rage
		// rose 300, while Gem follows ps_rage exactly.
		var levelData183 = new PassiveSkillLevelData
        {
			SkillIndex		= 1006,
			SkillName		= "ps_dodge",
			SkillLevel		= 2,
			PCLevelCap		= 30,
			Gold			= 1600,
			Gem				= 18,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 20,
			MpRegenPer1000	= 0,
			AttackPer1000			= 0,
			ResistPer1000			= 0,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_dodge",
		};
		_passiveSkills.Add(levelData183);

		// Dodge level 3: 1800 Gold, 20 Gem, DodgePer1000 30.
		var levelData184 = new PassiveSkillLevelData
        {
			SkillIndex		= 1006,
			SkillName		= "ps_dodge",
			SkillLevel		= 3,
			PCLevelCap		= 30,
			Gold			= 1800,
			Gem				= 20,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 30,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_dodge",
		};
		_passiveSkills.Add(levelData184);

		// Dodge level 4: 2000 Gold, 24 Gem, DodgePer1000 40.
		var levelData185 = new PassiveSkillLevelData
        {
			SkillIndex		= 1006,
			SkillName		= "ps_dodge",
			SkillLevel		= 4,
			PCLevelCap		= 30,
			Gold			= 2000,
			Gem				= 24,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 40,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_dodge",
		};
		_passiveSkills.Add(levelData185);

		// Dodge level 5: 2500 Gold, 28 Gem, DodgePer1000 50.
		var levelData186 = new PassiveSkillLevelData
        {
			SkillIndex		= 1006,
			SkillName		= "ps_dodge",
			SkillLevel		= 5,
			PCLevelCap		= 30,
			Gold			= 2500,
			Gem				= 28,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 50,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_dodge",
		};
		_passiveSkills.Add(levelData186);

		// Dodge level 6: 0 Gold, 9 Gem, DodgePer1000 60.
		var levelData187 = new PassiveSkillLevelData
        {
			SkillIndex		= 1006,
			SkillName		= "ps_dodge",
			SkillLevel		= 6,
			PCLevelCap		= 30,
			Gold			= 0,
			Gem				= 9,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 60,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_dodge",
		};
		_passiveSkills.Add(levelData187);

		// Dodge level 7: 10 Gem, DodgePer1000 70.
		var levelData188 = new PassiveSkillLevelData
        {
			SkillIndex		= 1006,
			SkillName		= "ps_dodge",
			SkillLevel		= 7,
			PCLevelCap		= 30,
			Gold			= 0,
			Gem				= 10,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 70,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_dodge",
		};
		_passiveSkills.Add(levelData188);

		// Dodge level 8: 11 Gem, DodgePer1000 80.
		var levelData189 = new PassiveSkillLevelData
        {
			SkillIndex		= 1006,
			SkillName		= "ps_dodge",
			SkillLevel		= 8,
			PCLevelCap		= 30,
			Gold			= 0,
			Gem				= 11,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 80,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_dodge",
		};
		_passiveSkills.Add(levelData189);

		// Dodge level 9: 12 Gem, DodgePer1000 90.
		var levelData190 = new PassiveSkillLevelData
        {
			SkillIndex		= 1006,
			SkillName		= "ps_dodge",
			SkillLevel		= 9,
			PCLevelCap		= 30,
			Gold			= 0,
			Gem				= 12,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 90,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_dodge",
		};
		_passiveSkills.Add(levelData190);

		// Dodge level 10: 13 Gem, DodgePer1000 100, a flat +10 per level.
		var levelData191 = new PassiveSkillLevelData
        {
			SkillIndex		= 1006,
			SkillName		= "ps_dodge",
			SkillLevel		= 10,
			PCLevelCap		= 30,
			Gold			= 0,
			Gem				= 13,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 100,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_dodge",
		};
		// ps_dodge's Gold fields sum to 9400 (1500 + 1600 + 1800 + 2000 + 2500) and its Gem fields
		// to 160, the same Gem total as ps_rage.
		_passiveSkills.Add(levelData191);

		//Add Skill Lv.9
		var levelData192 = new PassiveSkillLevelData
        {
			SkillIndex		= 1011,
			SkillName		= "ps_addgold",
			SkillLevel		= 1,
			PCLevelCap		= 2,
			Gold			= 100,
			Gem				= 1,
			DecRageReqCount = 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 30,
			ArmorPer1000	= 0,
			Description		= "ps_addgold",
		};
		// Skill 1011, ps_addgold, opens the third run with PCLevelCap 2 and the ps_attack Gold and
		// Gem values; level 1 has AddGoldPer1000 30.
		_passiveSkills.Add(levelData192);

		// Addgold level 2: 200 Gold, 3 Gem, AddGoldPer1000 60.
		var levelData193 = new PassiveSkillLevelData
        {
			SkillIndex		= 1011,
			SkillName		= "ps_addgold",
			SkillLevel		= 2,
			PCLevelCap		= 2,
			Gold			= 200,
			Gem				= 3,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 60,
			ArmorPer1000	= 0,
			Description		= "ps_addgold",
		};
		_passiveSkills.Add(levelData193);

		// Addgold level 3: 400 Gold, 4 Gem, AddGoldPer1000 90.
		var levelData194 = new PassiveSkillLevelData
        {
			SkillIndex		= 1011,
			SkillName		= "ps_addgold",
			SkillLevel		= 3,
			PCLevelCap		= 2,
			Gold			= 400,
			Gem				= 4,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 90,
			ArmorPer1000	= 0,
			Description		= "ps_addgold",
		};
		_passiveSkills.Add(levelData194);

		// Addgold level 4: 600 Gold, 6 Gem, AddGoldPer1000 120.
		var levelData195 = new PassiveSkillLevelData
        {
			SkillIndex		= 1011,
			SkillName		= "ps_addgold",
			SkillLevel		= 4,
			PCLevelCap		= 2,
			Gold			= 600,
			Gem				= 6,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 120,
			ArmorPer1000	= 0,
			Description		= "ps_addgold",
		};
		_passiveSkills.Add(levelData195);

		// Addgold level 5: 1100 Gold, 11 Gem, AddGoldPer1000 150.
		var levelData196 = new PassiveSkillLevelData
        {
			SkillIndex		= 1011,
			SkillName		= "ps_addgold",
			SkillLevel		= 5,
			PCLevelCap		= 2,
			Gold			= 1100,
			Gem				= 11,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 150,
			ArmorPer1000	= 0,
			Description		= "ps_addgold",
		};
		_passiveSkills.Add(levelData196);

		// Addgold level 6: 0 Gold, 5 Gem, AddGoldPer1000 200; the step grows from +30 to +50 and
		// stays there.
		var levelData197 = new PassiveSkillLevelData
        {
			SkillIndex		= 1011,
			SkillName		= "ps_addgold",
			SkillLevel		= 6,
			PCLevelCap		= 2,
			Gold			= 0,
			Gem				= 5,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 200,
			ArmorPer1000	= 0,
			Description		= "ps_addgold",
		};
		_passiveSkills.Add(levelData197);

		// Addgold level 7: 6 Gem, AddGoldPer1000 250.
		var levelData198 = new PassiveSkillLevelData
        {
			SkillIndex		= 1011,
			SkillName		= "ps_addgold",
			SkillLevel		= 7,
			PCLevelCap		= 2,
			Gold			= 0,
			Gem				= 6,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 250,
			ArmorPer1000	= 0,
			Description		= "ps_addgold",
		};
		_passiveSkills.Add(levelData198);

		// Addgold level 8: 7 Gem, AddGoldPer1000 300.
		var levelData199 = new PassiveSkillLevelData
        {
			SkillIndex		= 1011,
			SkillName		= "ps_addgold",
			SkillLevel		= 8,
			PCLevelCap		= 2,
			Gold			= 0,
			Gem				= 7,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 300,
			ArmorPer1000	= 0,
			Description		= "ps_addgold",
		};
		_passiveSkills.Add(levelData199);

		// Addgold level 9: 8 Gem, AddGoldPer1000 350.
		var levelData200 = new PassiveSkillLevelData
        {
			SkillIndex		= 1011,
			SkillName		= "ps_addgold",
			SkillLevel		= 9,
			PCLevelCap		= 2,
			Gold			= 0,
			Gem				= 8,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 350,
			ArmorPer1000	= 0,
			Description		= "ps_addgold",
		};
		_passiveSkills.Add(levelData200);

		// Addgold level 10: 9 Gem, AddGoldPer1000 400.
		var levelData201 = new PassiveSkillLevelData
        {
			SkillIndex		= 1011,
			SkillName		= "ps_addgold",
			SkillLevel		= 10,
			PCLevelCap		= 2,
			Gold			= 0,
			Gem				= 9,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 400,
			ArmorPer1000	= 0,
			Description		= "ps_addgold",
		};
		// ps_addgold's sums are 2400 Gold and 60 Gem, as for ps_attack and ps_addhp.
		_passiveSkills.Add(levelData201);

		//Add SKill Lv.10
		var levelData202 = new PassiveSkillLevelData
        {
			SkillIndex		= 1005,
			SkillName		= "ps_addmp",
			SkillLevel		= 1,
			PCLevelCap		= 10,
			Gold			= 200,
			Gem				= 2,
			DecRageReqCount	= 0,
			AddRageDuration= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 15,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_addmp",
		};
		// Skill 1005, ps_addmp, has PCLevelCap 10 and the ps_critdmg Gold and Gem values; level 1
		// has AddMp 15.
		_passiveSkills.Add(levelData202);

		// Addmp level 2: 300 Gold, 3 Gem, AddMp 30.
		var levelData203 = new PassiveSkillLevelData
        {
			SkillIndex		= 1005,
			SkillName		= "ps_addmp",
			SkillLevel		= 2,
			PCLevelCap		= 10,
			Gold			= 300,
			Gem				= 3,
			DecRageReqCount	= 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 30,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_addmp",
		};
		_passiveSkills.Add(levelData203);

		// Addmp level 3: 500 Gold, 5 Gem, AddMp 45.
		var levelData204 = new PassiveSkillLevelData
        {
			SkillIndex		= 1005,
			SkillName		= "ps_addmp",
			SkillLevel		= 3,
			PCLevelCap		= 10,
			Gold			= 500,
			Gem				= 5,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 45,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_addmp",
		};
		_passiveSkills.Add(levelData204);

		// Addmp level 4: 700 Gold, 7 Gem, AddMp 60.
		var levelData205 = new PassiveSkillLevelData
        {
			SkillIndex		= 1005,
			SkillName		= "ps_addmp",
			SkillLevel		= 4,
			PCLevelCap		= 10,
			Gold			= 700,
			Gem				= 7,
			DecRageReqCount	= 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 60,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000			= 0,
			ResistPer1000			= 0,
			PotionPer1000			= 0,
			AddGoldPer1000			= 0,
			ArmorPer1000			= 0,
			Description				= "ps_addmp",
		};
		_passiveSkills.Add(levelData205);

		// Addmp level 5: 1200 Gold, 12 Gem, AddMp 75, +15 per level so far.
		var levelData206 = new PassiveSkillLevelData
        {
			SkillIndex		= 1005,
			SkillName		= "ps_addmp",
			SkillLevel		= 5,
			PCLevelCap		= 10,
			Gold			= 1200,
			Gem				= 12,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 75,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_addmp",
		};
		_passiveSkills.Add(levelData206);

		// Addmp level 6: 0 Gold, 6 Gem, AddMp 100; from here the step is +25.
		var levelData207 = new PassiveSkillLevelData
        {
			SkillIndex		= 1005,
			SkillName		= "ps_addmp",
			SkillLevel		= 6,
			PCLevelCap		= 10,
			Gold			= 0,
			Gem				= 6,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 100,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_addmp",
		};
		_passiveSkills.Add(levelData207);

		// Addmp level 7: 7 Gem, AddMp 125.
		var levelData208 = new PassiveSkillLevelData
        {
			SkillIndex		= 1005,
			SkillName		= "ps_addmp",
			SkillLevel		= 7,
			PCLevelCap		= 10,
			Gold			= 0,
			Gem				= 7,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 125,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_addmp",
		};
		_passiveSkills.Add(levelData208);

		// Addmp level 8: 8 Gem, AddMp 150.
		var levelData209 = new PassiveSkillLevelData
        {
			SkillIndex		= 1005,
			SkillName		= "ps_addmp",
			SkillLevel		= 8,
			PCLevelCap		= 10,
			Gold			= 0,
			Gem				= 8,
			DecRageReqCount	= 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 150,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_addmp",
		};
		_passiveSkills.Add(levelData209);

		// Addmp level 9: 9 Gem, AddMp 175.
		var levelData210 = new PassiveSkillLevelData
        {
			SkillIndex		= 1005,
			SkillName		= "ps_addmp",
			SkillLevel		= 9,
			PCLevelCap		= 10,
			Gold			= 0,
			Gem				= 9,
			DecRageReqCount	= 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 175,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_addmp",
		};
		_passiveSkills.Add(levelData210);

		// Addmp level 10: 10 Gem, AddMp 200.
		var levelData211 = new PassiveSkillLevelData
        {
			SkillIndex		= 1005,
			SkillName		= "ps_addmp",
			SkillLevel		= 10,
			PCLevelCap		= 10,
			Gold			= 0,
			Gem				= 10,
			DecRageReqCount	= 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 200,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_addmp",
		};
		// ps_addmp's sums are 2900 Gold and 69 Gem.
		_passiveSkills.Add(levelData211);

		//Add Skill Lv.11
		var levelData212 = new PassiveSkillLevelData
        {
			SkillIndex		= 1010,
			SkillName		= "ps_potion",
			SkillLevel		= 1,
			PCLevelCap		= 20,
			Gold			= 600,
			Gem				= 6,
			DecRageReqCount	= 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 50,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_potion",
		};
		// Skill 1010, ps_potion, has PCLevelCap 20 and the ps_critper Gold and Gem values; level 1
		// has PotionPer1000 50.
		_passiveSkills.Add(levelData212);

		// Potion level 2: 700 Gold, 7 Gem, PotionPer1000 100.
		var levelData213 = new PassiveSkillLevelData
        {
			SkillIndex		= 1010,
			SkillName		= "ps_potion",
			SkillLevel		= 2,
			PCLevelCap		= 20,
			Gold			= 700,
			Gem				= 7,
			DecRageReqCount	= 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 100,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_potion",
		};
		_passiveSkills.Add(levelData213);

		// Potion level 3: 900 Gold, 9 Gem, PotionPer1000 150.
		var levelData214 = new PassiveSkillLevelData
        {
			SkillIndex		= 1010,
			SkillName		= "ps_potion",
			SkillLevel		= 3,
			PCLevelCap		= 20,
			Gold			= 900,
			Gem				= 9,
			DecRageReqCount	= 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 150,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_potion",
		};
		_passiveSkills.Add(levelData214);

		// Potion level 4: 1100 Gold, 11 Gem, PotionPer1000 200.
		var levelData215 = new PassiveSkillLevelData
        {
			SkillIndex		= 1010,
			SkillName		= "ps_potion",
			SkillLevel		= 4,
			PCLevelCap		= 20,
			Gold			= 1100,
			Gem				= 11,
			DecRageReqCount	= 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 200,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_potion",
		};
		_passiveSkills.Add(levelData215);

		// Potion level 5: 1600 Gold, 16 Gem, PotionPer1000 250.
		var levelData216 = new PassiveSkillLevelData
        {
			SkillIndex		= 1010,
			SkillName		= "ps_potion",
			SkillLevel		= 5,
			PCLevelCap		= 20,
			Gold			= 1600,
			Gem				= 16,
			DecRageReqCount	= 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 250,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_potion",
		};
		_passiveSkills.Add(levelData216);

		// Potion level 6: 0 Gold, 8 Gem, PotionPer1000 300.
		var levelData217 = new PassiveSkillLevelData
        {
			SkillIndex		= 1010,
			SkillName		= "ps_potion",
			SkillLevel		= 6,
			PCLevelCap		= 20,
			Gold			= 0,
			Gem				= 8,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 300,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_potion",
		};
		_passiveSkills.Add(levelData217);

		// Potion level 7: 9 Gem, PotionPer1000 350.
		var levelData218 = new PassiveSkillLevelData
        {
			SkillIndex		= 1010,
			SkillName		= "ps_potion",
			SkillLevel		= 7,
			PCLevelCap		= 20,
			Gold			= 0,
			Gem				= 9,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 350,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_potion",
		};
		_passiveSkills.Add(levelData218);

		// Potion level 8: 10 Gem, PotionPer1000 400.
		var levelData219 = new PassiveSkillLevelData
        {
			SkillIndex		= 1010,
			SkillName		= "ps_potion",
			SkillLevel		= 8,
			PCLevelCap		= 20,
			Gold			= 0,
			Gem				= 10,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 400,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_potion",
		};
		_passiveSkills.Add(levelData219);

		// Potion level 9: 11 Gem, PotionPer1000 450.
		var levelData220 = new PassiveSkillLevelData
        {
			SkillIndex		= 1010,
			SkillName		= "ps_potion",
			SkillLevel		= 9,
			PCLevelCap		= 20,
			Gold			= 0,
			Gem				= 11,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 450,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_potion",
		};
		_passiveSkills.Add(levelData220);

		// Potion level 10: 12 Gem, PotionPer1000 500. The step is +50 throughout, so level n holds
		// 50n.
		var levelData221 = new PassiveSkillLevelData
        {
			SkillIndex		= 1010,
			SkillName		= "ps_potion",
			SkillLevel		= 10,
			PCLevelCap		= 20,
			Gold			= 0,
			Gem				= 12,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 0,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 500,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_potion",
		};
		// ps_potion's sums are 4900 Gold and 99 Gem.
		_passiveSkills.Add(levelData221);

		//Add Skill Lv.12
		var levelData222 = new PassiveSkillLevelData
        {
			SkillIndex		= 1007,
			SkillName		= "ps_mpregen",
			SkillLevel		= 1,
			PCLevelCap		= 30,
			Gold			= 1500,
			Gem				= 15,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 20,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_mpregen",
		};
		// Skill 1007, ps_mpregen, is the last passive and closes the third run, with PCLevelCap 30
		// and the ps_dodge Gold and Gem values; level 1 has MpRegenPer1000 20.
		_passiveSkills.Add(levelData222);

		// Mpregen level 2: 1600 Gold, 18 Gem, MpRegenPer1000 40.
		var levelData223 = new PassiveSkillLevelData
        {
			SkillIndex		= 1007,
			SkillName		= "ps_mpregen",
			SkillLevel		= 2,
			PCLevelCap		= 30,
			Gold			= 1600,
			Gem				= 18,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 40,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_mpregen",
		};
		_passiveSkills.Add(levelData223);

		// Mpregen level 3: 1800 Gold, 20 Gem, MpRegenPer1000 60.
		var levelData224 = new PassiveSkillLevelData
        {
			SkillIndex		= 1007,
			SkillName		= "ps_mpregen",
			SkillLevel		= 3,
			PCLevelCap		= 30,
			Gold			= 1800,
			Gem				= 20,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000			= 0,
			AddHp				= 0,
			AddMp				= 0,
			DodgePer1000		= 0,
			MpRegenPer1000		= 60,
			AttackPer1000		= 0,
			ResistPer1000		= 0,
			PotionPer1000		= 0,
			AddGoldPer1000		= 0,
			ArmorPer1000		= 0,
			Description			= "ps_mpregen",
		};
		_passiveSkills.Add(levelData224);

		// Mpregen level 4: 2000 Gold, 24 Gem, MpRegenPer1000 80.
		var levelData225 = new PassiveSkillLevelData
        {
			SkillIndex		= 1007,
			SkillName		= "ps_mpregen",
			SkillLevel		= 4,
			PCLevelCap		= 30,
			Gold			= 2000,
			Gem				= 24,
			DecRageReqCount	= 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 80,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_mpregen",
		};
		_passiveSkills.Add(levelData225);

		// Mpregen level 5: 2500 Gold, 28 Gem, MpRegenPer1000 100.
		var levelData226 = new PassiveSkillLevelData
        {
			SkillIndex		= 1007,
			SkillName		= "ps_mpregen",
			SkillLevel		= 5,
			PCLevelCap		= 30,
			Gold			= 2500,
			Gem				= 28,
			DecRageReqCount	= 0,
			AddRageDuration	= 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 100,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_mpregen",
		};
		_passiveSkills.Add(levelData226);

		// Mpregen level 6: 0 Gold, 9 Gem, MpRegenPer1000 120.
		var levelData227 = new PassiveSkillLevelData
        {
			SkillIndex		= 1007,
			SkillName		= "ps_mpregen",
			SkillLevel		= 6,
			PCLevelCap		= 30,
			Gold			= 0,
			Gem				= 9,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 120,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_mpregen",
		};
		_passiveSkills.Add(levelData227);

		// Mpregen level 7: 10 Gem, MpRegenPer1000 140.
		var levelData228 = new PassiveSkillLevelData
        {
			SkillIndex		= 1007,
			SkillName		= "ps_mpregen",
			SkillLevel		= 7,
			PCLevelCap		= 30,
			Gold			= 0,
			Gem				= 10,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 140,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_mpregen",
		};
		_passiveSkills.Add(levelData228);

		// Mpregen level 8: 11 Gem, MpRegenPer1000 160.
		var levelData229 = new PassiveSkillLevelData
        {
			SkillIndex		= 1007,
			SkillName		= "ps_mpregen",
			SkillLevel		= 8,
			PCLevelCap		= 30,
			Gold			= 0,
			Gem				= 11,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 160,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_mpregen",
		};
		_passiveSkills.Add(levelData229);

		// Mpregen level 9: 12 Gem, MpRegenPer1000 180.
		var levelData230 = new PassiveSkillLevelData
        {
			SkillIndex		= 1007,
			SkillName		= "ps_mpregen",
			SkillLevel		= 9,
			PCLevelCap		= 30,
			Gold			= 0,
			Gem				= 12,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 180,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_mpregen",
		};
		_passiveSkills.Add(levelData230);

		// Mpregen level 10: 13 Gem, MpRegenPer1000 200, a flat +20 per level.
		var levelData231 = new PassiveSkillLevelData
        {
			SkillIndex		= 1007,
			SkillName		= "ps_mpregen",
			SkillLevel		= 10,
			PCLevelCap		= 30,
			Gold			= 0,
			Gem				= 13,
			DecRageReqCount = 0,
			AddRageDuration = 0.0f,
			CritDmg1000		= 0,
			CritPer1000		= 0,
			AddHp			= 0,
			AddMp			= 0,
			DodgePer1000	= 0,
			MpRegenPer1000	= 200,
			AttackPer1000	= 0,
			ResistPer1000	= 0,
			PotionPer1000	= 0,
			AddGoldPer1000	= 0,
			ArmorPer1000	= 0,
			Description		= "ps_mpregen",
		};
		// Last Add of Init. _passiveSkills now holds 120 rows, one for each pair of index 1001 to
		// 1012 and level 1 to 10, so every pair in those ranges resolves and every pair outside
		// them logs and returns null.
		_passiveSkills.Add(levelData231);
		//[]Add skill to passive class. End
	}
}
