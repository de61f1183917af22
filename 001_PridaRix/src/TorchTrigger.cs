/*
 * Base of chained triggers, plus shared limits on how many mobs may attack together. A trigger
 * counts as triggered only when its own flag is set and its previous trigger, if any, is
 * triggered, through the whole chain. triggerActions broadcasts OnTriggered with this transform to
 * _targeObj or to its own object, once until Clear resets it. Mob AI registers and unregisters
 * attackers here, and each attack is classed as strong or weak.
 */
using UnityEngine;

public class TorchTrigger : MonoBehaviour
{
	[HideInInspector]
	public bool _triggered;
	public bool _forceTrigger;
	
	bool _triggerActionCalled;
	
	public TorchTrigger _checkPrevTrigger;

	public GameObject _targeObj;

	[System.Serializable]
	public class MobAttackFlockingContext
	{
		[HideInInspector]
		public int _currWeakAttackerCnt;
		[HideInInspector]
		public int _currStrongAttackerCnt;
		[HideInInspector]
		public float _lastWeakAttackTime;
		[HideInInspector]
		public float _lastStrongAttackTime;

		public int _maxWeakAttackerCnt = 3;
		public float _retryIntervalWeakAttack = 1.0f;
		
		public int _maxStrongAttackerCnt = 1;
		public float _retryIntervalStrongAttack = 2.0f;
	}

	public MobAttackFlockingContext _flockingContext;
	
	/// <summary>
	/// No previous trigger counts as satisfied.
	/// </summary>
	protected bool isPrevTriggered()
	{
		if (null != _checkPrevTrigger && !_checkPrevTrigger.IsTriggered())
		{
			return false;
		}
		
		return true;
	}
	
	public bool IsTriggered()
	{
		// Checks recursively: if C follows B, which follows A, then all three need _triggered set.
		if (isPrevTriggered() && _triggered)
		{
			return true;
		}
		
		return false;
	}
	
	public virtual void Clear()
	{
		_triggered = false;
		_triggerActionCalled = false;
	}
	
	public void ForcelySetTriggered()
	{
		_triggered = true;
		// Even after this, actions run only if the previous trigger is satisfied.
		triggerActions();
	}

	protected bool triggerActions()
	{
		if (!_triggerActionCalled && IsTriggered())
		{
			_triggerActionCalled = true;

			if (null != _targeObj)
			{
				// DontRequireReceiver means objects without an OnTriggered handler raise no error.
				_targeObj.BroadcastMessage("OnTriggered", transform,
				                     SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				gameObject.BroadcastMessage("OnTriggered", transform,
				                     SendMessageOptions.DontRequireReceiver);
			}
			return true;
		}

		return false;
	}

	public void AddMobAttacker(TorchMobAIController.AttackContext atkContext)
	{
		if (IsStrongMobAttack(atkContext))
		{
			_flockingContext._currStrongAttackerCnt++;
			_flockingContext._lastStrongAttackTime = Time.time;
		}
		else
		{
			_flockingContext._currWeakAttackerCnt++;
			_flockingContext._lastWeakAttackTime = Time.time;
		}
	}

	public void RemoveMobAttacker(TorchMobAIController.AttackContext atkContext)
	{
		if (IsStrongMobAttack(atkContext))
		{
			// Removal is clamped at 0, so unmatched removals cannot push counts negative.
			_flockingContext._currStrongAttackerCnt = Mathf.Max(_flockingContext._currStrongAttackerCnt - 1, 0);
		}
		else
		{
			_flockingContext._currWeakAttackerCnt = Mathf.Max(_flockingContext._currWeakAttackerCnt - 1, 0);
		}
	}

	protected bool IsStrongMobAttack(TorchMobAIController.AttackContext atkContext)
	{
		bool isStrongMobAttack = false;
		
		// An attack is strong if any hit detect sends the target to hit state. An empty array
		// counts as weak.
		for (int i = 0; i < atkContext.hitDetects.Length; i++)
		{
			if (atkContext.hitDetects[i].applyAttr.isGotoHitState)
			{
				isStrongMobAttack = true;
				break;
			}
		}
		
		return isStrongMobAttack;
	}

	public bool IsFlockingAttackable(TorchMobAIController.AttackContext atkContext)
	{
		if (IsStrongMobAttack(atkContext))
		{
			// Strong attacks need room under the maximum and more time since the last strong
			// attack than the retry interval.
			if (_flockingContext._currStrongAttackerCnt < _flockingContext._maxStrongAttackerCnt &&
			    (Time.time - _flockingContext._lastStrongAttackTime) > _flockingContext._retryIntervalStrongAttack)
			{
				return true;
			}
			
			return false;
		}
		
		// Weak attacks pass while the count is at most the maximum. With a maximum of 3 and 3
		// current attackers, one more is admitted.
		if (_flockingContext._currWeakAttackerCnt <= _flockingContext._maxWeakAttackerCnt &&
		    (Time.time - _flockingContext._lastWeakAttackTime) > _flockingContext._retryIntervalWeakAttack)
		{
			return true;
		}
		
		return false;
	}
}
