/*
 * Holds one monster level's stats as public fields and has no logic of its own.
 */
using UnityEngine;

public class MobLevelData
{
	public int		level;
	public int		attack;
	public int		hp;
	public int		gainExp;
	public float	attackSpeedRate;
	public float	moveSpeed;
	public float	critProb;
	public float	attackProb;
	public float	rangeAttackProb;
	public float	specialAttackProb;
	public float	attackDelayRate;
	public float	decisionInterval;
	public float	chanceToHit;
	public float	armor;
	public float	timeEarned;
	public float	blockProb;
}
