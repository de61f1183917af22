/*
 * Attaches Unity AnimationEvents to the animations of every skill of a player race, once for each
 * race ID. Melee skills get weapon-trail start and end events, sound events and radial-blur events
 * on each combo's _anim. Projectile skills get sound events on each projectile combo's _anim, or
 * sound and blur events on the single projectile _anim. Every event is sent by name through
 * SendMessage with DontRequireReceiver, so an object that has no matching method raises no error.
 * The static flags make later calls for the same race do nothing.
 */
using UnityEngine;

public class TorchPCSkillEventManager
{
    /// <summary>
    /// Has one flag per race ID, indexed by the enum's int value, so an ID of 909 or more would
    /// throw IndexOutOfRangeException. The flags are never cleared.
    /// </summary>
    private static bool[] _inited = new bool[909];

    public static void Init(TorchRaceContext.eRaceID objectType)
    {
        if (_inited[(int)objectType])
            return;

        // The flag is set before any events are added. If the work below throws, later calls for
        // this race still return early, and some animations are left with only part of their
        // events.
        _inited[(int)objectType] = true;

        TorchPCSkillTable.Skill[] skill_list_ = TorchPCSkillTable.Instance.GetSkillList(objectType);

        foreach (TorchPCSkillTable.Skill currSkill in skill_list_)
        {
            // Only the melee and projectile categories get events; skills of other categories are
            // skipped.
            if (currSkill._skillCategory == TorchPCSkillTable.SkillCategory.e_Melee)
            {
                TorchPCSkillTable.ComboData[] currComboDataList = currSkill._meleeContext._combos;

                foreach (TorchPCSkillTable.ComboData currComboData in currComboDataList)
                {
                    foreach (TorchPCSkillTable.HitDetectContext currHitContext in currComboData._hitDetects)
                    {
					    // -1 means no trail time. Any other value, including another negative,
					    // becomes an event time. The receiver gets the weapon enum as an int so it
					    // knows which weapon's trail to start.
					    if (currHitContext._weaponTrailStartTime != -1)
					    {
						    AnimationEvent currEvent_ = new AnimationEvent();
						    currEvent_.functionName		= "OnStartWeaponTrail";
						    currEvent_.time				= currHitContext._weaponTrailStartTime;
						    currEvent_.intParameter		= (int)currHitContext._currUsedWeapon;
						    currEvent_.messageOptions	= SendMessageOptions.DontRequireReceiver;
						    // Repeating this for the same race would add the same events again,
						    // and the guard at the top prevents that.
						    currComboData._anim.AddEvent(currEvent_);
					    }
            	
					    if (currHitContext._weaponTrailEndTime != -1)
					    {
						    AnimationEvent currEvent_ = new AnimationEvent();
						    currEvent_.functionName		= "OnEndWeaponTrail";
						    currEvent_.time				= currHitContext._weaponTrailEndTime;
						    currEvent_.intParameter		= (int)currHitContext._currUsedWeapon;
						    currEvent_.messageOptions	= SendMessageOptions.DontRequireReceiver;
						    currComboData._anim.AddEvent(currEvent_);
					    }
                    }

                    // Only sounds that have a clip get an event, but the parameter is the sound's
                    // position in the full array. For example, sounds [null, A] yield one event
                    // whose parameter is 1, which lets the receiver index the same _sounds array.
                    TorchCharacterController.SoundData[] currSoundList = currComboData._sounds;

                    for (int soundIndex = 0; soundIndex < currSoundList.Length; soundIndex++)
                    {
					    if (currSoundList[soundIndex].clipToPlay != null)
					    {
						    AnimationEvent currEvent_ = new AnimationEvent();
						    currEvent_.functionName		= "OnPlaySkillSound";
						    currEvent_.time				= (float)currSoundList[soundIndex].playTime;
						    currEvent_.intParameter		= soundIndex;	// 내부에서 인덱스만 이용한다.
						    currEvent_.messageOptions	= SendMessageOptions.DontRequireReceiver;
						    currComboData._anim.AddEvent(currEvent_);
					    }
                    }

                    TorchCharacterController.RadialBlurEvent[] currBlurList = currComboData._radialBlurEvents;

                    // Every blur entry gets an event. Its start time is used as given and is not
                    // checked for -1.
                    for (int blurIndex = 0; blurIndex < currBlurList.Length; blurIndex++)
                    {
						AnimationEvent currEvent_ = new AnimationEvent();
						currEvent_.functionName		= "OnStartBlurEvent";
						currEvent_.time				= currBlurList[blurIndex].startTime ;
						currEvent_.intParameter		= blurIndex;
						currEvent_.messageOptions	= SendMessageOptions.DontRequireReceiver;
						currComboData._anim.AddEvent(currEvent_);
                    }
                }
            }
            else if (currSkill._skillCategory == TorchPCSkillTable.SkillCategory.e_Projectile)
            {
                // Each projectile combo gets events on its own _anim for its own sounds, and the
                // indexes restart at 0 for each combo. No blur events are added in this branch.
                if (currSkill._projContext._isProjectileCombo)
                {
                    TorchPCSkillTable.ProjectileComboData[] currProjComboDataList = currSkill._projContext._projCombos;

                    for (int i = 0; i < currProjComboDataList.Length; i++)
                    {
                        TorchCharacterController.SoundData[] currSoundList = currSkill._projContext._projCombos[i]._sounds;

                        for (int soundIndex = 0; soundIndex < currSoundList.Length; soundIndex++)
                        {
						    if (currSoundList[soundIndex].clipToPlay != null)
						    {
							    AnimationEvent currEvent_ = new AnimationEvent();
							    currEvent_.functionName		= "OnPlaySkillSound";
							    currEvent_.time				= (float)currSoundList[soundIndex].playTime;
							    currEvent_.intParameter		= soundIndex;
							    currEvent_.messageOptions	= SendMessageOptions.DontRequireReceiver;
							    currSkill._projContext._projCombos[i]._anim.AddEvent(currEvent_);
						    }
                        }
                    }
                }
                else
                {
                    // A projectile without combos uses one _anim for both its sound events and its
                    // blur events.
                    TorchCharacterController.SoundData[] currSoundList = currSkill._projContext._sounds;

                    for (int soundIndex = 0; soundIndex < currSoundList.Length; soundIndex++)
                    {
					    if (currSoundList[soundIndex].clipToPlay != null)
					    {
						    AnimationEvent currEvent_ = new AnimationEvent();
						    currEvent_.functionName		= "OnPlaySkillSound";
						    currEvent_.time				= (float)currSoundList[soundIndex].playTime;
						    currEvent_.intParameter		= soundIndex;
						    currEvent_.messageOptions	= SendMessageOptions.DontRequireReceiver;
						    currSkill._projContext._anim.AddEvent(currEvent_);
					    }
                    }

                    TorchCharacterController.RadialBlurEvent[] currBlurList = currSkill._projContext._radialBlurEvents;

				    // The blur index matches the position in _radialBlurEvents, as in the melee
				    // case, so the receiver can look the entry up.
				    for (int blurIndex = 0; blurIndex < currBlurList.Length; blurIndex++)
				    {
					    AnimationEvent currEvent_ = new AnimationEvent();
					    currEvent_.functionName		= "OnStartBlurEvent";
					    currEvent_.time				= currBlurList[blurIndex].startTime;
					    currEvent_.intParameter		= blurIndex;
					    currEvent_.messageOptions	= SendMessageOptions.DontRequireReceiver;
					    currSkill._projContext._anim.AddEvent(currEvent_);
				    }
                }
            }
        }
    }
}
