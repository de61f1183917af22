using UnityEngine;

// on a "SpawnArea" object: the local PC entering its trigger collider (or a TriggerNoti from the server)
// sends "OnTriggered" to the spawners under it, once.
public class ActivateTrigger : MonoBehaviour
{
	public GameObject	_targetObj;		// receiver of "OnTriggered"; this object when null

	private bool		_triggered = false;

	void OnTriggerEnter( Collider other )
	{
		if( null == ObjectManager.Instance || other.transform != ObjectManager.Instance.GetLocalPC() )
			return;

		ForcelySetTriggered();
	}

	public void ForcelySetTriggered()
	{
		if( _triggered )
			return;

		_triggered = true;

		GameObject receiver = ( null != _targetObj ) ? _targetObj : gameObject;
		receiver.BroadcastMessage( "OnTriggered", transform, SendMessageOptions.DontRequireReceiver );
	}
}
