/*
 * Fills a list with sixty per-level stat entries for one mob kind, levels 1 through 60 in
 * ascending order, then stores an array made from that list in _table under the key 50. Each
 * MobLevelData is created, filled field by field and appended to _mobLevelDataList, which is
 * cleared first so that only these sixty entries reach the stored array. Attack, hp, armor, the
 * two attack probabilities and attackDelayRate hold steady across runs of levels and change at the
 * start of each run. From level 40 on, attack, hp and gainExp climb by about two percent per
 * level. Half of the sixteen fields carry the same value in every entry.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Hashtable = System.Collections.Hashtable;

public partial class TorchMobLevelTable : MonoBehaviour
{
	/// <summary>
	/// Works only through the fields _mobLevelDataList and _table; it takes no input and returns
	/// nothing. Entries go in with level 1 first, so the entry for a level sits at index level
	/// minus one in both the list and the stored array. For example, level 17 is at index 16.
	/// </summary>
	private void AddDarkPaganLevelData()
	{
		// _mobLevelDataList is a field, not a local. Without this Clear, any entries left from an
		// earlier fill would stay in front of level 1, shift every index and end up in the array
		// stored under key 50.
		_mobLevelDataList.Clear();

		// Level 1
		MobLevelData _1 = new MobLevelData();
		// level is set by hand rather than taken from the entry's position. If a block were moved
		// or inserted out of order, this field and the entry's index would no longer agree.
		_1.level = 1;
		// attack climbs in steps: 80, then 90, then 108 for levels 3 to 5, 113 at level 6, 189 for
		// levels 7 to 10 and 414 for levels 11 to 15. Only from level 40 does it rise at every
		// level.
		_1.attack = 80;
		// hp stays at 4320 for levels 1 to 6 and changes only where a new run begins: 7200 at
		// level 7, 17100 at 11, 26730 at 17, 37325 at 21 and 46073 at 26.
		_1.hp = 4320;
		// Apart from level itself, gainExp is the one field that rises at every level, from 397 at
		// level 1 to 6854 at level 60. The step between levels falls from 188 (level 1 to 2) to 62
		// (level 39 to 40), then grows again from level 41.
		_1.gainExp = 397;
		_1.attackSpeedRate = 1;
		// moveSpeed, attackSpeedRate, critProb, rangeAttackProb, decisionInterval, chanceToHit,
		// timeEarned and blockProb have the same value in all sixty entries. Only level, attack,
		// hp, gainExp, attackProb, specialAttackProb, attackDelayRate and armor differ between
		// levels.
		_1.moveSpeed = 2.5F;
		_1.critProb = 0.01F;
		// attackProb and specialAttackProb are equal at every level: 0.25 for levels 1 to 5, 0.3
		// for levels 6 to 10, and 0.35 from level 11 through 60.
		_1.attackProb = 0.25F;
		_1.rangeAttackProb = 0;
		_1.specialAttackProb = 0.25F;
		// attackDelayRate falls in three steps: 1.5 for levels 1 to 10, 1.2 for levels 11 to 20
		// and 1.1 for levels 21 to 60.
		_1.attackDelayRate = 1.5F;
		_1.decisionInterval = 1;
		_1.chanceToHit = 0;
		// armor equals the level for levels 1 to 10, stays at 10 through level 40, then rises to
		// 15 at level 41 and stays there to the end.
		_1.armor = 1;
		_1.timeEarned = 0;
		_1.blockProb = 0;
		// Each entry is added right after its fields are set, so list order follows the order of
		// the blocks in this method. Moving a block moves its entry to a different index.
		_mobLevelDataList.Add(_1);

		// Level 2
		MobLevelData _2 = new MobLevelData();
		_2.level = 2;
		// Level 2 differs from level 1 only in attack, gainExp and armor. hp and all the other
		// fields keep the level 1 values.
		_2.attack = 90;
		_2.hp = 4320;
		_2.gainExp = 585;
		_2.attackSpeedRate = 1;
		_2.moveSpeed = 2.5F;
		_2.critProb = 0.01F;
		_2.attackProb = 0.25F;
		_2.rangeAttackProb = 0;
		_2.specialAttackProb = 0.25F;
		_2.attackDelayRate = 1.5F;
		_2.decisionInterval = 1;
		_2.chanceToHit = 0;
		_2.armor = 2;
		_2.timeEarned = 0;
		_2.blockProb = 0;
		_mobLevelDataList.Add(_2);

		// Level 3
		MobLevelData _3 = new MobLevelData();
		_3.level = 3;
		// Attack 108 holds for levels 3 through 5. Levels 4 and 5 differ from level 3 only in
		// gainExp and armor.
		_3.attack = 108;
		_3.hp = 4320;
		_3.gainExp = 764;
		_3.attackSpeedRate = 1;
		_3.moveSpeed = 2.5F;
		_3.critProb = 0.01F;
		_3.attackProb = 0.25F;
		_3.rangeAttackProb = 0;
		_3.specialAttackProb = 0.25F;
		_3.attackDelayRate = 1.5F;
		_3.decisionInterval = 1;
		_3.chanceToHit = 0;
		_3.armor = 3;
		_3.timeEarned = 0;
		_3.blockProb = 0;
		_mobLevelDataList.Add(_3);

		// Level 4
		MobLevelData _4 = new MobLevelData();
		_4.level = 4;
		_4.attack = 108;
		_4.hp = 4320;
		_4.gainExp = 938;
		_4.attackSpeedRate = 1;
		_4.moveSpeed = 2.5F;
		_4.critProb = 0.01F;
		_4.attackProb = 0.25F;
		_4.rangeAttackProb = 0;
		_4.specialAttackProb = 0.25F;
		_4.attackDelayRate = 1.5F;
		_4.decisionInterval = 1;
		_4.chanceToHit = 0;
		_4.armor = 4;
		_4.timeEarned = 0;
		_4.blockProb = 0;
		_mobLevelDataList.Add(_4);

		// Level 5
		MobLevelData _5 = new MobLevelData();
		_5.level = 5;
		_5.attack = 108;
		_5.hp = 4320;
		_5.gainExp = 1105;
		_5.attackSpeedRate = 1;
		_5.moveSpeed = 2.5F;
		_5.critProb = 0.01F;
		_5.attackProb = 0.25F;
		_5.rangeAttackProb = 0;
		_5.specialAttackProb = 0.25F;
		_5.attackDelayRate = 1.5F;
		_5.decisionInterval = 1;
		_5.chanceToHit = 0;
		_5.armor = 5;
		_5.timeEarned = 0;
		_5.blockProb = 0;
		_mobLevelDataList.Add(_5);

		// Level 6
		MobLevelData _6 = new MobLevelData();
		_6.level = 6;
		// Level 6 keeps hp at 4320 but raises attack to 113 and both attack probabilities to 0.3.
		// This is the first change to those probabilities.
		_6.attack = 113;
		_6.hp = 4320;
		_6.gainExp = 1266;
		_6.attackSpeedRate = 1;
		_6.moveSpeed = 2.5F;
		_6.critProb = 0.01F;
		_6.attackProb = 0.3F;
		_6.rangeAttackProb = 0;
		_6.specialAttackProb = 0.3F;
		_6.attackDelayRate = 1.5F;
		_6.decisionInterval = 1;
		_6.chanceToHit = 0;
		_6.armor = 6;
		_6.timeEarned = 0;
		_6.blockProb = 0;
		_mobLevelDataList.Add(_6);

		// Level 7
		MobLevelData _7 = new MobLevelData();
		_7.level = 7;
		// Level 7 starts a new run with attack 189 and hp 7200. Both stay unchanged through level
		// 10, while armor keeps rising by one per level.
		_7.attack = 189;
		_7.hp = 7200;
		_7.gainExp = 1421;
		_7.attackSpeedRate = 1;
		_7.moveSpeed = 2.5F;
		_7.critProb = 0.01F;
		_7.attackProb = 0.3F;
		_7.rangeAttackProb = 0;
		_7.specialAttackProb = 0.3F;
		_7.attackDelayRate = 1.5F;
		_7.decisionInterval = 1;
		_7.chanceToHit = 0;
		_7.armor = 7;
		_7.timeEarned = 0;
		_7.blockProb = 0;
		_mobLevelDataList.Add(_7);

		// Level 8
		MobLevelData _8 = new MobLevelData();
		_8.level = 8;
		_8.attack = 189;
		_8.hp = 7200;
		_8.gainExp = 1572;
		_8.attackSpeedRate = 1;
		_8.moveSpeed = 2.5F;
		_8.critProb = 0.01F;
		_8.attackProb = 0.3F;
		_8.rangeAttackProb = 0;
		_8.specialAttackProb = 0.3F;
		_8.attackDelayRate = 1.5F;
		_8.decisionInterval = 1;
		_8.chanceToHit = 0;
		_8.armor = 8;
		_8.timeEarned = 0;
		_8.blockProb = 0;
		_mobLevelDataList.Add(_8);

		// Level 9
		MobLevelData _9 = new MobLevelData();
		_9.level = 9;
		_9.attack = 189;
		_9.hp = 7200;
		_9.gainExp = 1716;
		_9.attackSpeedRate = 1;
		_9.moveSpeed = 2.5F;
		_9.critProb = 0.01F;
		_9.attackProb = 0.3F;
		_9.rangeAttackProb = 0;
		_9.specialAttackProb = 0.3F;
		_9.attackDelayRate = 1.5F;
		_9.decisionInterval = 1;
		_9.chanceToHit = 0;
		_9.armor = 9;
		_9.timeEarned = 0;
		_9.blockProb = 0;
		_mobLevelDataList.Add(_9);

		// Level 10
		MobLevelData _a = new MobLevelData();
		_a.level = 10;
		_a.attack = 189;
		_a.hp = 7200;
		_a.gainExp = 1857;
		_a.attackSpeedRate = 1;
		_a.moveSpeed = 2.5F;
		_a.critProb = 0.01F;
		_a.attackProb = 0.3F;
		_a.rangeAttackProb = 0;
		_a.specialAttackProb = 0.3F;
		_a.attackDelayRate = 1.5F;
		_a.decisionInterval = 1;
		_a.chanceToHit = 0;
		_a.armor = 10;
		_a.timeEarned = 0;
		_a.blockProb = 0;
		_mobLevelDataList.Add(_a);

		// Level 11
		MobLevelData _b = new MobLevelData();
		_b.level = 11;
		// Level 11 changes several values at once: attack becomes 414, hp 17100, both
		// probabilities 0.35 and attackDelayRate 1.2. armor stays at the 10 reached at level 10,
		// so from here armor no longer equals the level.
		_b.attack = 414;
		_b.hp = 17100;
		_b.gainExp = 1992;
		_b.attackSpeedRate = 1;
		_b.moveSpeed = 2.5F;
		_b.critProb = 0.01F;
		_b.attackProb = 0.35F;
		_b.rangeAttackProb = 0;
		_b.specialAttackProb = 0.35F;
		_b.attackDelayRate = 1.2F;
		_b.decisionInterval = 1;
		_b.chanceToHit = 0;
		_b.armor = 10;
		_b.timeEarned = 0;
		_b.blockProb = 0;
		_mobLevelDataList.Add(_b);

		// Level 12
		MobLevelData _c = new MobLevelData();
		_c.level = 12;
		_c.attack = 414;
		_c.hp = 17100;
		_c.gainExp = 2123;
		_c.attackSpeedRate = 1;
		_c.moveSpeed = 2.5F;
		_c.critProb = 0.01F;
		_c.attackProb = 0.35F;
		_c.rangeAttackProb = 0;
		_c.specialAttackProb = 0.35F;
		_c.attackDelayRate = 1.2F;
		_c.decisionInterval = 1;
		_c.chanceToHit = 0;
		_c.armor = 10;
		_c.timeEarned = 0;
		_c.blockProb = 0;
		_mobLevelDataList.Add(_c);

		// Level 13
		MobLevelData _d = new MobLevelData();
		_d.level = 13;
		_d.attack = 414;
		_d.hp = 17100;
		_d.gainExp = 2250;
		_d.attackSpeedRate = 1;
		_d.moveSpeed = 2.5F;
		_d.critProb = 0.01F;
		_d.attackProb = 0.35F;
		_d.rangeAttackProb = 0;
		_d.specialAttackProb = 0.35F;
		_d.attackDelayRate = 1.2F;
		_d.decisionInterval = 1;
		_d.chanceToHit = 0;
		_d.armor = 10;
		_d.timeEarned = 0;
		_d.blockProb = 0;
		_mobLevelDataList.Add(_d);

		// Level 14
		MobLevelData _e = new MobLevelData();
		_e.level = 14;
		_e.attack = 414;
		_e.hp = 17100;
		_e.gainExp = 2373;
		_e.attackSpeedRate = 1;
		_e.moveSpeed = 2.5F;
		_e.critProb = 0.01F;
		_e.attackProb = 0.35F;
		_e.rangeAttackProb = 0;
		_e.specialAttackProb = 0.35F;
		_e.attackDelayRate = 1.2F;
		_e.decisionInterval = 1;
		_e.chanceToHit = 0;
		_e.armor = 10;
		_e.timeEarned = 0;
		_e.blockProb = 0;
		_mobLevelDataList.Add(_e);

		// Level 15
		MobLevelData _f = new MobLevelData();
		_f.level = 15;
		_f.attack = 414;
		_f.hp = 17100;
		_f.gainExp = 2492;
		_f.attackSpeedRate = 1;
		_f.moveSpeed = 2.5F;
		_f.critProb = 0.01F;
		_f.attackProb = 0.35F;
		_f.rangeAttackProb = 0;
		_f.specialAttackProb = 0.35F;
		_f.attackDelayRate = 1.2F;
		_f.decisionInterval = 1;
		_f.chanceToHit = 0;
		_f.armor = 10;
		_f.timeEarned = 0;
		_f.blockProb = 0;
		_mobLevelDataList.Add(_f);

		// Level 16
		MobLevelData _g = new MobLevelData();
		_g.level = 16;
		// Level 16 raises attack to 475 while hp stays at 17100. It is the only level with attack
		// 475, sitting between the 414 run of levels 11 to 15 and the 594 run of levels 17 to 20.
		_g.attack = 475;
		_g.hp = 17100;
		_g.gainExp = 2608;
		_g.attackSpeedRate = 1;
		_g.moveSpeed = 2.5F;
		_g.critProb = 0.01F;
		_g.attackProb = 0.35F;
		_g.rangeAttackProb = 0;
		_g.specialAttackProb = 0.35F;
		_g.attackDelayRate = 1.2F;
		_g.decisionInterval = 1;
		_g.chanceToHit = 0;
		_g.armor = 10;
		_g.timeEarned = 0;
		_g.blockProb = 0;
		_mobLevelDataList.Add(_g);

		// Level 17
		MobLevelData _h = new MobLevelData();
		_h.level = 17;
		// Level 17 starts a run of attack 594 and hp 26730. Both hold through level 20.
		_h.attack = 594;
		_h.hp = 26730;
		_h.gainExp = 2720;
		_h.attackSpeedRate = 1;
		_h.moveSpeed = 2.5F;
		_h.critProb = 0.01F;
		_h.attackProb = 0.35F;
		_h.rangeAttackProb = 0;
		_h.specialAttackProb = 0.35F;
		_h.attackDelayRate = 1.2F;
		_h.decisionInterval = 1;
		_h.chanceToHit = 0;
		_h.armor = 10;
		_h.timeEarned = 0;
		_h.blockProb = 0;
		_mobLevelDataList.Add(_h);

		// Level 18
		MobLevelData _i = new MobLevelData();
		_i.level = 18;
		_i.attack = 594;
		_i.hp = 26730;
		_i.gainExp = 2829;
		_i.attackSpeedRate = 1;
		_i.moveSpeed = 2.5F;
		_i.critProb = 0.01F;
		_i.attackProb = 0.35F;
		_i.rangeAttackProb = 0;
		_i.specialAttackProb = 0.35F;
		_i.attackDelayRate = 1.2F;
		_i.decisionInterval = 1;
		_i.chanceToHit = 0;
		_i.armor = 10;
		_i.timeEarned = 0;
		_i.blockProb = 0;
		_mobLevelDataList.Add(_i);

		// Level 19
		MobLevelData _j = new MobLevelData();
		_j.level = 19;
		_j.attack = 594;
		_j.hp = 26730;
		_j.gainExp = 2935;
		_j.attackSpeedRate = 1;
		_j.moveSpeed = 2.5F;
		_j.critProb = 0.01F;
		_j.attackProb = 0.35F;
		_j.rangeAttackProb = 0;
		_j.specialAttackProb = 0.35F;
		_j.attackDelayRate = 1.2F;
		_j.decisionInterval = 1;
		_j.chanceToHit = 0;
		_j.armor = 10;
		_j.timeEarned = 0;
		_j.blockProb = 0;
		_mobLevelDataList.Add(_j);

		// Level 20
		MobLevelData _k = new MobLevelData();
		_k.level = 20;
		_k.attack = 594;
		_k.hp = 26730;
		_k.gainExp = 3038;
		_k.attackSpeedRate = 1;
		_k.moveSpeed = 2.5F;
		_k.critProb = 0.01F;
		_k.attackProb = 0.35F;
		_k.rangeAttackProb = 0;
		_k.specialAttackProb = 0.35F;
		_k.attackDelayRate = 1.2F;
		_k.decisionInterval = 1;
		_k.chanceToHit = 0;
		_k.armor = 10;
		_k.timeEarned = 0;
		_k.blockProb = 0;
		_mobLevelDataList.Add(_k);

		// Level 21
		MobLevelData _l = new MobLevelData();
		_l.level = 21;
		// Level 21 starts a run of attack 830 and hp 37325. Both hold through level 25.
		_l.attack = 830;
		_l.hp = 37325;
		_l.gainExp = 3137;
		_l.attackSpeedRate = 1;
		_l.moveSpeed = 2.5F;
		_l.critProb = 0.01F;
		_l.attackProb = 0.35F;
		_l.rangeAttackProb = 0;
		_l.specialAttackProb = 0.35F;
		// attackDelayRate drops here to 1.1, its last value, and keeps it through level 60.
		_l.attackDelayRate = 1.1F;
		_l.decisionInterval = 1;
		_l.chanceToHit = 0;
		_l.armor = 10;
		_l.timeEarned = 0;
		_l.blockProb = 0;
		_mobLevelDataList.Add(_l);

		// Level 22
		MobLevelData _m = new MobLevelData();
		_m.level = 22;
		_m.attack = 830;
		_m.hp = 37325;
		_m.gainExp = 3235;
		_m.attackSpeedRate = 1;
		_m.moveSpeed = 2.5F;
		_m.critProb = 0.01F;
		_m.attackProb = 0.35F;
		_m.rangeAttackProb = 0;
		_m.specialAttackProb = 0.35F;
		_m.attackDelayRate = 1.1F;
		_m.decisionInterval = 1;
		_m.chanceToHit = 0;
		_m.armor = 10;
		_m.timeEarned = 0;
		_m.blockProb = 0;
		_mobLevelDataList.Add(_m);

		// Level 23
		MobLevelData _n = new MobLevelData();
		_n.level = 23;
		_n.attack = 830;
		_n.hp = 37325;
		_n.gainExp = 3329;
		_n.attackSpeedRate = 1;
		_n.moveSpeed = 2.5F;
		_n.critProb = 0.01F;
		_n.attackProb = 0.35F;
		_n.rangeAttackProb = 0;
		_n.specialAttackProb = 0.35F;
		_n.attackDelayRate = 1.1F;
		_n.decisionInterval = 1;
		_n.chanceToHit = 0;
		_n.armor = 10;
		_n.timeEarned = 0;
		_n.blockProb = 0;
		_mobLevelDataList.Add(_n);

		// Level 24
		MobLevelData _o = new MobLevelData();
		_o.level = 24;
		_o.attack = 830;
		_o.hp = 37325;
		_o.gainExp = 3421;
		_o.attackSpeedRate = 1;
		_o.moveSpeed = 2.5F;
		_o.critProb = 0.01F;
		_o.attackProb = 0.35F;
		_o.rangeAttackProb = 0;
		_o.specialAttackProb = 0.35F;
		_o.attackDelayRate = 1.1F;
		_o.decisionInterval = 1;
		_o.chanceToHit = 0;
		_o.armor = 10;
		_o.timeEarned = 0;
		_o.blockProb = 0;
		_mobLevelDataList.Add(_o);

		// Level 25
		MobLevelData _p = new MobLevelData();
		_p.level = 25;
		_p.attack = 830;
		_p.hp = 37325;
		_p.gainExp = 3510;
		_p.attackSpeedRate = 1;
		_p.moveSpeed = 2.5F;
		_p.critProb = 0.01F;
		_p.attackProb = 0.35F;
		_p.rangeAttackProb = 0;
		_p.specialAttackProb = 0.35F;
		_p.attackDelayRate = 1.1F;
		_p.decisionInterval = 1;
		_p.chanceToHit = 0;
		_p.armor = 10;
		_p.timeEarned = 0;
		_p.blockProb = 0;
		_mobLevelDataList.Add(_p);

		// Level 26
		MobLevelData _q = new MobLevelData();
		_q.level = 26;
		// Level 26 sets attack to 1024 and hp to 46073. Attack holds through level 29 and hp
		// through level 30.
		_q.attack = 1024;
		_q.hp = 46073;
		_q.gainExp = 3597;
		_q.attackSpeedRate = 1;
		_q.moveSpeed = 2.5F;
		_q.critProb = 0.01F;
		_q.attackProb = 0.35F;
		_q.rangeAttackProb = 0;
		_q.specialAttackProb = 0.35F;
		_q.attackDelayRate = 1.1F;
		_q.decisionInterval = 1;
		_q.chanceToHit = 0;
		_q.armor = 10;
		_q.timeEarned = 0;
		_q.blockProb = 0;
		_mobLevelDataList.Add(_q);

		// Level 27
		MobLevelData _r = new MobLevelData();
		_r.level = 27;
		_r.attack = 1024;
		_r.hp = 46073;
		_r.gainExp = 3682;
		_r.attackSpeedRate = 1;
		_r.moveSpeed = 2.5F;
		_r.critProb = 0.01F;
		_r.attackProb = 0.35F;
		_r.rangeAttackProb = 0;
		_r.specialAttackProb = 0.35F;
		_r.attackDelayRate = 1.1F;
		_r.decisionInterval = 1;
		_r.chanceToHit = 0;
		_r.armor = 10;
		_r.timeEarned = 0;
		_r.blockProb = 0;
		_mobLevelDataList.Add(_r);

		// Level 28
		MobLevelData _s = new MobLevelData();
		_s.level = 28;
		_s.attack = 1024;
		_s.hp = 46073;
		_s.gainExp = 3765;
		_s.attackSpeedRate = 1;
		_s.moveSpeed = 2.5F;
		_s.critProb = 0.01F;
		_s.attackProb = 0.35F;
		_s.rangeAttackProb = 0;
		_s.specialAttackProb = 0.35F;
		_s.attackDelayRate = 1.1F;
		_s.decisionInterval = 1;
		_s.chanceToHit = 0;
		_s.armor = 10;
		_s.timeEarned = 0;
		_s.blockProb = 0;
		_mobLevelDataList.Add(_s);

		// Level 29
		MobLevelData _t = new MobLevelData();
		_t.level = 29;
		_t.attack = 1024;
		_t.hp = 46073;
		_t.gainExp = 3845;
		_t.attackSpeedRate = 1;
		_t.moveSpeed = 2.5F;
		_t.critProb = 0.01F;
		_t.attackProb = 0.35F;
		_t.rangeAttackProb = 0;
		_t.specialAttackProb = 0.35F;
		_t.attackDelayRate = 1.1F;
		_t.decisionInterval = 1;
		_t.chanceToHit = 0;
		_t.armor = 10;
		_t.timeEarned = 0;
		_t.blockProb = 0;
		_mobLevelDataList.Add(_t);

		// Level 30
		MobLevelData _u = new MobLevelData();
		_u.level = 30;
		// At level 30, attack rises from 1024 to 4624 while hp stays at 46073. hp moves to 52391
		// only at level 31, so here the attack and hp runs start at different levels.
		_u.attack = 4624;
		_u.hp = 46073;
		_u.gainExp = 3924;
		_u.attackSpeedRate = 1;
		_u.moveSpeed = 2.5F;
		_u.critProb = 0.01F;
		_u.attackProb = 0.35F;
		_u.rangeAttackProb = 0;
		_u.specialAttackProb = 0.35F;
		_u.attackDelayRate = 1.1F;
		_u.decisionInterval = 1;
		_u.chanceToHit = 0;
		_u.armor = 10;
		_u.timeEarned = 0;
		_u.blockProb = 0;
		_mobLevelDataList.Add(_u);

		// Level 31
		MobLevelData _v = new MobLevelData();
		_v.level = 31;
		_v.attack = 4624;
		// hp 52391 holds for levels 31 to 35, alongside attack 4624 carried over from level 30.
		_v.hp = 52391;
		_v.gainExp = 4000;
		_v.attackSpeedRate = 1;
		_v.moveSpeed = 2.5F;
		_v.critProb = 0.01F;
		_v.attackProb = 0.35F;
		_v.rangeAttackProb = 0;
		_v.specialAttackProb = 0.35F;
		_v.attackDelayRate = 1.1F;
		_v.decisionInterval = 1;
		_v.chanceToHit = 0;
		_v.armor = 10;
		_v.timeEarned = 0;
		_v.blockProb = 0;
		_mobLevelDataList.Add(_v);

		// Level 32
		MobLevelData _w = new MobLevelData();
		_w.level = 32;
		_w.attack = 4624;
		_w.hp = 52391;
		_w.gainExp = 4075;
		_w.attackSpeedRate = 1;
		_w.moveSpeed = 2.5F;
		_w.critProb = 0.01F;
		_w.attackProb = 0.35F;
		_w.rangeAttackProb = 0;
		_w.specialAttackProb = 0.35F;
		_w.attackDelayRate = 1.1F;
		_w.decisionInterval = 1;
		_w.chanceToHit = 0;
		_w.armor = 10;
		_w.timeEarned = 0;
		_w.blockProb = 0;
		_mobLevelDataList.Add(_w);

		// Level 33
		MobLevelData _x = new MobLevelData();
		_x.level = 33;
		_x.attack = 4624;
		_x.hp = 52391;
		_x.gainExp = 4148;
		_x.attackSpeedRate = 1;
		_x.moveSpeed = 2.5F;
		_x.critProb = 0.01F;
		_x.attackProb = 0.35F;
		_x.rangeAttackProb = 0;
		_x.specialAttackProb = 0.35F;
		_x.attackDelayRate = 1.1F;
		_x.decisionInterval = 1;
		_x.chanceToHit = 0;
		_x.armor = 10;
		_x.timeEarned = 0;
		_x.blockProb = 0;
		_mobLevelDataList.Add(_x);

		// Level 34
		MobLevelData _y = new MobLevelData();
		_y.level = 34;
		_y.attack = 4624;
		_y.hp = 52391;
		_y.gainExp = 4219;
		_y.attackSpeedRate = 1;
		_y.moveSpeed = 2.5F;
		_y.critProb = 0.01F;
		_y.attackProb = 0.35F;
		_y.rangeAttackProb = 0;
		_y.specialAttackProb = 0.35F;
		_y.attackDelayRate = 1.1F;
		_y.decisionInterval = 1;
		_y.chanceToHit = 0;
		_y.armor = 10;
		_y.timeEarned = 0;
		_y.blockProb = 0;
		_mobLevelDataList.Add(_y);

		// Level 35
		MobLevelData _z = new MobLevelData();
		_z.level = 35;
		_z.attack = 4624;
		_z.hp = 52391;
		_z.gainExp = 4288;
		_z.attackSpeedRate = 1;
		_z.moveSpeed = 2.5F;
		_z.critProb = 0.01F;
		_z.attackProb = 0.35F;
		_z.rangeAttackProb = 0;
		_z.specialAttackProb = 0.35F;
		_z.attackDelayRate = 1.1F;
		_z.decisionInterval = 1;
		_z.chanceToHit = 0;
		_z.armor = 10;
		_z.timeEarned = 0;
		_z.blockProb = 0;
		_mobLevelDataList.Add(_z);

		// Level 36
		MobLevelData _A = new MobLevelData();
		_A.level = 36;
		// Level 36 sets attack to 5373, which holds through level 39, and hp to 63569. hp changes
		// again at level 38 to 70632, so hp and attack runs no longer line up here.
		_A.attack = 5373;
		_A.hp = 63569;
		_A.gainExp = 4356;
		_A.attackSpeedRate = 1;
		_A.moveSpeed = 2.5F;
		_A.critProb = 0.01F;
		_A.attackProb = 0.35F;
		_A.rangeAttackProb = 0;
		_A.specialAttackProb = 0.35F;
		_A.attackDelayRate = 1.1F;
		_A.decisionInterval = 1;
		_A.chanceToHit = 0;
		_A.armor = 10;
		_A.timeEarned = 0;
		_A.blockProb = 0;
		_mobLevelDataList.Add(_A);

		// Level 37
		MobLevelData _B = new MobLevelData();
		_B.level = 37;
		_B.attack = 5373;
		_B.hp = 63569;
		_B.gainExp = 4422;
		_B.attackSpeedRate = 1;
		_B.moveSpeed = 2.5F;
		_B.critProb = 0.01F;
		_B.attackProb = 0.35F;
		_B.rangeAttackProb = 0;
		_B.specialAttackProb = 0.35F;
		_B.attackDelayRate = 1.1F;
		_B.decisionInterval = 1;
		_B.chanceToHit = 0;
		_B.armor = 10;
		_B.timeEarned = 0;
		_B.blockProb = 0;
		_mobLevelDataList.Add(_B);

		// Level 38
		MobLevelData _C = new MobLevelData();
		_C.level = 38;
		_C.attack = 5373;
		_C.hp = 70632;
		_C.gainExp = 4488;
		_C.attackSpeedRate = 1;
		_C.moveSpeed = 2.5F;
		_C.critProb = 0.01F;
		_C.attackProb = 0.35F;
		_C.rangeAttackProb = 0;
		_C.specialAttackProb = 0.35F;
		_C.attackDelayRate = 1.1F;
		_C.decisionInterval = 1;
		_C.chanceToHit = 0;
		_C.armor = 10;
		_C.timeEarned = 0;
		_C.blockProb = 0;
		_mobLevelDataList.Add(_C);

		// Level 39
		MobLevelData _D = new MobLevelData();
		_D.level = 39;
		_D.attack = 5373;
		_D.hp = 70632;
		_D.gainExp = 4551;
		_D.attackSpeedRate = 1;
		_D.moveSpeed = 2.5F;
		_D.critProb = 0.01F;
		_D.attackProb = 0.35F;
		_D.rangeAttackProb = 0;
		_D.specialAttackProb = 0.35F;
		_D.attackDelayRate = 1.1F;
		_D.decisionInterval = 1;
		_D.chanceToHit = 0;
		_D.armor = 10;
		_D.timeEarned = 0;
		_D.blockProb = 0;
		_mobLevelDataList.Add(_D);

		// Level 40
		MobLevelData _E = new MobLevelData();
		_E.level = 40;
		// Level 40 raises attack to 5495 and hp to 71227, both by small amounts. From this level
		// on, attack rises at every level.
		_E.attack = 5495;
		_E.hp = 71227;
		_E.gainExp = 4613;
		_E.attackSpeedRate = 1;
		_E.moveSpeed = 2.5F;
		_E.critProb = 0.01F;
		_E.attackProb = 0.35F;
		_E.rangeAttackProb = 0;
		_E.specialAttackProb = 0.35F;
		_E.attackDelayRate = 1.1F;
		_E.decisionInterval = 1;
		_E.chanceToHit = 0;
		_E.armor = 10;
		_E.timeEarned = 0;
		_E.blockProb = 0;
		_mobLevelDataList.Add(_E);

		// Level 41
		MobLevelData _F = new MobLevelData();
		_F.level = 41;
		// From level 41 to 60, attack grows by about two percent per level. For example, 5605 ×
		// 1.02 = 5717.1 gives level 42's 5717. The values are close to, but not all exactly, a
		// chain of ×1.02 with rounding: 7108 × 1.02 = 7250.16, while level 54 holds 7251.
		_F.attack = 5605;
		// hp jumps from 71227 to 82852 at level 41, about 16 percent. From there it grows by about
		// two percent per level; for example, 82852 × 1.02 = 84509.04 matches level 42's 84509.
		_F.hp = 82852;
		// gainExp grows by 92 here (4613 to 4705), after the step between levels had fallen to 62
		// at level 40. From here each value is close to 1.02 times the last; for example, 4705 ×
		// 1.02 = 4799.1 matches level 42's 4799.
		_F.gainExp = 4705;
		_F.attackSpeedRate = 1;
		_F.moveSpeed = 2.5F;
		_F.critProb = 0.01F;
		_F.attackProb = 0.35F;
		_F.rangeAttackProb = 0;
		_F.specialAttackProb = 0.35F;
		_F.attackDelayRate = 1.1F;
		_F.decisionInterval = 1;
		_F.chanceToHit = 0;
		// armor becomes 15 here and keeps that value through level 60. This is its only change
		// after level 10.
		_F.armor = 15;
		_F.timeEarned = 0;
		_F.blockProb = 0;
		_mobLevelDataList.Add(_F);

		// Level 42
		MobLevelData _G = new MobLevelData();
		_G.level = 42;
		_G.attack = 5717;
		_G.hp = 84509;
		_G.gainExp = 4799;
		_G.attackSpeedRate = 1;
		_G.moveSpeed = 2.5F;
		_G.critProb = 0.01F;
		_G.attackProb = 0.35F;
		_G.rangeAttackProb = 0;
		_G.specialAttackProb = 0.35F;
		_G.attackDelayRate = 1.1F;
		_G.decisionInterval = 1;
		_G.chanceToHit = 0;
		_G.armor = 15;
		_G.timeEarned = 0;
		_G.blockProb = 0;
		_mobLevelDataList.Add(_G);

		// Level 43
		MobLevelData _H = new MobLevelData();
		_H.level = 43;
		_H.attack = 5831;
		_H.hp = 86199;
		_H.gainExp = 4895;
		_H.attackSpeedRate = 1;
		_H.moveSpeed = 2.5F;
		_H.critProb = 0.01F;
		_H.attackProb = 0.35F;
		_H.rangeAttackProb = 0;
		_H.specialAttackProb = 0.35F;
		_H.attackDelayRate = 1.1F;
		_H.decisionInterval = 1;
		_H.chanceToHit = 0;
		_H.armor = 15;
		_H.timeEarned = 0;
		_H.blockProb = 0;
		_mobLevelDataList.Add(_H);

		// Level 44
		MobLevelData _I = new MobLevelData();
		_I.level = 44;
		_I.attack = 5948;
		_I.hp = 87923;
		_I.gainExp = 4993;
		_I.attackSpeedRate = 1;
		_I.moveSpeed = 2.5F;
		_I.critProb = 0.01F;
		_I.attackProb = 0.35F;
		_I.rangeAttackProb = 0;
		_I.specialAttackProb = 0.35F;
		_I.attackDelayRate = 1.1F;
		_I.decisionInterval = 1;
		_I.chanceToHit = 0;
		_I.armor = 15;
		_I.timeEarned = 0;
		_I.blockProb = 0;
		_mobLevelDataList.Add(_I);

		// Level 45
		MobLevelData _J = new MobLevelData();
		_J.level = 45;
		_J.attack = 6067;
		_J.hp = 89681;
		_J.gainExp = 5093;
		_J.attackSpeedRate = 1;
		_J.moveSpeed = 2.5F;
		_J.critProb = 0.01F;
		_J.attackProb = 0.35F;
		_J.rangeAttackProb = 0;
		_J.specialAttackProb = 0.35F;
		_J.attackDelayRate = 1.1F;
		_J.decisionInterval = 1;
		_J.chanceToHit = 0;
		_J.armor = 15;
		_J.timeEarned = 0;
		_J.blockProb = 0;
		_mobLevelDataList.Add(_J);

		// Level 46
		MobLevelData _K = new MobLevelData();
		_K.level = 46;
		_K.attack = 6188;
		_K.hp = 91475;
		_K.gainExp = 5195;
		_K.attackSpeedRate = 1;
		_K.moveSpeed = 2.5F;
		_K.critProb = 0.01F;
		_K.attackProb = 0.35F;
		_K.rangeAttackProb = 0;
		_K.specialAttackProb = 0.35F;
		_K.attackDelayRate = 1.1F;
		_K.decisionInterval = 1;
		_K.chanceToHit = 0;
		_K.armor = 15;
		_K.timeEarned = 0;
		_K.blockProb = 0;
		_mobLevelDataList.Add(_K);

		// Level 47
		MobLevelData _L = new MobLevelData();
		_L.level = 47;
		_L.attack = 6312;
		_L.hp = 93304;
		_L.gainExp = 5299;
		_L.attackSpeedRate = 1;
		_L.moveSpeed = 2.5F;
		_L.critProb = 0.01F;
		_L.attackProb = 0.35F;
		_L.rangeAttackProb = 0;
		_L.specialAttackProb = 0.35F;
		_L.attackDelayRate = 1.1F;
		_L.decisionInterval = 1;
		_L.chanceToHit = 0;
		_L.armor = 15;
		_L.timeEarned = 0;
		_L.blockProb = 0;
		_mobLevelDataList.Add(_L);

		// Level 48
		MobLevelData _M = new MobLevelData();
		_M.level = 48;
		_M.attack = 6438;
		_M.hp = 95170;
		_M.gainExp = 5405;
		_M.attackSpeedRate = 1;
		_M.moveSpeed = 2.5F;
		_M.critProb = 0.01F;
		_M.attackProb = 0.35F;
		_M.rangeAttackProb = 0;
		_M.specialAttackProb = 0.35F;
		_M.attackDelayRate = 1.1F;
		_M.decisionInterval = 1;
		_M.chanceToHit = 0;
		_M.armor = 15;
		_M.timeEarned = 0;
		_M.blockProb = 0;
		_mobLevelDataList.Add(_M);

		// Level 49
		MobLevelData _N = new MobLevelData();
		_N.level = 49;
		_N.attack = 6567;
		_N.hp = 97074;
		_N.gainExp = 5513;
		_N.attackSpeedRate = 1;
		_N.moveSpeed = 2.5F;
		_N.critProb = 0.01F;
		_N.attackProb = 0.35F;
		_N.rangeAttackProb = 0;
		_N.specialAttackProb = 0.35F;
		_N.attackDelayRate = 1.1F;
		_N.decisionInterval = 1;
		_N.chanceToHit = 0;
		_N.armor = 15;
		_N.timeEarned = 0;
		_N.blockProb = 0;
		_mobLevelDataList.Add(_N);

		// Level 50
		MobLevelData _O = new MobLevelData();
		_O.level = 50;
		_O.attack = 6698;
		_O.hp = 99015;
		_O.gainExp = 5623;
		_O.attackSpeedRate = 1;
		_O.moveSpeed = 2.5F;
		_O.critProb = 0.01F;
		_O.attackProb = 0.35F;
		_O.rangeAttackProb = 0;
		_O.specialAttackProb = 0.35F;
		_O.attackDelayRate = 1.1F;
		_O.decisionInterval = 1;
		_O.chanceToHit = 0;
		_O.armor = 15;
		_O.timeEarned = 0;
		_O.blockProb = 0;
		_mobLevelDataList.Add(_O);

		// Level 51
		MobLevelData _P = new MobLevelData();
		_P.level = 51;
		// hp passes 100000 here (100996) and keeps growing to 120699 at level 60. It is the
		// largest value any field reaches in this table.
		_P.attack = 6832;
		_P.hp = 100996;
		_P.gainExp = 5736;
		_P.attackSpeedRate = 1;
		_P.moveSpeed = 2.5F;
		_P.critProb = 0.01F;
		_P.attackProb = 0.35F;
		_P.rangeAttackProb = 0;
		_P.specialAttackProb = 0.35F;
		_P.attackDelayRate = 1.1F;
		_P.decisionInterval = 1;
		_P.chanceToHit = 0;
		_P.armor = 15;
		_P.timeEarned = 0;
		_P.blockProb = 0;
		_mobLevelDataList.Add(_P);

		// Level 52
		MobLevelData _Q = new MobLevelData();
		_Q.level = 52;
		_Q.attack = 6969;
		_Q.hp = 103015;
		_Q.gainExp = 5850;
		_Q.attackSpeedRate = 1;
		_Q.moveSpeed = 2.5F;
		_Q.critProb = 0.01F;
		_Q.attackProb = 0.35F;
		_Q.rangeAttackProb = 0;
		_Q.specialAttackProb = 0.35F;
		_Q.attackDelayRate = 1.1F;
		_Q.decisionInterval = 1;
		_Q.chanceToHit = 0;
		_Q.armor = 15;
		_Q.timeEarned = 0;
		_Q.blockProb = 0;
		_mobLevelDataList.Add(_Q);

		// Level 53
		MobLevelData _R = new MobLevelData();
		_R.level = 53;
		_R.attack = 7108;
		_R.hp = 105076;
		_R.gainExp = 5967;
		_R.attackSpeedRate = 1;
		_R.moveSpeed = 2.5F;
		_R.critProb = 0.01F;
		_R.attackProb = 0.35F;
		_R.rangeAttackProb = 0;
		_R.specialAttackProb = 0.35F;
		_R.attackDelayRate = 1.1F;
		_R.decisionInterval = 1;
		_R.chanceToHit = 0;
		_R.armor = 15;
		_R.timeEarned = 0;
		_R.blockProb = 0;
		_mobLevelDataList.Add(_R);

		// Level 54
		MobLevelData _S = new MobLevelData();
		_S.level = 54;
		_S.attack = 7251;
		_S.hp = 107177;
		_S.gainExp = 6087;
		_S.attackSpeedRate = 1;
		_S.moveSpeed = 2.5F;
		_S.critProb = 0.01F;
		_S.attackProb = 0.35F;
		_S.rangeAttackProb = 0;
		_S.specialAttackProb = 0.35F;
		_S.attackDelayRate = 1.1F;
		_S.decisionInterval = 1;
		_S.chanceToHit = 0;
		_S.armor = 15;
		_S.timeEarned = 0;
		_S.blockProb = 0;
		_mobLevelDataList.Add(_S);

		// Level 55
		MobLevelData _T = new MobLevelData();
		_T.level = 55;
		_T.attack = 7396;
		_T.hp = 109321;
		_T.gainExp = 6208;
		_T.attackSpeedRate = 1;
		_T.moveSpeed = 2.5F;
		_T.critProb = 0.01F;
		_T.attackProb = 0.35F;
		_T.rangeAttackProb = 0;
		_T.specialAttackProb = 0.35F;
		_T.attackDelayRate = 1.1F;
		_T.decisionInterval = 1;
		_T.chanceToHit = 0;
		_T.armor = 15;
		_T.timeEarned = 0;
		_T.blockProb = 0;
		_mobLevelDataList.Add(_T);

		// Level 56
		MobLevelData _U = new MobLevelData();
		_U.level = 56;
		_U.attack = 7543;
		_U.hp = 111507;
		_U.gainExp = 6332;
		_U.attackSpeedRate = 1;
		_U.moveSpeed = 2.5F;
		_U.critProb = 0.01F;
		_U.attackProb = 0.35F;
		_U.rangeAttackProb = 0;
		_U.specialAttackProb = 0.35F;
		_U.attackDelayRate = 1.1F;
		_U.decisionInterval = 1;
		_U.chanceToHit = 0;
		_U.armor = 15;
		_U.timeEarned = 0;
		_U.blockProb = 0;
		_mobLevelDataList.Add(_U);

		// Level 57
		MobLevelData _V = new MobLevelData();
		_V.level = 57;
		_V.attack = 7694;
		_V.hp = 113737;
		_V.gainExp = 6459;
		_V.attackSpeedRate = 1;
		_V.moveSpeed = 2.5F;
		_V.critProb = 0.01F;
		_V.attackProb = 0.35F;
		_V.rangeAttackProb = 0;
		_V.specialAttackProb = 0.35F;
		_V.attackDelayRate = 1.1F;
		_V.decisionInterval = 1;
		_V.chanceToHit = 0;
		_V.armor = 15;
		_V.timeEarned = 0;
		_V.blockProb = 0;
		_mobLevelDataList.Add(_V);

		// Level 58
		MobLevelData _W = new MobLevelData();
		_W.level = 58;
		_W.attack = 7848;
		_W.hp = 116012;
		_W.gainExp = 6588;
		_W.attackSpeedRate = 1;
		_W.moveSpeed = 2.5F;
		_W.critProb = 0.01F;
		_W.attackProb = 0.35F;
		_W.rangeAttackProb = 0;
		_W.specialAttackProb = 0.35F;
		_W.attackDelayRate = 1.1F;
		_W.decisionInterval = 1;
		_W.chanceToHit = 0;
		_W.armor = 15;
		_W.timeEarned = 0;
		_W.blockProb = 0;
		_mobLevelDataList.Add(_W);

		// Level 59
		MobLevelData _X = new MobLevelData();
		_X.level = 59;
		_X.attack = 8005;
		_X.hp = 118332;
		_X.gainExp = 6720;
		_X.attackSpeedRate = 1;
		_X.moveSpeed = 2.5F;
		_X.critProb = 0.01F;
		_X.attackProb = 0.35F;
		_X.rangeAttackProb = 0;
		_X.specialAttackProb = 0.35F;
		_X.attackDelayRate = 1.1F;
		_X.decisionInterval = 1;
		_X.chanceToHit = 0;
		_X.armor = 15;
		_X.timeEarned = 0;
		_X.blockProb = 0;
		_mobLevelDataList.Add(_X);

		// Level 60
		MobLevelData _Y = new MobLevelData();
		_Y.level = 60;
		// Level 60 is the last entry, so the stored array has sixty elements: index 0 for level 1
		// and index 59 for level 60. Its attack of 8165 is close to 8005 × 1.02 = 8165.1.
		_Y.attack = 8165;
		_Y.hp = 120699;
		// 6720 × 1.02 = 6854.4, which rounds to this level's 6854. This follows the same
		// two-percent growth that gainExp has shown since level 41.
		_Y.gainExp = 6854;
		_Y.attackSpeedRate = 1;
		_Y.moveSpeed = 2.5F;
		_Y.critProb = 0.01F;
		_Y.attackProb = 0.35F;
		_Y.rangeAttackProb = 0;
		_Y.specialAttackProb = 0.35F;
		_Y.attackDelayRate = 1.1F;
		_Y.decisionInterval = 1;
		_Y.chanceToHit = 0;
		_Y.armor = 15;
		_Y.timeEarned = 0;
		_Y.blockProb = 0;
		// This Add puts the sixtieth entry in the list. Nothing below adds more, so the list holds
		// exactly these sixty entries when the array is made.
		_mobLevelDataList.Add(_Y);

		// ToArray builds a new array from the list's current entries, so a later Clear or Add on
		// _mobLevelDataList does not change the array stored here. The key is the literal 50, not
		// the highest level 60, so a lookup in _table must use 50 to reach these sixty entries.
		_table.Add(50, _mobLevelDataList.ToArray());
	}
}
