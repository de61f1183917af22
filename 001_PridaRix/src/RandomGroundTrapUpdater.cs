/*
 * Places a ground trap near the target and damages enemies standing within its radius for a
 * limited time. Initialize puts it on the ground through SetSpawnPos, plays its particle systems
 * and starts Process_DetectEnemies. That coroutine waits out the initial delay and then scans a
 * sphere repeatedly. Start schedules destruction after the delay plus the lifetime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RandomGroundTrapUpdater : ProjectileBase 
{
    public int _spawnIndex;
    public float _intialDelay = 1.0f;
    public float _lifeTime = 2.0f;
    public float _affectRadii = 1.6f;

    public bool _hitDetectSameTarget = false;
    public float _hitDetectIntervalForSameTarget = 0.8f;

    void Start()
    {
        // This timer bounds the object's life. The scan loop's own accumTime grows by only one
        // frame's deltaTime per pass, even on passes that waited a full interval.
        Destroy(transform.gameObject, _intialDelay + _lifeTime);
    }

    void SetSpawnPos()
    {
        // Non-zero indices sit on a ring around the target at 45-degree steps relative to its
        // facing, 4.5 radii out: 7.2 units with the default radius of 1.6.
        Vector3 kUnitVec = 4.5f * _affectRadii * Vector3.forward;
        Vector3 initPos = _target.position;

        if (_spawnIndex != 0)
            initPos += _target.rotation * Quaternion.Euler(0.0f, _spawnIndex * 45.0f, 0.0f) * kUnitVec;

        transform.position = initPos;

        RaycastHit hit;
        // Looks for background geometry from 3 units above down to 2 units below the spot; if none
        // is found, the trap removes itself.
        if (Physics.Raycast(initPos + 3f * Vector3.up, Vector3.down, out hit, 5f, TorchCharacterController.bgLayerMask))
        {
            transform.position = hit.point;
        }
        else
        {
            Destroy(transform.gameObject, 0.0f);
        }
    }

    public override void Initialize(int damage,
                                    Transform owner, 
                                    Transform target, 
                                    uint skillIndex, 
                                    uint comboIndex, 
                                    TorchCharacterController.HitStatusAttr attr, 
                                    Transform socket, 
                                    bool critical,
                                    bool isChargeAttack,
                                    float chargePct,
                                    float speedModifier)
    {
        base.Initialize(damage, owner, target, skillIndex, comboIndex, attr, socket, critical, isChargeAttack, chargePct, speedModifier);

        SetSpawnPos();

        ParticleSystem[] particles = transform.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].Play();
        }

        StartCoroutine(Process_DetectEnemies());
    }

    IEnumerator Process_DetectEnemies()
    {
        yield return new WaitForSeconds(_intialDelay);

        float accumTime = 0.0f;

        Dictionary<int, GameObject> targets = new Dictionary<int, GameObject>();

        while (accumTime < _lifeTime)
        {
            // Stops scanning once the owner is gone.
            if (null == _Owner) {
                yield break;
            }

            Collider[] cols = Physics.OverlapSphere(transform.position, _affectRadii, TorchCharacterController.charLayerMask);
            foreach (Collider hit in cols)
            {
                TorchCharacterController controller = hit.transform.GetComponent<TorchCharacterController>();
                if (null != controller && controller.GetCharState() != TorchCharacterController.eCharState.e_Dead)
                {
                    uint targetId = controller.GetObjectId();

                    TorchCharacterController ownerController = _Owner.GetComponent<TorchCharacterController>();

                    if(null != ownerController)
                    {
                        // 自陣には当たらないように
                        if (ownerController.GetTeamID() == controller.GetTeamID())
                        {
                            continue;
                        }

                        GameObject obj = hit.transform.gameObject;

                        // Targets are keyed by the game object's hash code; without same-target
                        // mode, each one is hit at most once per trap.
                        if (targets.ContainsKey(obj.GetHashCode()))
                            continue;

                        // Rounded to nearest by adding 0.5 before truncating the charge multiplier
                        // times the calculated attack.
                        int damage = (int)((_chargeDamageMultiplier) * ownerController.CalcAttack(_damage) + 0.5f);
                            
                        if (controller.ProcessHit_Local(_Owner, _skillIndex, _comboIndex, 0, damage, _applyAttr, true, _critical, _skillStartPos, _skillStartRotY))
                        {
                            TorchPCLocalController pcController = ownerController as TorchPCLocalController;
                            if (null != pcController)
                            {
                                pcController.AddRageCount();
                            }
                        }

                        if (!_hitDetectSameTarget)
                            targets.Add(obj.GetHashCode(), obj);
                    }
                }
            }

            // In same-target mode the scan pauses for the interval, so a target still inside the
            // radius can be hit once per interval. Otherwise the trap rescans every frame.
            if (_hitDetectSameTarget && _hitDetectIntervalForSameTarget > 0.01f)
                yield return new WaitForSeconds(_hitDetectIntervalForSameTarget);
            else
                yield return null;

            accumTime += Time.deltaTime;
        }
    }
}
