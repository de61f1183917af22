/*
 * Shows an ice particle effect only while the "attack02" powerful attack runs. Start hides its
 * renderer, the powerful-attack notice clears old particles and shows it, and ending or cancelling
 * any attack hides it again.
 */
using UnityEngine;

public class TorchAIStrategy_SkeletonSolider_Champion : TorchAIStrategy
{
	public Transform _iceEffect;
	private ParticleEmitter _iceEffectEmitter;
	private ParticleRenderer _iceEffectRenderer;

	protected override void Start()
	{
		base.Start();

		if (null != _iceEffect)
		{
			_iceEffectEmitter = _iceEffect.GetComponent<ParticleEmitter>();
			_iceEffectRenderer = _iceEffect.GetComponent<ParticleRenderer>();
			_iceEffectRenderer.enabled = false;
		}
	}

	public override void StartNotiForPowerfulAttack(Transform currTarget, TorchMobAIController.AttackContext ctx)
	{
		if (ctx.attackAnim.name != "attack02")
			return;

		// Clearing first means nothing left from earlier emission appears once the renderer is on.
		_iceEffectEmitter.ClearParticles();
		_iceEffectRenderer.enabled = true;
	}

	public override void EndAttack(Transform currTarget, TorchMobAIController.AttackContext ctx)
	{
		_iceEffectRenderer.enabled = false;
	}

	public override void CancelAttack(Transform currTarget)
	{
		_iceEffectRenderer.enabled = false;
	}
}
