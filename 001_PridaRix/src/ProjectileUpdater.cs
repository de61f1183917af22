/*
 * Moves a spawned projectile along its forward axis and damages characters it touches. Initialize,
 * called right after spawning, hooks the child TriggerDetector's collision event to
 * HandleCollision, scales the trails and trigger for charged attacks, and adjusts Speed and
 * LifeTime from the owner's stats. Start then runs FireProjectile, which reads those values.
 * FireProjectile opens and closes a hit window over the flight time, and either eases toward a
 * precomputed end point or advances at constant speed with an optional forward raycast.
 * HandleCollision filters hits by owner, timing, layer, repeats and team before applying damage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ProjectileUpdater : ProjectileBase
{
    public float LifeTime	= 2.0f;
    public float Speed		= 5f;
    public float _initialDelay = 0f;
    /// <summary>
    /// In repeat mode, a target already hit is ignored while less than this many seconds have
    /// passed since the last hit on any target.
    /// </summary>
    public float _repeatHitDetectInterval = 0.01f;
    public float _endHitDetectCut = 0f;
    public bool _autoDestruct = false;
    public ParticleSystem[] Trails;
    public bool bRepeatHitDetect = false;
    private TriggerDetector triggerDetector = null as TriggerDetector;
    public bool _isRepeatHitDetectDifferentTargetOnly = false;
    private bool bHitDetected = false;
    private bool _startHitDetect = false;
    public bool _intialAccel = false;

    public float hitLightDuration = 0.2f;
    public Light hitLight = null as Light;

    public string _hitCamShakeName;
    /// <summary>
    /// These fields drive the forward raycast probe and the camera shake; their negative defaults
    /// leave both off.
    /// </summary>
    public float _subHitDetectDuration = -1.0f;
    public float _subHitDetectLength = -1.0f;
    public float _hitCamShakeDuration = -1.0f;

    /// <summary>
    /// Scale factors for charged shots; the charge range 0 to 1 is split into as many equal bands
    /// as there are entries.
    /// </summary>
    public float[] _chargeRatios;

    void Start()
    {
        if (null != hitLight)
            hitLight.enabled = false;

        StartCoroutine("FireProjectile");
    }

    private float _lastHitDetectTime;
    private List<Transform> _targetList = new List<Transform>();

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
        
        triggerDetector = (TriggerDetector)transform.GetComponentInChildren<TriggerDetector>();
        if (null == triggerDetector) {
            DebugConsole.LogWarning("can`t detect projectile collision. attach TriggerDetector script in one of children");
        }
        else {
            triggerDetector.EvtCollisionTrigger += HandleCollision;
        }

        if (_isChargeAttack) {
            float newRatio = 1.0f;
            if (_chargeRatios.Length > 0) {
                for (int i=0;i<_chargeRatios.Length;i++) {
                    // chargePct picks the first band whose upper edge it does not exceed. With
                    // three ratios the edges are 1/3, 2/3 and 1, so 0.5 selects _chargeRatios[1];
                    // a value above 1 leaves the ratio at 1.
                    float threshold = (float)(i+1) / (float)_chargeRatios.Length;
                    if (chargePct <= threshold) {
                        newRatio = _chargeRatios[i];
                        break;
                    }
                }
            }

            if (Trails.Length > 0) {
                for (int i = 0; i < Trails.Length; i++)
                {
                    Trails[i].startSize = newRatio * Trails[i].startSize;
                }
            }

            if (null != triggerDetector) {
                triggerDetector.transform.localScale = newRatio * triggerDetector.transform.localScale;
            }
        }

        TorchCharacterController charComp = _Owner.GetComponent<TorchCharacterController>();
        if (null != charComp)
        {

            // The boost raises speed and shortens life by the same factor, so the distance covered
            // changes only with the attack speed rate. For example, Speed 5 and LifeTime 2 with
            // rate 1 and boost 2 become 10 and 1, still 10 units.
            float boostRate = charComp.GetSpeedBoostBySkill();
            Speed *= charComp.GetAttackSpeedRate() * boostRate;
            LifeTime /= boostRate;
        }
    }

    IEnumerator FireProjectile()
    {
        if (Trails.Length > 0)
        {
            for (int i = 0; i < Trails.Length; i++)
            {
                Trails[i].Play();
            }
        }

        bHitDetected = false;

        float moveDuration = LifeTime;
        float accumTime = 0.0f;

        Vector3 originalPos = transform.position;
        Vector3 targetPos = originalPos + Speed * moveDuration * transform.forward;

        Vector3 currPos = originalPos;

        _targetList.Clear();

        while (accumTime < moveDuration)
        {
            yield return null;
            accumTime += Time.deltaTime;

            // Hits count only after _initialDelay and until _endHitDetectCut seconds before the
            // end. Before the delay the flag keeps its initial false.
            if (accumTime > _initialDelay && accumTime < ( LifeTime - _endHitDetectCut ))
            {
                _startHitDetect = true;
            }
            else if (accumTime >= (LifeTime - _endHitDetectCut))
            {
                _startHitDetect = false;
            }

            if (_intialAccel)
            {
                // easeOutCubic moves fastest at the start and slows as ratio approaches 1 and the
                // position nears targetPos.
                float ratio = accumTime / moveDuration;
                currPos.x = TorchEaseFunctions.easeOutCubic(originalPos.x, targetPos.x, ratio);
                currPos.y = TorchEaseFunctions.easeOutCubic(originalPos.y, targetPos.y, ratio);
                currPos.z = TorchEaseFunctions.easeOutCubic(originalPos.z, targetPos.z, ratio);
                transform.position = currPos;
            }
            else
            {
                // The probe runs only in constant-speed mode, while the window is open and
                // accumTime is within _subHitDetectDuration. It passes hits into the same
                // HandleCollision filters as trigger contacts.
                if (_startHitDetect && accumTime <= _subHitDetectDuration && _subHitDetectLength > 0.0f )
                {
                    RaycastHit hit;
                    if (Physics.Raycast(transform.position, transform.forward, out hit, _subHitDetectLength, TorchCharacterController.charLayerMask))
                    {
                        HandleCollision(hit.collider);
                    }
                }

                transform.position += (Speed * Time.deltaTime) * transform.forward;
            }
            moveDuration = LifeTime;
        }

        _targetList.Clear();
        Destroy(transform.gameObject);
    }

    void HandleCollision(Collider other)
    {
        if (null == _Owner || other.gameObject.transform == _Owner) {
            return;
        }

        if (!_startHitDetect)
            return;

        if (!bRepeatHitDetect && bHitDetected)
            return;

        if (other.gameObject.layer == TorchCharacterController.charMobLayer ||
            other.gameObject.layer == TorchCharacterController.charPCLayer ||
            other.gameObject.layer == TorchCharacterController.charInteractiveObjLayer)
        {
            // In repeat mode, a target already in _targetList is skipped if the last hit was less
            // than _repeatHitDetectInterval ago.
            if (bRepeatHitDetect && (Time.time - _lastHitDetectTime) < _repeatHitDetectInterval)
            {
                for (int i = 0; i < _targetList.Count; i++)
                {
                    if (other.transform == _targetList[i])
                    {
                        return;
                    }
                }
            }

            // Without repeat mode, or when repeats are limited to different targets, a target
            // already in _targetList is never hit again.
            if (!bRepeatHitDetect || _isRepeatHitDetectDifferentTargetOnly)
            {
                for (int i = 0; i < _targetList.Count; i++)
                {
                    if (other.transform == _targetList[i])
                    {
                        return;
                    }
                }
            }

            TorchCharacterController charHitted = other.transform.GetComponent<TorchCharacterController>();
            if (null != charHitted && charHitted.GetCharState() != TorchCharacterController.eCharState.e_Dead)
            {
                
                TorchCharacterController ownerController = _Owner.GetComponent<TorchCharacterController>();

                // 自陣には当たらないように
                if (null != ownerController && ownerController.GetTeamID() == charHitted.GetTeamID()) {
                    return;
                }

                // Damage is the charge multiplier times the owner's calculated attack, rounded to
                // nearest by adding 0.5 before truncation: 1.5 × 15 = 22.5 becomes 23. Without an
                // owner controller, the raw _damage is used and the team check above is skipped.
                int damage = (int)((_chargeDamageMultiplier) * (null != ownerController ? ownerController.CalcAttack(_damage) : _damage) + 0.5f );
                bool res = charHitted.ProcessHit_Local(_Owner, _skillIndex, _comboIndex, 0, damage, _applyAttr, true, _critical, SkillStartPos, SkillStartRotY);

                // Rage and camera shake apply only when the hit was accepted and the owner is the
                // local player controller.
                if (res) {
                    TorchPCLocalController pcController = ownerController as TorchPCLocalController;
                    if (null != pcController) {
                        pcController.AddRageCount();

                        IsometricCameraController isCameraCtrl = Camera.mainCamera.GetComponent<IsometricCameraController>();
                        if (null != isCameraCtrl && _hitCamShakeDuration > 0.0f) {
                            isCameraCtrl.ShakeCamera_iTweenPath(_hitCamShakeName, _hitCamShakeDuration, 0f);
                        }
                    }
                }

                // Only the first hit of a projectile can be critical.
                _critical = false;

                bHitDetected = true;
                _targetList.Add(other.transform);
                _lastHitDetectTime = Time.time;
                // With auto-destruct set, the projectile keeps flying after its single hit.
                // Because bHitDetected is now true, it deals no further damage until its lifetime
                // ends.
                if (!bRepeatHitDetect && !_autoDestruct)
                {
                    if (Trails.Length > 0)
                    {
                        for (int i = 0; i < Trails.Length; i++)
                        {
                            Trails[i].Stop();
                            Trails[i].Clear();
                        }
                    }

                    // ヒットしたら何もせずにそのまま消える
                    StopAllCoroutines();
                    Destroy(transform.gameObject);
                }
            }
        }
    }

    IEnumerator Process_HitLight()
    {
        if (null == hitLight)
            yield break;

        hitLight.enabled = true;

        yield return new WaitForSeconds(hitLightDuration);

        hitLight.enabled = false;
    }
}
