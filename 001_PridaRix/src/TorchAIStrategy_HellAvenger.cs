/*
 * Makes the body glow during projectile attacks and cancels the glow when hit. StartAttack keeps
 * the effect parent and starts a coroutine. The coroutine fades "_IllumColor" to _destIllumColor
 * until the first projectile spawns, then fades it back. A status hit stops the coroutine,
 * restores the colour and destroys the effects under that parent.
 */
using System.Collections;
using UnityEngine;

public class TorchAIStrategy_HellAvenger : TorchAIStrategy
{
	public Color _destIllumColor;
	private Color _originalIllumColor;
	private SkinnedMeshRenderer _bodyRenderer;

	private Transform _atkEffectParent;

	protected override void Start()
	{
		base.Start();

		_bodyRenderer = transform.GetComponentInChildren<SkinnedMeshRenderer>();
		// Start must run before any attack, because the colour read here is the value both fades
		// return to.
		_originalIllumColor = _bodyRenderer.material.GetColor("_IllumColor");
	}

	public override void StartAttack(Transform target, TorchMobAIController.AttackContext ctx)
	{
		if (ctx.attackType != TorchMobAIController.AIAttackType.Projectile)
			return;

		_atkEffectParent = ctx.attackStartEffectParent;
		// The coroutine is started by name so that StopCoroutine with the same string in
		// ProcessHit_StatusAttr can stop it.
		StartCoroutine("ChangeBodyIllumColor", ctx);
	}

	IEnumerator ChangeBodyIllumColor(TorchMobAIController.AttackContext ctx)
	{
		TorchMobAIController.ProjectileSpawnContext projectile_ctx = ctx.projDetectors[0];

		float animDuration = ctx.attackAnim.length / ctx.attackAnimPlayRate;
		// Both times are scaled by play rate. For a 2s clip with the spawn at 0.5s and rate 1, the
		// fade-in takes 0.5s and the fade-back takes 0.7*1.5 = 1.05s.
		float changeDuration = projectile_ctx.spawnTime / ctx.attackAnimPlayRate;

		float accumTime = 0f;
		float duration = changeDuration;
		while (accumTime < duration)
		{
			yield return null;
			accumTime += Time.deltaTime;
			_bodyRenderer.material.SetColor("_IllumColor", Color.Lerp(_originalIllumColor, _destIllumColor, accumTime / duration));
		}

		accumTime = 0f;
		duration = 0.7f * (animDuration - changeDuration);
		while (accumTime < duration)
		{
			yield return null;
			accumTime += Time.deltaTime;
			_bodyRenderer.material.SetColor("_IllumColor", Color.Lerp(_destIllumColor, _originalIllumColor, accumTime / duration));
		}
	}

	public override bool ProcessHit_StatusAttr(TorchCharacterController.HitStatusAttr attr)
	{
		StopCoroutine("ChangeBodyIllumColor");
		_bodyRenderer.material.SetColor("_IllumColor", _originalIllumColor);

		if (null != _atkEffectParent)
		{
			// The loop runs backward because detaching a child shifts the indices of later
			// children.
			for (int i = _atkEffectParent.GetChildCount() - 1; i >= 0; i--)
			{
				Transform child = _atkEffectParent.GetChild(i);
				child.parent = null;
				GameObject.Destroy(child.gameObject, 0f);
			}
		}

		return true;
	}
}
