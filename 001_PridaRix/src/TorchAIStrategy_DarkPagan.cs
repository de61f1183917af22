/*
 * Hides a monster's idle flame effect while it attacks, is being hit or warps, and shows the
 * effect again when each of those ends or an attack is cancelled. The effect reference may be left
 * unset.
 */
using UnityEngine;

public class TorchAIStrategy_DarkPagan : TorchAIStrategy
{
    public Transform _idleFlameEffect = null;

    void SetActiveFlame(bool active)
    {
        if(null != _idleFlameEffect)
            _idleFlameEffect.gameObject.SetActiveRecursively(active);
    }
	public override void StartAttack (Transform currTarget, TorchMobAIController.AttackContext ctx)
	{
		SetActiveFlame(false);
	}    
    
	public override void EndAttack(Transform currTarget, TorchMobAIController.AttackContext ctx)
	{
        SetActiveFlame(true);
	}

	public override void CancelAttack(Transform currTarget)
	{
        SetActiveFlame(true);
	}
	
	public override bool ProcessHit_Local(
		Transform attacker, 
		uint skillIndex,
		uint comboIndex,
		uint hitDetectIndex,
		int damage,
		TorchCharacterController.HitStatusAttr applyAttr,
		bool isProjectile,
		bool isCritical,
		Vector3 skillStartPos, 
		float skillStartRotY)
	{
		SetActiveFlame(false);
        // Returning true leaves the hit to proceed; the flame only comes back when EndHitState is
        // called.
        return true;
    }

    public override void EndHitState(TorchCharacterController.HitStatusAttr hitAttr) 
    {
        SetActiveFlame(true);
    }
    
    public override void StartWarp() 
    {
        SetActiveFlame(false);
    }

    public override void EndWarp()  
    {        
        SetActiveFlame(true);
    }
}
