/*
 * Flies one missile along a path relative to its spawn pose. When the flight ends, it shakes the
 * camera and damages enemies within a small sphere. SetMissilePath must follow Initialize: it
 * copies the path with scaled depth, turns the missile by a yaw and starts or restarts the flight
 * coroutine. Each path point is read as a normalized time key, a height and a forward offset, not
 * as a world position.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class MissileProjectileUpdater : ProjectileBase
{
	public	float			_duration = 0.80f;

	public	float			_camshakeDuration = 0.2f;

	public float			_hitDetectRadii = 0.5f;

	/// <summary>
	/// Path points in the missile's local space: x is a time key in 0..1, and y and z are the
	/// offsets lerped between keys.
	/// </summary>
	List<Vector3>			_listPathPoints = new List<Vector3>();


	public void SetMissilePath(Vector3[] pathPoints, float forwardRatio, float rotYaw)
	{
		_listPathPoints.Clear();

		foreach (Vector3 p in pathPoints)
		{
			Vector3 point = p;
			// Only depth is scaled, so ratio 0.5 halves how far forward a point reaches while
			// keeping its height and time key.
			point.z *= forwardRatio;
			_listPathPoints.Add(point);
		}

		transform.Rotate(Vector3.up, rotYaw, Space.World);

		// Stopping first keeps a repeated call from running two flights at once.
		StopCoroutine("Process_Missile");
		StartCoroutine("Process_Missile");
	}
	

	IEnumerator Process_Missile()
	{
		float accumTime = 0f;
		Vector3 lerpPos = Vector3.zero;
		Vector3 initialPos = transform.position;

		while (accumTime < _duration)
		{
			float normalizedTime = accumTime / _duration;

			// Finds the key segment that contains normalizedTime; for example, keys at x=0, 0.5
			// and 1 with t=0.75 give ratio 0.5 in the second segment. If no segment matches,
			// lerpPos keeps its last value.
			for (int i = 0; i < _listPathPoints.Count - 1; ++i)
			{
				float startTime = _listPathPoints[i].x;
				float endTime = _listPathPoints[i+1].x;

				float timeDuration = endTime - startTime;

				if (normalizedTime >= startTime && normalizedTime <= endTime)
				{
					float ratio = (normalizedTime - startTime) / timeDuration;

					lerpPos.y = Mathf.Lerp(_listPathPoints[i].y, _listPathPoints[i+1].y, ratio);
					lerpPos.z = Mathf.Lerp(_listPathPoints[i].z, _listPathPoints[i+1].z, ratio);

					break;
				}
			}

			// The offset is rotated by the missile's rotation, so the yaw from SetMissilePath
			// turns the whole flight.
			transform.position = initialPos + transform.rotation * lerpPos;

			yield return null;
			// Time is added after the yield, so the first frame draws t=0.
			accumTime += Time.deltaTime;
		}

		IsometricCameraController camController = Camera.main.GetComponent<IsometricCameraController>();
        if (null != camController)
        {
			camController.ShakeCamera_iTweenPath("DarkPagan_Skill2Shake", _camshakeDuration, 0f);
		}

		// Damage is dealt once at landing, to every character in the sphere except the owner, the
		// dead and the owner's team.
		Collider[] colliders = Physics.OverlapSphere(transform.position, _hitDetectRadii, TorchCharacterController.charLayerMask);
		
		foreach (Collider collider in colliders)
		{
			if (collider.transform == _Owner)
				continue;

			TorchCharacterController controller = collider.transform.GetComponent<TorchCharacterController>();
			if (null != controller && controller.GetCharState() != TorchCharacterController.eCharState.e_Dead)
			{
				
				TorchCharacterController ownerController = (null != _Owner) ? _Owner.GetComponent<TorchCharacterController>() : null;
				if (null != ownerController && ownerController.GetTeamID() == controller.GetTeamID())
				{
					continue;
				}

				// The owner's attack calculation turns the stored base damage into the damage for
				// each hit.
				int damage = (null != ownerController) ? ownerController.CalcAttack(_damage) : _damage;
				//$ NOTE: MissileProjectle에서 공격 타입은 최고위력 pfb 그대로 적용.
				controller.ProcessHit_Local(_Owner, _skillIndex, _comboIndex, 0, damage, _applyAttr, true, _critical, SkillStartPos, SkillStartRotY);
			}
		}
	}

}
