/*
 * Builds a fixed table of item quests in code on first use and looks them up by numeric id.
 * GetQuestData calls Init while the shared static dictionary is still null, then returns the
 * matching entry, or null for an unknown id. Init fills each entry with an id, a key, an integer
 * type taken from ItemQuestType, a target count, a gem value and a description built from a
 * string-table template and that count. The two entries with ids 26 and 27 also get a list of race
 * ids.
 */
using UnityEngine;
using System.Collections.Generic;

public class TorchItemQuestTable
{
	/// <summary>
	/// Null until the first GetQuestData call; after Init it holds 27 entries keyed by their own
	/// _id, from 1 to 27 with no gaps. It is static, so all callers share the same entries.
	/// </summary>
	private static Dictionary<int, TorchItemDef.ItemQuestData> _data;

	/// <summary>
	/// These values are not used directly in this class; each entry stores the matching integer in
	/// _type instead, for example 2 for e_DeathMatchPlay.
	/// </summary>
	public enum ItemQuestType
	{
		e_SingleTimeAttackClear	= 0,		// 싱글타임 어택 클리어
		e_MultiTimeAttackWave	= 1,		// 멀티타임 어택 웨이브 클리어
		e_DeathMatchPlay		= 2,		// 대전 플레이
		e_DeathMatchWin			= 3,		// 대전 승리
		e_RageCombo				= 4,		// 레이지 콤보
		e_Resurrect				= 5,		// 부활(와이번, 비홀더)
		e_EnchantLevel			= 6,		// 인챈트 Lv
		e_MobKillCount			= 7,		// 몬스터 킬 수
		e_BossKillCount			= 8,		// 보스 킬 수
		e_ChampionKillCount		= 9,		// 챔피언 킬 수
		e_DailyPlay				= 10,		// 데일리 플레이
	}

	/// <summary>
	/// Looks up one entry, building the table lazily on the first call. For example,
	/// GetQuestData(9) returns the entry with count 50 and gem 10, while GetQuestData(0) or
	/// GetQuestData(28) returns null because no entry uses those ids.
	/// </summary>
	public static TorchItemDef.ItemQuestData GetQuestData(int questId)
	{
		if( _data == null )
			Init();

		// ContainsKey guards the indexer, so a missing id returns null instead of throwing
		// KeyNotFoundException.
		if( !_data.ContainsKey(questId) )
			return null;

		return _data[questId];
	}

	/// <summary>
	/// 준비.
	/// </summary>
	private static void Init()
	{
		// A second guard inside Init, so a direct call after the table exists does not rebuild it
		// and replace the shared dictionary.
		if( _data != null )
			return;

		// The dictionary is assigned before it is filled. If any step below throws, _data stays
		// non-null but only partly filled, and later calls will not run Init again.
		_data = new Dictionary<int, TorchItemDef.ItemQuestData>();

		#region *TIMEATTACK

		// Every entry follows the same pattern. Its _id must be unique, because Dictionary.Add
		// throws ArgumentException on a duplicate key, and its _type must equal the ItemQuestType
		// value of its group.
		TorchItemDef.ItemQuestData ta2 = new TorchItemDef.ItemQuestData();
		ta2._id = 1;
		ta2._key = "iq_sta2";
		ta2._type = 0;
		ta2._count = 2;
		ta2._gem = 2;
		// The template is read from TorchStringTable when Init runs, and _count is passed as
		// format argument {0}. The finished text is stored once, so TorchStringTable.Instance must
		// be ready before the first lookup. A template with a malformed format item makes
		// string.Format throw FormatException.
		ta2._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_sta_a"), ta2._count);
		_data.Add(ta2._id, ta2);

		TorchItemDef.ItemQuestData ta15 = new TorchItemDef.ItemQuestData();
		ta15._id = 2;
		ta15._key = "iq_sta15";
		ta15._type = 0;
		ta15._count = 15;
		ta15._gem = 2;
		ta15._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_sta_a"), ta15._count);
		_data.Add(ta15._id, ta15);

		#endregion

		#region *MULTITIMEATTACK

		// Type 1 (e_MultiTimeAttackWave). The three entries rise from 10 to 20 in count and from 2
		// to 4 in gem.
		TorchItemDef.ItemQuestData mta10 = new TorchItemDef.ItemQuestData();
		mta10._id = 3;
		mta10._key = "iq_mta10";
		mta10._type = 1;
		mta10._count = 10;
		mta10._gem = 2;
		mta10._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_mta_a"), mta10._count);
		_data.Add(mta10._id, mta10);

		TorchItemDef.ItemQuestData mta15 = new TorchItemDef.ItemQuestData();
		mta15._id = 4;
		mta15._key = "iq_mta15";
		mta15._type = 1;
		mta15._count = 15;
		mta15._gem = 3;
		mta15._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_mta_a"), mta15._count);
		_data.Add(mta15._id, mta15);

		TorchItemDef.ItemQuestData mta20 = new TorchItemDef.ItemQuestData();
		mta20._id = 5;
		mta20._key = "iq_mta20";
		mta20._type = 1;
		mta20._count = 20;
		mta20._gem = 4;
		mta20._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_mta_a"), mta20._count);
		_data.Add(mta20._id, mta20);

		#endregion

		#region *DEATHMATCHPLAY

		// Type 2 (e_DeathMatchPlay). Counts 10, 20, 30, 50 and 70 pair with gems 2, 4, 6, 10 and
		// 15.
		TorchItemDef.ItemQuestData dmp10 = new TorchItemDef.ItemQuestData();
		dmp10._id = 6;
		dmp10._key = "iq_dmp10";
		dmp10._type = 2;
		dmp10._count = 10;
		dmp10._gem = 2;
		dmp10._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_dmp_a"), dmp10._count);
		_data.Add(dmp10._id, dmp10);

		TorchItemDef.ItemQuestData dmp20 = new TorchItemDef.ItemQuestData();
		dmp20._id = 7;
		dmp20._key = "iq_dmp20";
		dmp20._type = 2;
		dmp20._count = 20;
		dmp20._gem = 4;
		dmp20._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_dmp_a"), dmp20._count);
		_data.Add(dmp20._id, dmp20);

		TorchItemDef.ItemQuestData dmp30 = new TorchItemDef.ItemQuestData();
		dmp30._id = 8;
		dmp30._key = "iq_dmp30";
		dmp30._type = 2;
		dmp30._count = 30;
		dmp30._gem = 6;
		dmp30._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_dmp_a"), dmp30._count);
		_data.Add(dmp30._id, dmp30);

		TorchItemDef.ItemQuestData dmp50 = new TorchItemDef.ItemQuestData();
		dmp50._id = 9;
		dmp50._key = "iq_dmp50";
		dmp50._type = 2;
		dmp50._count = 50;
		dmp50._gem = 10;
		dmp50._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_dmp_a"), dmp50._count);
		_data.Add(dmp50._id, dmp50);

		TorchItemDef.ItemQuestData dmp70 = new TorchItemDef.ItemQuestData();
		dmp70._id = 10;
		dmp70._key = "iq_dmp70";
		dmp70._type = 2;
		dmp70._count = 70;
		dmp70._gem = 15;
		dmp70._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_dmp_a"), dmp70._count);
		_data.Add(dmp70._id, dmp70);

		#endregion

		#region *DEATHMATCHWIN

		// Type 3 (e_DeathMatchWin). Here gem is count divided by 2.5, so 10 gives 4, 20 gives 8
		// and 30 gives 12.
		TorchItemDef.ItemQuestData dmw10 = new TorchItemDef.ItemQuestData();
		dmw10._id = 11;
		dmw10._key = "iq_dmw10";
		dmw10._type = 3;
		dmw10._count = 10;
		dmw10._gem = 4;
		dmw10._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_dmw_a"), dmw10._count);
		_data.Add(dmw10._id, dmw10);

		TorchItemDef.ItemQuestData dmw20 = new TorchItemDef.ItemQuestData();
		dmw20._id = 12;
		dmw20._key = "iq_dmw20";
		dmw20._type = 3;
		dmw20._count = 20;
		dmw20._gem = 8;
		dmw20._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_dmw_a"), dmw20._count);
		_data.Add(dmw20._id, dmw20);

		TorchItemDef.ItemQuestData dmw30 = new TorchItemDef.ItemQuestData();
		dmw30._id = 13;
		dmw30._key = "iq_dmw30";
		dmw30._type = 3;
		dmw30._count = 30;
		dmw30._gem = 12;
		dmw30._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_dmw_a"), dmw30._count);
		_data.Add(dmw30._id, dmw30);

		#endregion

		#region *RAGECOMBO

		// Type 4 (e_RageCombo). Both entries share the "iq_desc_combo_a" template and differ only
		// in count and gem.
		TorchItemDef.ItemQuestData combo10 = new TorchItemDef.ItemQuestData();
		combo10._id = 14;
		combo10._key = "iq_combo10";
		combo10._type = 4;
		combo10._count = 10;
		combo10._gem = 1;
		combo10._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_combo_a"), combo10._count);
		_data.Add(combo10._id, combo10);

		TorchItemDef.ItemQuestData combo20 = new TorchItemDef.ItemQuestData();
		combo20._id = 15;
		combo20._key = "iq_combo20";
		combo20._type = 4;
		combo20._count = 20;
		combo20._gem = 5;
		combo20._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_combo_a"), combo20._count);
		_data.Add(combo20._id, combo20);

		#endregion

		#region *DAILYPLAY

		// Type 10 (e_DailyPlay). This group is added before the type 5 and type 6 groups, so entry
		// ids do not follow the enum order.
		TorchItemDef.ItemQuestData dp2 = new TorchItemDef.ItemQuestData();
		dp2._id = 16;
		dp2._key = "iq_dp2";
		dp2._type = 10;
		dp2._count = 2;
		dp2._gem = 5;
		dp2._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_dp_a"), dp2._count);
		_data.Add(dp2._id, dp2);

		TorchItemDef.ItemQuestData dp7 = new TorchItemDef.ItemQuestData();
		dp7._id = 17;
		dp7._key = "iq_dp7";
		dp7._type = 10;
		dp7._count = 7;
		dp7._gem = 10;
		dp7._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_dp_a"), dp7._count);
		_data.Add(dp7._id, dp7);

		#endregion

		#region *RESURRECT(WYVERN,BEHOLDER)

		// Type 5 (e_Resurrect). In both entries gem equals count, 4 and 7.
		TorchItemDef.ItemQuestData res4 = new TorchItemDef.ItemQuestData();
		res4._id = 18;
		res4._key = "iq_res4";
		res4._type = 5;
		res4._count = 4;
		res4._gem = 4;
		res4._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_resurrect_a"), res4._count);
		_data.Add(res4._id, res4);

		TorchItemDef.ItemQuestData res7 = new TorchItemDef.ItemQuestData();
		res7._id = 19;
		res7._key = "iq_res7";
		res7._type = 5;
		res7._count = 7;
		res7._gem = 7;
		res7._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_resurrect_a"), res7._count);
		_data.Add(res7._id, res7);

		#endregion

		#region *ENCHANTLEVEL

		// Type 6 (e_EnchantLevel). The count here is a level rather than a tally, and going from 5
		// to 7 raises gem from 5 to 15.
		TorchItemDef.ItemQuestData enc5 = new TorchItemDef.ItemQuestData();
		enc5._id = 20;
		enc5._key = "iq_enc5";
		enc5._type = 6;
		enc5._count = 5;
		enc5._gem = 5;
		enc5._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_enchant_a"), enc5._count);
		_data.Add(enc5._id, enc5);

		TorchItemDef.ItemQuestData enc7 = new TorchItemDef.ItemQuestData();
		enc7._id = 21;
		enc7._key = "iq_enc7";
		enc7._type = 6;
		enc7._count = 7;
		enc7._gem = 15;
		enc7._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_enchant_a"), enc7._count);
		_data.Add(enc7._id, enc7);

		#endregion

		#region *MOBKILLCOUNT

		// Type 7 (e_MobKillCount). These two entries set no _mobTypeList, unlike the type 7
		// entries with ids 26 and 27 further down.
		TorchItemDef.ItemQuestData kill10 = new TorchItemDef.ItemQuestData();
		kill10._id = 22;
		kill10._key = "iq_kill10";
		kill10._type = 7;
		kill10._count = 10;
		kill10._gem = 4;
		kill10._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_kill_all_a"), kill10._count);
		_data.Add(kill10._id, kill10);

		TorchItemDef.ItemQuestData kill1000 = new TorchItemDef.ItemQuestData();
		kill1000._id = 23;
		kill1000._key = "iq_kill1000";
		kill1000._type = 7;
		kill1000._count = 1000;
		kill1000._gem = 8;
		kill1000._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_kill_all_a"), kill1000._count);
		_data.Add(kill1000._id, kill1000);

		#endregion

		#region *BOSSKILLCOUNT

		// Type 8 (e_BossKillCount), a single entry with id 24.
		TorchItemDef.ItemQuestData bosskill2 = new TorchItemDef.ItemQuestData();
		bosskill2._id = 24;
		bosskill2._key = "iq_bosskill2";
		bosskill2._type = 8;
		bosskill2._count = 2;
		bosskill2._gem = 4;
		bosskill2._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_bosskill_a"), bosskill2._count);
		_data.Add(bosskill2._id, bosskill2);

		#endregion

		#region *CHAMPIONKILLCOUNT

		// Type 9 (e_ChampionKillCount), a single entry with id 25.
		TorchItemDef.ItemQuestData champkill2 = new TorchItemDef.ItemQuestData();
		champkill2._id = 25;
		champkill2._key = "iq_champkill2";
		champkill2._type = 9;
		champkill2._count = 2;
		champkill2._gem = 4;
		champkill2._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_champkill_a"), champkill2._count);
		_data.Add(champkill2._id, champkill2);

		#endregion

		#region *MULITKILL-SKELLETON

		TorchItemDef.ItemQuestData skelletonkill10 = new TorchItemDef.ItemQuestData();
		skelletonkill10._id = 26;
		skelletonkill10._key = "iq_skelletonkill10";
		// This entry uses type 7, the same as the plain kill quests. What sets it apart is its own
		// description template and the race list below.
		skelletonkill10._type = 7;
		skelletonkill10._count = 10;
		skelletonkill10._gem = 4;
		skelletonkill10._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_skelletonkill_a"), skelletonkill10._count);
		// Only the entries with ids 26 and 27 assign _mobTypeList in this table. This one lists
		// four race ids: soldier and archer, each in a normal and a champion variant.
		skelletonkill10._mobTypeList = new List<TorchRaceContext.eRaceID>();
		skelletonkill10._mobTypeList.Add(TorchRaceContext.eRaceID.e_Skeleton_Soldier);
		skelletonkill10._mobTypeList.Add(TorchRaceContext.eRaceID.e_Skeleton_Soldier_Champion);
		skelletonkill10._mobTypeList.Add(TorchRaceContext.eRaceID.e_Skeleton_Archer);
		skelletonkill10._mobTypeList.Add(TorchRaceContext.eRaceID.e_Skeleton_Archer_Champion);
		_data.Add(skelletonkill10._id, skelletonkill10);

		#endregion

		#region *MULITKILL-BAIN

		TorchItemDef.ItemQuestData bainkill200 = new TorchItemDef.ItemQuestData();
		bainkill200._id = 27;
		bainkill200._key = "iq_bainkill200";
		// Type 7 again, with a count of 200 and a single-race list holding only e_Bain.
		bainkill200._type = 7;
		bainkill200._count = 200;
		bainkill200._gem = 4;
		bainkill200._desc = string.Format(TorchStringTable.Instance.GetString("iq_desc_bainkill_a"), bainkill200._count);
		bainkill200._mobTypeList = new List<TorchRaceContext.eRaceID>();
		bainkill200._mobTypeList.Add(TorchRaceContext.eRaceID.e_Bain);
		_data.Add(bainkill200._id, bainkill200);

		#endregion
	}
}
