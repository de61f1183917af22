using UnityEngine;

/// <summary>
/// TorchTrigger에서 발생하는 이벤트를 받아서 미리 정해진 컴포넌트를 Disable한다.
/// </summary>
public class TorchTriggerDisabler : MonoBehaviour
{
	public Transform[] _target;
	
	public void OnTriggered(object triggerObject)
	{
		if (null == _target)
		{
			return;
		}

		foreach (Transform trans in _target)
		{
			trans.gameObject.SetActiveRecursively(false);
		}
	}
}
