/*
 * A breakable background object that swaps its intact child for its broken children when
 * destroyed, then fades out and removes itself. A hit by the local player goes from
 * ProcessHit_Local to BreakIt and is reported to the server. A kill by anyone else arrives through
 * Kill and calls BreakIt without the local flag. BreakIt starts Process_BreakObj, which marks the
 * object dead, plays the animation and a sound, deals splash damage only for a local hit, drops
 * items, fades the meshes and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class BgBreakableBehaviour : TorchCharacterController {

	/// <summary>
	/// The intact child: it is shown while every other child is hidden, and the reverse once the
	/// object is broken.
	/// </summary>
	public Transform _staticObj;
	/// <summary>
	/// Radius of the OverlapSphere used for splash damage when the local player breaks the object.
	/// </summary>
	public float _damageDealRadius = -1f;
	public int	_damageToDeal = 200;

	public TorchItemDef.ItemDropGroup[]	_dropList;

	public AudioClip[]	_breakSounds;
	public HitStatusAttr				_hitStatusAttr;

	public Transform	_breakEffect;

	protected override void Start() {
		_teamID = TeamID.e_BgObject;

		SetActiveBreakState(false);
	}

	/// <summary>
	/// Toggles between the intact and broken looks. Every child except _staticObj gets bActive and
	/// _staticObj gets the opposite, so false shows only the intact mesh. On true the break effect
	/// is also enabled and each of its emitters fires one Emit burst.
	/// </summary>
	void SetActiveBreakState(bool bActive)
	{
		for(int i = 0; i < transform.GetChildCount(); ++i)
		{
			Transform chd = transform.GetChild(i);
			if(chd != _staticObj)
				chd.gameObject.SetActiveRecursively(bActive);
			else
				chd.gameObject.SetActiveRecursively(!bActive);
		}

		if(null != _breakEffect)
		{
			_breakEffect.gameObject.SetActiveRecursively(bActive);

			if(bActive)
			{
				ParticleEmitter[] particles = _breakEffect.GetComponentsInChildren<ParticleEmitter>();
				foreach(ParticleEmitter par in particles)
					par.Emit();
			}
		}
	}

	/// <summary>
	/// Only a dead, already broken object refuses targeting.
	/// </summary>
	public override bool IsTargetable()
	{
		if(_charState == eCharState.e_Dead)
			return false;

		return true;
	}

	/// <summary>
	/// Only a hit whose attacker is the local PC breaks the object; the hit is then sent to the
	/// server and true is returned. If the local player was auto-targeting this object,
	/// SetAutoTarget() is called whether or not the hit broke it.
	/// </summary>
	public override bool ProcessHit_Local(	Transform	attacker, 
											uint   skillIndex, 
											uint   comboIndex,
											uint   hitDetectIndex, 
											int    damage, 
											HitStatusAttr applyAttr, 
											bool	isProjectile = false,
											bool	isCritical = false,
											Vector3	skillStartPos = new Vector3(),
											float skillStartRotY = 0)
	{
		Transform localPC = ObjectManager.Instance.GetLocalPC();

		bool hitProc = false;
		TorchPCLocalController localController = localPC.GetComponent<TorchPCLocalController>();
		if(null != localController)
		{
			// 몬스터가 치는건 체크하지 말아야지
			if( (attacker == localPC) && BreakIt(true) )
			{
				Network.Instance.SendHitReq(localController, this, skillIndex, comboIndex, hitDetectIndex, skillStartRotY, isCritical);

				hitProc = true;
			}

			if(localController.GetCurrentAutoTarget() == this.transform)
					localController.SetAutoTarget();
		}

		return hitProc;
	}
		
	/// <summary>
	/// The base kill runs first. A break starts here only for other attackers, because a local hit
	/// already broke the object in ProcessHit_Local; if it is already broken, BreakIt returns false
	/// and nothing repeats.
	/// </summary>
	public override void Kill(Transform attacker, Vector3 attackPos)
	{
		base.Kill(attacker, attackPos);

		// 로컬 플레이어가 친게 아닌 경우일때만 호출
		if(attacker != ObjectManager.Instance.GetLocalPC())
			BreakIt(false);
	}


	/// <summary>
	/// The coroutine sets the dead state before its first yield, so a second call, even in the same
	/// frame, returns false.
	/// </summary>
	public bool BreakIt(bool isLocalHit)
	{
		if(_charState == eCharState.e_Dead)
			return false;

		StartCoroutine("Process_BreakObj", isLocalHit);

		return true;
	}

	IEnumerator Process_BreakObj(bool isLocalHit)
	{
		_charState = eCharState.e_Dead;

		SetActiveBreakState(true);

		// ClampForever holds the last frame of the break animation instead of looping or snapping
		// back.
		animation.clip.wrapMode = WrapMode.ClampForever;
		animation.Play();

		if(_breakSounds != null && _breakSounds.Length > 0)
			AudioManager.Instance.Play3DSound(_breakSounds[UnityEngine.Random.Range(0,_breakSounds.Length)], transform.position, 1f, UnityEngine.Random.Range(0.98f, 1.02f));

		// Only the client that broke the object deals splash damage, so a remote break does not
		// apply it again; knocked-down and dead characters are skipped.
		if(isLocalHit)
		{
			Collider[] cols = Physics.OverlapSphere(transform.position, _damageDealRadius, charLayerMask);
			foreach(Collider hit in cols)
			{
				TorchCharacterController charController = hit.transform.GetComponent<TorchCharacterController>();
				if(null == charController)
					continue;
				
				TorchCharacterController.eCharState charState = charController.GetCharState();
				if(	true == charController.IsKnockdowned() 
					|| charState == TorchCharacterController.eCharState.e_Dead )
				{
					continue;
				}
				
				charController.ProcessHit_Local_ByObj(this.transform, _damageToDeal, _hitStatusAttr);
			}
		}

		// Items drop 0.1 s after the break, first from this object's own list and then from the
		// level-wide list.
		yield return new WaitForSeconds(0.1f);
		
		if(null != _dropList && _dropList.Length > 0)
			TorchItemManager.Instance.DropItemToGround(_dropList, transform.position, 1.8f, transform.rotation, 45f);

		
		TorchItemDef.ItemDropGroup[] levelDrops = ProtoLevelSceneHandler.Instance._levelConfig._listItemDropGroups;
		if(null != levelDrops && levelDrops.Length > 0)
			TorchItemManager.Instance.DropItemToGround(levelDrops, transform.position, 1.8f, transform.rotation, 45f);
		
		yield return new WaitForSeconds(animation.clip.length);
		
		// Fades each active child's renderer alpha from 1 to 0.1 over 1.5 s; at 0.75 s the ratio
		// is 0.5 and alpha is 0.55. Children without a renderer are skipped.
		float fadeOutTime = 1.5f;
		float accumTime = 0f;
		float alpha = 1f;
		while(accumTime < fadeOutTime)
		{
			yield return null;
			accumTime += Time.deltaTime;
			float ratio = (accumTime / fadeOutTime);
			
			alpha = Mathf.Lerp(1f, 0.1f, ratio);
			
			for(int i = 0; i < transform.GetChildCount(); i++)
			{
				Transform meshTransform = transform.GetChild(i);
				if(meshTransform.gameObject.active)
				{
					if(null == meshTransform.renderer)
						continue;
					
					Color meshColor = meshTransform.renderer.material.color;
					meshColor.a = alpha;
					meshTransform.renderer.material.color = meshColor;
				}
			}		
		}
		
		// Removal goes through ObjectManager first; if that reports failure, the GameObject is
		// destroyed directly.
		if(!ObjectManager.Instance.DestroyObject(GetObjectId()))
		{
			Destroy(this.transform.gameObject);
		}
	}
}
