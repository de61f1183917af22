/*
 * A breakable object that passes through a series of states, each with its own mesh, clip and
 * sound. A local hit does not change the state; it only sends a hit request over the network. The
 * simulated hit handler moves the object to the next state. Reaching the last state marks the
 * object dead, turns off its collider and enables the separate ring-out collision object.
 */
using UnityEngine;
using obritia.Game;

public class RingOutObjBehaviour : BgBreakableBehaviour 
{
	/// <summary>
	/// One entry per state, in order; the index of the entry is the state number.
	/// </summary>
	[System.Serializable]
	public class RingOutContext
	{
		public	Transform		_activeMesh;
		public	AnimationClip	_hitToPlayClip;
		public	AudioClip		_hitSound;
	}
	
	public RingOutContext[]	_ringOutStateChangeContext;
	public Transform		_ringOutCollision;

	/// <summary>
	/// An index into _ringOutStateChangeContext. It starts at 0 and increases by one with each
	/// simulated hit.
	/// </summary>
	int						_currRingOutState;
	
	protected override void Awake()
	{
		_teamID = TeamID.e_Mob;
		
		_currRingOutState = 0;
		// The ring-out collision stays hidden until the last state is reached.
		_ringOutCollision.gameObject.SetActiveRecursively(false);
		SetActiveMesh();
	}
	
	protected override void Start()
	{
	}

   
    /// <summary>
    /// Jumps straight to the given state and applies its mesh, its sound, and its death if it is
    /// the last state.
    /// </summary>
    public void SetRingOutState_Simulated(int state)
    {
        _currRingOutState = state;
        SetRingOutContext();
    }

	
	/// <summary>
	/// Leaves exactly one state's mesh active, the one for the current state; all others are
	/// hidden.
	/// </summary>
	void SetActiveMesh()
	{
		for (int i=0; i<_ringOutStateChangeContext.Length; ++i)
		{
			if (i == _currRingOutState)
				_ringOutStateChangeContext[i]._activeMesh.gameObject.SetActiveRecursively(true);
			else
				_ringOutStateChangeContext[i]._activeMesh.gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Returns true only when a local player character hits an object that is not already reserved
	/// as dead. In that case the hit is sent to the server and the state is left unchanged here.
	/// </summary>
	public override bool ProcessHit_Local(Transform attacker, uint skillIndex, uint comboIndex, uint hitDetectIndex, int damage, 
											HitStatusAttr applyAttr, bool isProjectile, bool isCritical, 
											Vector3 skillStartPos, float skillStartRotY)
	{
        TorchPCLocalController pc = attacker.GetComponent<TorchPCLocalController>();
        if (null != pc && IsDeadReserved() == false)
        {
			Network.Instance.SendHitReq(pc, this, skillIndex, comboIndex, hitDetectIndex, 
	                           skillStartRotY, isCritical, 1f, Vector3.zero, 0, false, true, true);
            return true;
        }
		
		return false;
	}
	
	#region - TorchCharacterController's funcs (Overrides)

    void SetRingOutContext()
    {
        // The last entry is the ring-out state: the object is marked dead, its own collider is
        // disabled and the ring-out collision is shown.
        if (_currRingOutState == (_ringOutStateChangeContext.Length - 1))
        {
            _charState = eCharState.e_Dead;
            transform.collider.enabled = false;
            _ringOutCollision.gameObject.SetActiveRecursively(true);
        }

        SetActiveMesh();
        // A small random pitch between 0.98 and 1.02 is applied when the state's sound plays.
        RingOutContext rc = _ringOutStateChangeContext[_currRingOutState];
        if (null != rc._hitSound)
            AudioManager.Instance.Play3DSound(rc._hitSound, transform.position, 1f, Random.Range(0.98f, 1.02f), 0f);
    }

	public override bool ProcessHit_Simulated(	Transform attacker, Vector3 attackPos, 
												uint skillIndex, uint comboIndex, uint hitDetectIndex,
												DamageNoti.TargetInfo targetInfo)
	{
		if (IsDeadReserved() == true) return false;
		
		// Each accepted simulated hit moves forward one state; with three entries, two hits reach
		// the final state.
		++_currRingOutState;
        SetRingOutContext();
        
		return true;
	}

	#endregion

}
