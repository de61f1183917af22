/*
 * Passes this object's trigger contacts on to subscribers of EvtCollisionTrigger: once on entry
 * and, in TriggerEnterAndStay mode, again at intervals while a collider stays inside.
 */
using UnityEngine;

public class TriggerDetector : MonoBehaviour {
	public delegate void OnCollisionTriggered(Collider other);
    public event OnCollisionTriggered EvtCollisionTrigger = null;
    
    [System.Serializable]
    public enum TriggerType
    {
        TriggerEnter,
        TriggerEnterAndStay,        
    }
    public TriggerType _triggerType = TriggerType.TriggerEnter;
	
    private float _currTriggerAccum = 0;
    public float _triggerStayStep = 0.4f;
    
	void OnTriggerEnter(Collider other) 
	{
        if(null != EvtCollisionTrigger)
            EvtCollisionTrigger(other);
        
        // Entry resets the interval timer, so the first repeat comes a full step after entering.
        _currTriggerAccum = 0;
	}

    void OnTriggerStay(Collider other) 
	{
        if(null != EvtCollisionTrigger && _triggerType == TriggerType.TriggerEnterAndStay)
        {
            // One timer serves every overlapping collider, and each stay callback adds a frame's
            // delta, so with several colliders the step fills faster.
            if(_currTriggerAccum >= _triggerStayStep)
            {
                EvtCollisionTrigger(other);
                _currTriggerAccum = 0;
            }
            else
            {
                _currTriggerAccum += Time.deltaTime;    
            }
        }
	}
}
