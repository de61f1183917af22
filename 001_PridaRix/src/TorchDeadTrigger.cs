/*
 * Fires once its character's HP falls below 0.01, but only in offline mode and after the previous
 * trigger. If no character is assigned, it falls back to the controller on its own GameObject.
 */
using UnityEngine;

public class TorchDeadTrigger : TorchTrigger
{
	public TorchCharacterController _char;

	void Awake()
	{
		if (null == _char)
		{
			_char = gameObject.GetComponent<TorchCharacterController>();

			if (null == _char)
			{
				TorchLogger.LogError("[Trigger] DeadTrigger cannot find TorchCharacterController !!");
			}
		}
	}

	void Update()
	{
		if (!isPrevTriggered())
		{
			return;
		}

		if (Network.Instance._offlineMode)
		{
			if (null == _char)
			{
				return;
			}

			if (_char._currHP < 0.01f)
			{
				_triggered = true;
			}
		}

		triggerActions();
	}
}
