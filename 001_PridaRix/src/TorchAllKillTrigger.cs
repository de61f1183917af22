/*
 * Fires once every living mob has died, for use in a trigger chain. It then optionally opens or
 * closes gates. Every _checkTime seconds it scans ObjectManager's object table and counts mob AI
 * controllers that are not dead. This scan only runs in offline mode and only after the previous
 * trigger has fired. When the count is zero, triggerActions fires once. The local player is then
 * told of the all-kill, and each configured gate is processed.
 */
using UnityEngine;
using System.Collections;

public class TorchAllKillTrigger : TorchTrigger
{
	[System.Serializable]
	public class GateControlContext
	{
		public Transform _gate;
		public bool _openGate;
		/// <summary>
		/// When true, the gate runs Process_WhenApproached relative to the player instead of
		/// opening or closing immediately.
		/// </summary>
		public bool _processWhenApproached = true;
	}

	public GateControlContext[] _gateContexts;
	public float _checkTime = 0.5f;

	float _elapsed;
	bool _expired;

	void Update()
	{
		// Without a _checkPrevTrigger this trigger never evaluates.
		if (null == _checkPrevTrigger || !isPrevTriggered())
		{
			return;
		}

		_elapsed += Time.deltaTime;

		if (_elapsed >= _checkTime)
		{
			// The timer resets to zero instead of subtracting. With _checkTime 0.5 at 60 fps, a
			// scan runs roughly every 30 frames.
			_elapsed = 0.0f;

			if (Network.Instance._offlineMode)
			{
				int count = 0;
				
				foreach (DictionaryEntry element in ObjectManager.Instance.GetObjectTable())
				{
					Transform obj = element.Value as Transform;

					TorchMobAIController ctrl = obj.GetComponent<TorchMobAIController>();

					if (null != ctrl && ctrl.GetCharState() != TorchCharacterController.eCharState.e_Dead)
					{
						++count;
					}
				}
			
				// Outside offline mode this check is skipped. _triggered then changes only through
				// ForcelySetTriggered or a direct write.
				if (count == 0)
				{
					_triggered = true;

					TorchLogger.Log(string.Format("AllKillTrigger is called {0}, check time {1}",
					                              gameObject.name, _checkTime));
				}
			}
		}

		if (triggerActions())
		{
			Transform playerObj = ObjectManager.Instance.GetLocalPC();

			TorchPCLocalController activator = playerObj.GetComponent<TorchPCLocalController>();

			if (null != activator && null != _targeObj)
			{
				activator.OnNotifyAllKill(_targeObj.transform, false);
			}

			if (null == _gateContexts)
			{
				return;
			}

			foreach (GateControlContext _gateContext in _gateContexts)
			{
				if (null == _gateContext._gate)
				{
					continue;
				}

				GateBehaviour gate = _gateContext._gate.GetComponent<GateBehaviour>();

				if (null == gate)
				{
					continue;
				}

				if (_gateContext._openGate)
				{
					if (_gateContext._processWhenApproached)
					{
						// Opening passes 4.0 with true; closing below passes 2.5 with false.
						gate.Process_WhenApproached(activator.transform, 4.0f, true);
					}
					else
					{
						gate.Open();
					}
				}
				else
				{
					if (_gateContext._processWhenApproached)
					{
						gate.Process_WhenApproached(activator.transform, 2.5f, false);
					}
					else
					{
						gate.Close();
					}
				}
			}
		}
	}
}
