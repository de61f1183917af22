/*
 * A defence object variant that adds an on-screen HP bar and a death sequence. Start creates the
 * bar under the first UI camera, but only when UIManager exists. ChangeHp shrinks the bar. Kill
 * runs Process_Death once, which removes the bar and the AI target and plays the spawn clip
 * backwards. Process_Death then destroys the object.
 */
using System.Collections;
using UnityEngine;

public class TorchDefenceObjController_HolyCrystal : TorchDefenceObjController
{
    public AnimationClip _spawnAnimClip;
    public Transform _uiHPBar_Prefab;
    Transform _uiHPBar;
    
    protected override void Start()
	{
		if ( null == UIManager.instance )
		{
			return;
		}
		
		base.Start();
        
        _uiHPBar = Instantiate(_uiHPBar_Prefab, Vector3.zero, Quaternion.identity) as Transform;
        _uiHPBar.parent = UIManager.instance.uiCameras[0].camera.transform;
        _uiHPBar.localRotation = Quaternion.identity;
        
        _uiHPBar.BroadcastMessage("PositionOnScreen", SendMessageOptions.DontRequireReceiver);
    }

    void OnDisable()
    {
        // Destroys the bar only when the game object is still flagged active.
        if (gameObject.active == true)
        {
            if (_uiHPBar != null)
            {
                _uiHPBar.parent = null;
                Destroy(_uiHPBar.gameObject, 0.0f);
            }            
        }
    }
    
    public override void ChangeHp(Transform attacker, int hpDelta, bool bCritical, int resultHp)
    {
        // Ignores hits after death and always applies the delta as a relative change, discarding
        // any absolute resultHp.
        if (_charState == eCharState.e_Dead)
        {
            return;
        }

        base.ChangeHp(attacker, hpDelta, bCritical, -1);

        UIButton btn = _uiHPBar.GetComponent<UIButton>();
        if(btn != null)
        {
            // The bar width is the HP fraction; example: 25 of 100 gives 0.25.
            btn.TruncateRight(_currHP/_MaxHP);
        }
    }

    public override void Kill(Transform attacker, Vector3 attackPos)
    {
        if (_charState == eCharState.e_Dead)
        {
            return;
        }

        base.Kill(attacker, attackPos);
        
        // The coroutine sets the dead state before its first yield, so later Kill or ChangeHp
        // calls return at once.
        StartCoroutine("Process_Death");
    }
    
    IEnumerator Process_Death()
    {
        _charState = eCharState.e_Dead;
		TorchAIManager_Single.Instance.RemoveAITarget(this.transform);

        _uiHPBar.parent = null;
        Destroy(_uiHPBar.gameObject, 0.0f);

        // Plays the spawn clip backwards at 5% speed from its end, which takes length / 0.05;
        // example: a 1 s clip waits 20 s.
        float speedScale = 0.05f;
        animation[_spawnAnimClip.name].speed = -1.0f * speedScale;
        animation[_spawnAnimClip.name].time = animation[_spawnAnimClip.name].length;
        animation.Play(_spawnAnimClip.name);
        yield return new WaitForSeconds(animation[_spawnAnimClip.name].length / speedScale);

        // Falls back to a direct Destroy when ObjectManager does not remove the object.
        if (false == ObjectManager.Instance.DestroyObject(GetObjectId()))
        {
            Destroy(transform.gameObject, 0.0f);
        }
    }
}
