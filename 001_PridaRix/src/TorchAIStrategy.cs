/*
 * Base for per-mob AI strategies. Every hook is virtual with an empty body, and the three
 * hit-processing hooks return true, so a subclass overrides only the events it handles. Start
 * caches the mob controller from the same object.
 */
using UnityEngine;

public class TorchAIStrategy : MonoBehaviour {

    protected TorchMobAIController _aiController = null;
    public bool _enableSummonWithoutAnim = true;

	// Use this for initialization
	protected virtual void Start () {
        // A subclass that overrides Start must call base.Start, or _aiController stays null.
        _aiController = transform.GetComponent<TorchMobAIController>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public virtual void StartNotiForPowerfulAttack(Transform currTarget, TorchMobAIController.AttackContext ctx) {
        
    }

    public virtual void StartAttack(Transform currTarget, TorchMobAIController.AttackContext ctx) {
        
    }

    public virtual void EndAttack(Transform currTarget, TorchMobAIController.AttackContext ctx) {
        
    }

    public virtual void CancelAttack(Transform currTarget) {
        
    }
    
    /// <summary>
    /// Returns true unless overridden, the same default as the other two hit hooks.
    /// </summary>
    public virtual bool ProcessHit_StatusAttr(TorchCharacterController.HitStatusAttr attr) {
        return true;
    }

    public virtual bool ProcessHit_Simulated(Transform attacker, Vector3 attackPos, uint skillIndex, uint comboIndex, uint hitDetectIndex, obritia.Game.DamageNoti.TargetInfo targetInfo) {
        return true;
    }

    public virtual bool ProcessHit_Local(Transform attacker, uint skillIndex, uint comboIndex, uint hitDetectIndex, int damage, TorchCharacterController.HitStatusAttr applyAttr, bool isProjectile, bool isCritical, Vector3 skillStartPos, float skillStartRotY) {
        return true;
    }
    
    public virtual void NotifyKillStart(Transform attacker, Vector3 attackPos) {

    }

    public virtual void NotifyKillEnd() {

    }

    public virtual void EndHitState(TorchCharacterController.HitStatusAttr hitAttr) {
        
    }

    public virtual void StartWarp() { 
    }

    public virtual void EndWarp() {
    }

    public virtual void StartPhaseTrans(TorchMobAIController.PhaseTransContext ctx) {    
    }

    public virtual void EndPhaseTrans() {    
    }

}
