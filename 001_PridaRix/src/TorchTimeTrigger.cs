/*
 * Counts time once the previous trigger has fired and fires after _expireTime seconds, offline
 * only. With _showTimer set, it shows the remaining time on the UI root's timer button. It also
 * adds frame time to the local player's attack time. OnDisable hides and blanks that button.
 */
using UnityEngine;

public class TorchTimeTrigger : TorchTrigger
{
	public float _expireTime;
	public bool _showTimer;

	float _elapsed;
	bool _expired;
	UIButton _btnTimer;
	TorchPCLocalController _pcController;

	protected static UIRootController _uiController = null;

	// Use this for initialization
	void Start()
	{
		if (null == UIManager.instance)
		{
			return;
		}

		if (null == _uiController)
		{
			Camera uiCamera = UIManager.instance.uiCameras[0].camera;

			if (null == uiCamera)
			{
				TorchLogger.LogError("invalid ui camera setting");
				return;
			}

			_uiController = uiCamera.GetComponent<UIRootController>();
		}

		if (null == _pcController)
		{
			Transform playerObj = ObjectManager.Instance.GetLocalPC();
			_pcController = playerObj.GetComponent<TorchPCLocalController>();
		}
	}

	void OnDisable()
	{
		if (_showTimer)
		{
			if (_btnTimer)
			{
				_btnTimer.gameObject.SetActiveRecursively(false);
				_btnTimer.Text = string.Empty;
			}
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (!isPrevTriggered())
		{
			return;
		}

		if (_showTimer)
		{
			if (null == _btnTimer)
			{
				_btnTimer = _uiController._btnTimer;
			}

			_btnTimer.gameObject.SetActiveRecursively(true);
			float remainTime = _expireTime - _elapsed;

			if (remainTime < 0.0f)
			{
				remainTime = 0.0f;
			}

			// Example: 125.7 s left becomes 125, shown as 2 minutes and 5 seconds.
			string remainTimeMsg = string.Format(TorchStringTable.Instance.GetString("min_sec"), (int)remainTime / 60, (int)remainTime % 60);
			_btnTimer.Text = TorchStringTable.Instance.GetString("remain_time") + " " + remainTimeMsg;

			// Keeps adding time every frame, even after expiry, for as long as _showTimer is set.
			_pcController._gameResult.attackTime += Time.deltaTime;
		}

		if (isExpired())
		{
			if (Network.Instance._offlineMode)
			{
				_triggered = true;
			}
		}

		triggerActions();
	}

	/// <summary>
	/// _elapsed stops advancing after expiry. Because the display is drawn before this call, it
	/// lags one frame.
	/// </summary>
	bool isExpired()
	{
		if (_expired)
		{
			return true;
		}

		_elapsed += Time.deltaTime;

		if (_elapsed >= _expireTime)
		{
			_expired = true;
			return true;
		}

		return false;
	}
}
