/*
 * Plain data holders for one level of a skill; nothing in this file reads, checks or fills them.
 */
using UnityEngine;

/// <summary>
/// Fields that both kinds of skill level share: index, name, level, PCLevelCap, and the Gold, Gem
/// and BP amounts.
/// </summary>
public class SkillLevelDataBase
{
    public int SkillIndex;
    public string SkillName;
    public int SkillLevel;
    public int PCLevelCap;
    public int Gold;
    public int Gem;
    public int BP;
    public string Description;
}

/// <summary>
/// Adds cooldown, mana cost, combo and resist fields for skills used in play.
/// </summary>
public class SkillLevelData : SkillLevelDataBase
{
    public int SkillGroup;
    public int HitResistPriorityIncVal;
    public int PushResistPriorityIncVal;
    public float Cooltime;
    public int ManaCost;
    public int DamageRate100;
    public float SpeedRate;
    public int MaxCombo;
    public bool AutoLearn;
}

/// <summary>
/// Adds stat bonus fields for passive skills, kept as ints and floats exactly as stored.
/// </summary>
public class PassiveSkillLevelData : SkillLevelDataBase
{
    public int DecRageReqCount;
    public float AddRageDuration;
    public int CritDmg1000;
    public int CritPer1000;
    public int AddHp;
    public int AddMp;
    public int DodgePer1000;
    public int MpRegenPer1000;
    public int AttackPer1000;
    public int ResistPer1000;
    public int PotionPer1000;
    public int AddGoldPer1000;
    public int ArmorPer1000;
}
