/*
 * Spawns a volley of missile prefabs from this emitter and then destroys the emitter. The base
 * projectile setup stores damage, owner, target and hit data first. A coroutine then creates
 * _missileCountPerDir missiles for each yaw in _missileDirs. Each missile's
 * MissileProjectileUpdater gets that stored data and the shared iTween path, scaled by a forward
 * ratio.
 */
using UnityEngine;
using System.Collections;


//$ NOTE: 발사체를 쏘는 매체.
public class MissileProjectileSpawner : ProjectileBase
{
	public Transform	_missilePrefab;
	public string		_missilePathName;
	public float[]		_missileDirs;
	public int			_missileCountPerDir = 3;
	

	public override void Initialize(int damage, Transform owner, Transform target,
									uint skillIndex, uint comboIndex,
									TorchCharacterController.HitStatusAttr attr,
									Transform socket, bool critical, bool isChargeAttack,
									float chargePct, float speedModifier)
	{
		base.Initialize(damage, owner, target, skillIndex, comboIndex,
						attr, socket, critical, isChargeAttack, chargePct, speedModifier);

		StartCoroutine("Process_SpawnMissiles");

	}

	IEnumerator Process_SpawnMissiles()
	{
		Vector3[] missilePath = iTweenPath.GetPath(_missilePathName);
		
		// The outer loop counts down, so ratio runs from 1 down to 1/_missileCountPerDir; with 3
		// per direction the missiles reach 1, 0.667 and 0.333 of the path's forward length.
		for (int t = _missileCountPerDir - 1; t >= 0; --t)
		{
			for (int i = 0; i < _missileDirs.Length; ++i)
			{
				float ratio = (float)(t+1) / (float)_missileCountPerDir;

				Transform missile = Instantiate(_missilePrefab, transform.position, transform.rotation) as Transform;

				if (null == missile)
					continue;

				MissileProjectileUpdater missileUpdater = missile.GetComponent<MissileProjectileUpdater>();
				if (null == missileUpdater)
					continue;

				// The socket is passed as null, so the missile is not tied to a socket.
				missileUpdater.Initialize(_damage, _Owner, _target, _skillIndex, _comboIndex, _applyAttr, null, _critical, _isChargeAttack, _chargePct, _speedModifier);
				missileUpdater.SetMissilePath(missilePath, ratio, _missileDirs[i]);
			
				// A random 10 to 80 ms gap between launches staggers the volley, and the emitter
				// lives until the last missile has been launched.
				yield return new WaitForSeconds(Random.Range(0.010f, 0.08f));
			}
		}
		
		//$ NOTE: MissileProjectileSpawner나 MissileProjectileUpdater나 어차피 파티클 이펙트를 포함한 프리팹(Instantiate할 때 사용할)이므로 동일하게 Destoy하는게 맞음.
		Destroy(transform.gameObject, 0f);
	}

}
