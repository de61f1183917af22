/*
 * Adds the Infernal's attack extras. Each attack restarts a body glow fade. "attack4" also turns
 * the mob toward the target and uses iTween to leap to where the target stood, refusing local hits
 * while airborne and syncing the end pose if the mob is owned locally. A frost Infernal schedules
 * a follow-up attack after an "attack3", and status hits play an additive hit clip on chosen
 * bones.
 */
using UnityEngine;
using System.Collections;

public class TorchAIStrategy_TheInfernal : TorchAIStrategy
{
	public Color _destIllumColor;
	private Color _originalIllumColor;
	
	private SkinnedMeshRenderer _bodyRenderer;
	private Transform _currTarget;
	private bool _isSpecialLeaping;

	public float _specialLeapJumpStartFrame = 1.13f;
	public float _specialLeapJumpEndFrame = 1.966f;

	protected override void Start()
	{
		base.Start();

		_bodyRenderer = transform.GetComponentInChildren<SkinnedMeshRenderer>();
		_originalIllumColor = _bodyRenderer.material.GetColor("_IllumColor");
	}

	public override void StartAttack(Transform target, TorchMobAIController.AttackContext ctx)
	{
		StopCoroutine("ChangeBodyIllumColor");
		StartCoroutine("ChangeBodyIllumColor", ctx);

		// special leap
		if (ctx.attackAnim.name == "attack4")
		{
			// The flag is reset here and again in the coroutine, so a restarted leap never keeps
			// the flag from a leap that was stopped.
			_isSpecialLeaping = false;
			_currTarget = target;
			Vector3 targetDir = _currTarget.position - transform.position;
			targetDir.y = 0f;
			// Turns at most 60 degrees at once, on the flat plane because y was zeroed.
			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(targetDir), 60f);
			StopCoroutine("MoveToTargetInSpecialLeap");
			StartCoroutine("MoveToTargetInSpecialLeap", ctx);
		}
	}
	
	public override void EndAttack(Transform currTarget, TorchMobAIController.AttackContext ctx)
	{
		if (ctx.attackAnim.name == "attack3" && _isFrostInfernal) {
			_seqRollingAttackCnt++;
			// Only odd counts act. The first attack3 schedules a follow-up 1.2s later; if that one
			// also ends as attack3, the count becomes even and nothing more is queued.
			if (_seqRollingAttackCnt % 2 != 0) {
				StopCoroutine("Process_SeqRollingAttack");
				StartCoroutine("Process_SeqRollingAttack");	
			}
		}
	}
	
	private int _seqRollingAttackCnt = 0;
	
	IEnumerator Process_SeqRollingAttack()
	{
		yield return new WaitForSeconds(1.2f);
		_aiController.AttackTarget(2, false, 0f);
	}
	
	IEnumerator ChangeBodyIllumColor(TorchMobAIController.AttackContext ctx)
	{
		float animDuration = ctx.attackAnim.length / ctx.attackAnimPlayRate;
		
		float accumTime = 0f;
		float fadeInTime = 0.5f;
		float fadeOutTime = 0.2f;
		// Clips shorter than 0.7s, the two fades combined, get no glow.
		if (animDuration < fadeInTime + fadeOutTime) {
			yield break;
		}
		
		while (accumTime < fadeInTime)
		{
			yield return null;
			accumTime += Time.deltaTime;
			_bodyRenderer.material.SetColor("_IllumColor", Color.Lerp(_originalIllumColor, _destIllumColor, accumTime / fadeInTime));
		}
		
		// For example, a 2s clip gets about 0.5s of fade-in, 1.3s of hold and 0.2s of fade-out.
		float sleepTime = animDuration - (accumTime + fadeOutTime);
		if (sleepTime > 0f) {
			yield return new WaitForSeconds(sleepTime);	
		}
		
		accumTime = 0f;
		while (accumTime < fadeOutTime)
		{
			yield return null;
			accumTime += Time.deltaTime;
			_bodyRenderer.material.SetColor("_IllumColor", Color.Lerp(_destIllumColor, _originalIllumColor, accumTime / fadeOutTime));
		}
		_bodyRenderer.material.SetColor("_IllumColor", _originalIllumColor);
	}
	
	public Transform[] _hitReactionBones;
	
	IEnumerator MoveToTargetInSpecialLeap(TorchMobAIController.AttackContext ctx)
	{
		_isSpecialLeaping = false;
		// The frame fields are used as seconds of clip time. At play rate 1, the jump waits 1.13s
		// and lasts about 0.836s.
		yield return new WaitForSeconds(_specialLeapJumpStartFrame / ctx.attackAnimPlayRate);
		
		_isSpecialLeaping = true;
		float duration = (_specialLeapJumpEndFrame - _specialLeapJumpStartFrame) / ctx.attackAnimPlayRate;
		// The destination is the target's position when the jump begins; later target movement is
		// not followed.
		iTween.MoveTo(gameObject, iTween.Hash(
							"position", _currTarget.position,
							"easeType", "easeOutQuart",
							"time", duration));
		
		yield return new WaitForSeconds(duration);
		_isSpecialLeaping = false;
		
		if (null != _aiController && _aiController.IsOwnedByLocalPC())
		{
			Network.Instance.SendSyncPosRotReq(_aiController.GetObjectId(), transform.position, transform.rotation, true);	
		}
	}

	public override bool ProcessHit_StatusAttr(TorchCharacterController.HitStatusAttr attr)
	{
		StopCoroutine("Process_HitAnimationAdditive");
		if (_aiController._currHP > 0)
			StartCoroutine("Process_HitAnimationAdditive", attr);
		return true;
	}

	public bool _isFrostInfernal = false;
	
	public override bool ProcessHit_Local(Transform attacker, uint skillIndex, uint comboIndex, uint hitDetectIndex, int damage, 
		TorchCharacterController.HitStatusAttr applyAttr, bool isProjectile, bool isCritical, Vector3 skillStartPos, float skillStartRotY)
	{
		// Reports false while the leap flag is set, from jump start until the tween time has
		// passed, and true otherwise.
		if (_isSpecialLeaping)
			return false;
		
		return true;
	}

	IEnumerator Process_HitAnimationAdditive(TorchCharacterController.HitStatusAttr attr)
	{
		AnimationState hitAnimState = (attr.isKnockdowned ? animation[_aiController._animContext.hit_knockdownAnim.name] :
			animation[_aiController._animContext.hit_standingAnim.name]);
		
		// Layer 10 puts the hit clip above lower layers, and time 0 restarts it on repeated hits.
		hitAnimState.layer = 10;
		hitAnimState.time = 0;

		foreach (Transform hitReactingBone in _hitReactionBones)
		{
			// Passing false adds each listed bone without its children, so only these bones take
			// the hit motion.
			hitAnimState.AddMixingTransform(hitReactingBone, false);
		}
		animation.CrossFade(hitAnimState.name, 0f);
		
		yield return new WaitForSeconds(hitAnimState.length);
	}
}
