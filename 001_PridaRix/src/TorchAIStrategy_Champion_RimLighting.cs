/*
 * Makes a champion monster's body glow before a powerful attack by ramping the rim color and rim
 * power of its skinned mesh material. When the attack ends or is cancelled, it restores the values
 * read at start.
 */
using UnityEngine;
using System.Collections;

public class TorchAIStrategy_Champion_RimLighting : TorchAIStrategy
{
	Material _matChampionBody = null;

	public Color _targetRimColor = Color.white;
	public float _targetRimPower = 0.8f;
	
	protected override void Start () 
	{
		base.Start();

		SkinnedMeshRenderer meshSkinned = transform.GetComponentInChildren<SkinnedMeshRenderer>();	
		// Reading material gives this renderer its own material instance, so only this monster's
		// body changes.
		_matChampionBody = meshSkinned.material;
		_originalRimColor = _matChampionBody.GetColor("_RimColor");
		_originalRimPower = _matChampionBody.GetFloat("_RimPower");
	}
	
	Color _originalRimColor = Color.white;
	float _originalRimPower = 0.8f;

	public override void StartNotiForPowerfulAttack (Transform currTarget, TorchMobAIController.AttackContext ctx)
	{
        StopCoroutine("Process_ChangeRimLighting");
		// The glow ramps over half the attack notice delay. Stopping first keeps two ramps from
		// writing the material at once, and the name-based start is what lets the name-based stop
		// find it.
		StartCoroutine("Process_ChangeRimLighting", 0.5f * ctx.preDelayForAttackNoti);
	}

	IEnumerator Process_ChangeRimLighting(float duration)
	{
		float accumTime = 0;
		float ratio = 0;
		
		while(accumTime < duration)
		{
			ratio = accumTime/duration;
			// The target color is doubled, so the rim can be brighter than the inspector color.
			// The loop ends before the ratio reaches 1, so the final values stay just short of the
			// target.
			_matChampionBody.SetColor("_RimColor", Color.Lerp(_originalRimColor, 2*_targetRimColor, ratio));
			_matChampionBody.SetFloat("_RimPower", Mathf.Lerp(_originalRimPower, _targetRimPower, ratio));
			
			yield return null;	
			accumTime += Time.deltaTime;
		}
		
	}
	
	void ResetRimLighting()
	{
		StopCoroutine("Process_ChangeRimLighting");
		
		_matChampionBody.SetColor("_RimColor", _originalRimColor);
		_matChampionBody.SetFloat("_RimPower", _originalRimPower);
	}
	
	public override void EndAttack(Transform currTarget, TorchMobAIController.AttackContext ctx)
	{
		ResetRimLighting();
	}

    	
	public override void CancelAttack (Transform currTarget)
	{
		ResetRimLighting();
	}
}
