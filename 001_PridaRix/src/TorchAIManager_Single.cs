/*
 * Drives offline-mode mob AI from one scene-wide singleton. On a fixed timer, and only while the
 * network reports offline mode, it goes through every object in the object table. For each mob it
 * picks a target using a score built from distance and facing, then asks the mob's controller
 * whether to chase. Mobs queue path-finding requests, which are served one at a time at a
 * throttled rate. A counter of engaging mobs goes up on each engage, down when a mob is destroyed,
 * and back to zero when switching to single mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TorchAIManager_Single : MonoBehaviour {

    /// <summary>
    /// Set either by Awake or lazily by Instance; if several instances exist, the last one to run
    /// Awake replaces the reference.
    /// </summary>
    private static TorchAIManager_Single _instance = null;

    public static TorchAIManager_Single Instance {
        get {            
            if (_instance == null) {
                _instance = FindObjectOfType(typeof(TorchAIManager_Single)) as TorchAIManager_Single;
                // If none exists in the scene, a new GameObject is created, given the component by
                // its type name and renamed. It is then looked up again so _instance points at the
                // added component.
                if (_instance == null) {
                    var go = new GameObject();
                    go.AddComponent("TorchAIManager_Single");
                    go.name = "SingleMode_TorchAIManager";
                    _instance = FindObjectOfType(typeof(TorchAIManager_Single)) as TorchAIManager_Single;
                }
            }
            return _instance;
        }
    }

    void Awake() {
        // Overwrites any reference found earlier by the Instance getter.
        _instance = this;
    }

    void Start() { }
    
	// Update is called once per frame
	void Update () {
        _currAccumInterval += Time.deltaTime;
        // With the default interval of 0.1 the scan runs about ten times a second. The accumulator
        // resets even when online mode skips the scan, so skipped time is not banked.
        if (_currAccumInterval >= UpdateEnv_Interval) {
            if (Network.Instance._offlineMode)  UpdateEnvironment();            
            _currAccumInterval = 0f;
        }

        // Runs every frame in both online and offline mode.
        UpdatePathFindingReqs();
    }

    void UpdatePathFindingReqs() {
        if (_pathFindingReqs.Count > 0) {
            // Serves at most one request per interval, and the timer grows only while requests
            // wait. It must pass 0.3 strictly, so after an idle spell the first request waits just
            // over 0.3 seconds. With five queued requests, the last is handled after about 1.5
            // seconds.
            if (_currAccum_PathFinding > _interval_PathFinding) {
                uint id = _pathFindingReqs.Dequeue();
                Transform t = ObjectManager.Instance.FindObject(id);
                // Ids whose objects are gone, or that lack a mob controller, are dropped without
                // retry.
                if (null != t) {
                    TorchMobAIController aicont = t.GetComponent<TorchMobAIController>();
                    if (null != aicont) {
                        aicont.ProcessPathFinding();
                    }
                }
                _currAccum_PathFinding = 0f;
            }
            else {
                _currAccum_PathFinding += Time.deltaTime;
            }
        }
        else
            _currAccum_PathFinding = 0f;
    }

    #region EVENTS
    public void ForceAllKillMobs() {
        TorchCharacterController.HitStatusAttr empty = new TorchCharacterController.HitStatusAttr();
        foreach (DictionaryEntry kv in ObjectManager.Instance.GetObjectTable()) {            
            Transform target = kv.Value as Transform;
            if (null == target) continue;            
            TorchMobAIController aicont = target.GetComponent<TorchMobAIController>();
            if (null != aicont) {
                // Every mob in the object table takes a local hit from the local player with
                // damage 9999999, empty status attributes, and no projectile or critical flag.
                aicont.ProcessHit_Local(ObjectManager.Instance.GetLocalPC(), 0, 0, 0, 9999999, empty, false, false, Vector3.zero, 0f);
            }
        }
    }

    public void RequestPathFinding(uint objectId) {
        // Duplicate ids are not filtered, so an object queued twice is processed twice.
        _pathFindingReqs.Enqueue(objectId);
    }

    public void OnNotifyMobCharDestroy(Transform mob) {
        TorchMobAIController NewMob = mob.GetComponent<TorchMobAIController>();
        // Lowered for any mob with an AI controller, engaged or not, and clamped so it never goes
        // below zero.
        if( null != NewMob ) _currCnt_ActiveEngagingMob = Mathf.Max( _currCnt_ActiveEngagingMob - 1, 0 );
        
        TorchCharacterController charController = mob.GetComponent<TorchCharacterController>();
        if (null != charController) {
            ObjectManager.Instance.DestroyObject(charController.GetObjectId());
        }
    }
    #endregion

    #region PUBLIC
    public void AddAITarget(Transform target) {
        // Duplicates are ignored, so each target appears once in the list.
        if (!_aiTargets.Contains(target))
            _aiTargets.Add(target);
    }

    public void RemoveAITarget(Transform target) {
        if (_aiTargets.Contains(target))
            _aiTargets.Remove(target);
    }
    #endregion

    #region PRIVATE
    Transform SelectTarget(Transform mob) {

        bool isMobSingleMode = true;
        Transform selectedTarget = null;

        TorchMobAIController mobInst = mob.GetComponent<TorchMobAIController>();
        if (null == mobInst) return null;

        // The sight range limits the search only when the mob is not yet engaged and the config
        // reports single-normal mode. Otherwise any living enemy at any distance can be picked.
        bool isActiveChase = !mobInst.IsEngagedWithTaget() && (isMobSingleMode == JDConfig.Instance.IsSingleNormal());
        float mDistSightest = mobInst.aiContext.aiSightDist;
        // A score of 1000 or more is never selected, and null is returned when no candidate
        // passes.
        float minDist = 1000f;
        Vector3 toTarget = Vector3.zero;

        for (int k = 0; k < _aiTargets.Count; k++) {            
            TorchCharacterController charController = _aiTargets[k].GetComponent<TorchCharacterController>();
            // Skips targets with no character controller, dead ones, and ones on the mob's own
            // team.
            if (null == charController || charController.GetCharState() == TorchCharacterController.eCharState.e_Dead 
                || charController.GetTeamID() == mobInst.GetTeamID() ) continue;
            toTarget = _aiTargets[k].position - mob.position;
            // Flattened so a height difference does not affect range or facing.
            toTarget.y = 0f;
            if (isActiveChase && mDistSightest * mDistSightest < toTarget.sqrMagnitude ) continue;

            float dot = Vector3.Dot(mob.forward, toTarget.normalized);

            // Facing adds up to 16 units. A target 10 units straight ahead (dot 1) scores 10,
            // while one 5 units directly behind (dot -1) scores 5 + 16 = 21, so the one ahead
            // wins. A target at the mob's exact position has a zero direction, dot 0, and a
            // penalty of 8.
            float currToDist = toTarget.magnitude + 8.0f * (1 - dot);  // crosness check
            if (currToDist < minDist) {
                minDist = currToDist;
                selectedTarget = _aiTargets[k];
            }            
        }
        return selectedTarget;
    }
    
    void UpdateEnvironment() {
        Transform localPC = ObjectManager.Instance.GetLocalPC();
        // Without a local player, no mob acts this tick.
        if (null == localPC) return;

        foreach (DictionaryEntry kv in ObjectManager.Instance.GetObjectTable()) {
            Transform mob = kv.Value as Transform;
            if (null == mob) continue;
            TorchMobAIController mobInst = mob.GetComponent<TorchMobAIController>();
            if (null != mobInst) {
                Transform targetTransform = SelectTarget(mob);
                if (null != targetTransform) {
                    ChaseTarget(mob, targetTransform);
                }
            }
        }
    }
    #endregion

    public void ChaseTarget(Transform mob, Transform target) {
        TorchMobAIController AIController = mob.GetComponent<TorchMobAIController>();
        if (AIController && AIController.Update_ChaseDecision(target)) {
            // The count before the increment is passed, so the first engaging mob receives 0, the
            // next 1, and so on until destroyed mobs lower it.
            AIController.EngageTarget(target, _currCnt_ActiveEngagingMob);
            _currCnt_ActiveEngagingMob++;
        }        
    }

    public void Net_AttackTarget(Transform mob, uint skillIndex, bool critical, float preAttackDelay) {
        // Does nothing in offline mode; online, it forwards the attack to the mob's controller.
        if (Network.Instance._offlineMode) return;
        TorchMobAIController AIController = mob.GetComponent<TorchMobAIController>();
        if (AIController) {
            AIController.AttackTarget(skillIndex, critical, preAttackDelay);
        }
    }

    public void ChangeToSingleMode() {
        foreach (DictionaryEntry kv in ObjectManager.Instance.GetObjectTable()) {            
            Transform target = kv.Value as Transform;
            if (null == target) continue;
            //flush simulated player            
            TorchPCSimulatedController simulator = target.GetComponent<TorchPCSimulatedController>();
            if (null != simulator) {                
                // Simulated players are killed with no attacker, at their own position.
                simulator.Kill(null, target.position );                
            }
            //flush mob            
            TorchMobAIController aicont = target.GetComponent<TorchMobAIController>();
            if (null != aicont) {
                aicont.aiState = TorchMobAIController.AIState.Idle;
            }
            

        }
        // Reset because every mob was just set idle.
        _currCnt_ActiveEngagingMob = 0;
    }

    

    #region VARIABLES    
    private float _currAccumInterval;
    private int _currCnt_ActiveEngagingMob = 0;
    private float _currAccum_PathFinding = 0f;
    public int MaxCnt_ActiveEngagingMobs = 3;
    public float UpdateEnv_Interval = 0.1f;
    /// <summary>
    /// Object ids waiting for path finding, served first in, first out.
    /// </summary>
    private Queue<uint> _pathFindingReqs = new Queue<uint>();
    /// <summary>
    /// Candidates scanned by SelectTarget, kept free of duplicates by AddAITarget.
    /// </summary>
    private List<Transform> _aiTargets = new List<Transform>();
    float _interval_PathFinding = 0.3f;
    #endregion
}
