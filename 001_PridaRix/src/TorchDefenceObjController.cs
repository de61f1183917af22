/*
 * A damageable object built on the character controller. Awake only gathers skinned meshes. Start
 * links the UI and camera controllers and puts the object on the single team with full HP in the
 * idle state. Both hit paths end in Kill at zero HP or in a hit-colour flash otherwise. Local hits
 * change HP only in offline mode, while simulated hits apply the server's HP delta.
 */
using UnityEngine;

public class TorchDefenceObjController : TorchCharacterController
{
	/// <summary>
	/// One shared default attribute passed to every hit-colour flash.
	/// </summary>
	static HitStatusAttr _nullHitAttr = new HitStatusAttr();
	
	protected override void Awake()
    {
        CollectAllSkinnedMeshes();   
    }
	
	protected override void Start()
	{
		if ( null == UIManager.instance )
		{
			return;
		}
		
		Camera uiCam = UIManager.instance.uiCameras[0].camera;
		if( null == uiCam )
		{
			TorchLogger.LogError("invalid ui camera setting");
			return;
		}
		
		_uiController = uiCam.GetComponent<UIRootController>();
		if( null == _uiController )
		{
			TorchLogger.LogError("UIRootController is required in UICamera");
			return;
		}
		
		_camController = Camera.mainCamera.transform.GetComponent<IsometricCameraController>();
		// Uses Unity's object-to-bool conversion; a missing camera controller only logs a warning,
		// and setup continues.
		if(_camController == false)
		{
			TorchLogger.LogWarning("Can`t find IsometricCameraController.");
		}
		
		_teamID = TeamID.e_SingleTeam;
		
		_currHP = _MaxHP;
		
		_charState = eCharState.e_Idle;
	}
	
	
    public override bool ProcessHit_Local(Transform attacker, uint skillIndex, uint comboIndex, uint hitDetectIndex, int damage, HitStatusAttr applyAttr, bool isProjectile, bool isCritical, Vector3 skillStartPos, float skillStartRotY)
    {
        if (_charState == eCharState.e_Dead)
        {
            return false;
        }

        // Online, local hits leave HP to the simulated path, so the check below sees HP unchanged.
        if (Network.Instance._offlineMode)
        {
            ChangeHp(attacker, -damage, isCritical, -1);
        }
        
        if ((int)_currHP <= 0)
        {
			Kill(attacker, attacker.position);
        }
        else
        {
            StopCoroutine("UpdateCharHitColor");
            StartCoroutine("UpdateCharHitColor", _nullHitAttr);
        }

        return true;
    }

    public override bool ProcessHit_Simulated(Transform attacker, Vector3 attackPos, uint skillIndex, uint comboIndex, uint hitDetectIndex, obritia.Game.DamageNoti.TargetInfo targetInfo)
    {
        ChangeHp(attacker, targetInfo.hpDelta, targetInfo.critical, -1);

        if ((int)_currHP <= 0)
        {
			Kill(attacker, attackPos);
        }
        else
        {
            StopCoroutine("UpdateCharHitColor");
            StartCoroutine("UpdateCharHitColor", _nullHitAttr);
        }

        return true;
    }
    
    public override void ChangeHp(Transform attacker, int hpDelta, bool bCritical, int resultHp)
    {
        // A negative resultHp means a relative change clamped at zero; example: HP 30 with delta
        // -50 gives 0. Any other resultHp is taken as the absolute HP.
        if (resultHp < 0)
        {
            _currHP = Mathf.Max(0.0f, _currHP + hpDelta);
        }
        else
        {
            _currHP = resultHp;
        }
    }
}
