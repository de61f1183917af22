/*
 * Pause menu that toggles pausing. OnPause opens it when no menu is active and otherwise closes it
 * through OnContinue, while Hide undoes a pause. JDConfig._menuPhase is the shared flag, and PVP
 * and boss raid modes route showing and hiding to their own contexts. A title message hidden on
 * opening is shown again on closing.
 */
using UnityEngine;
using obritia.Game;

public class PauseMenuController : MonoBehaviour
{
	public UIButton _pauseBtn;
	public UIButton _btnMainMenu;
	public UIButton	_btnContinue;
	public UIButton _btnCamera;
	
	/// <summary>
	/// Records whether hideOtherUI hid the title message, so reshowOtherUI restores only what this
	/// menu hid.
	/// </summary>
	private bool	_hideTitleMessageUI = false;
	
	void Awake()
	{
		gameObject.SetActiveRecursively(false);
		
		_btnMainMenu.Text = TorchStringTable.Instance.GetString("do_give_up");
		_btnContinue.Text = TorchStringTable.Instance.GetString("continue_game");
	}
	
	void OnEnable()
	{
		showCameraMode();
		
		hideOtherUI();
	}
	
	void OnDisable()
	{		
	}
	
	void hideOtherUI()
	{
		_hideTitleMessageUI = false;
		
		if( TorchTitleMessage.Instance.IsShowing() )
		{
			TorchTitleMessage.Instance.Show(false);
			_hideTitleMessageUI = true;
		}
	}
	
	void reshowOtherUI()
	{
		if( _hideTitleMessageUI )
		{
			_hideTitleMessageUI = false;
			
			TorchTitleMessage.Instance.Show(true);
		}
	}
	
	void showCameraMode()
	{
		_btnCamera.Text = TorchStringTable.Instance.GetString("cam_mode") + ": ";
		if( PridaRix.ZensaDexData.Settings_ActionCamera )
		{
			_btnCamera.Text += TorchStringTable.Instance.GetString("cam_mode_action");
		}
		else
		{
			_btnCamera.Text += TorchStringTable.Instance.GetString("cam_mode_default");
		}
	}
	
	public void OnPause()
	{
		if( !JDConfig.Instance._menuPhase )
		{
			//PVP 면 별도의 방식으로 처리
			if( JDConfig.Instance.IsPVP() )
			{
				DeathMatchContext.Instance.ShowResult( true );
			}
			else if( JDConfig.Instance.IsBossRaid() )
			{
				BossRaidContext.Instance.ShowPause( true );
			}
			else
			{
				gameObject.SetActiveRecursively(true);
				
				UIManager.instance.SetTopMostCtrl(transform, OnClickBackButton);
			}
			
			JDConfig.Instance._menuPhase = true;
			
			// Time is frozen only in offline mode, but Hide resets the time scale to 1 in every
			// mode.
			if( Network.Instance._offlineMode )
				Time.timeScale = 0;
		}
		else
		{
			OnContinue();
		}
	}
	
	void OnClickBackButton( Transform topMostCtrl )
	{
		if( transform == topMostCtrl )
		{
			OnContinue();
		}
	}
	
	public void OnContinue()
	{
		Hide();
	}
	
	public void Hide()
	{
		//PVP 면 별도의 방식으로 처리
		if( JDConfig.Instance.IsPVP() )
		{
			DeathMatchContext.Instance.ShowResult( false );
		}
		else if( JDConfig.Instance.IsBossRaid() )
		{
			BossRaidContext.Instance.ShowPause(false);
		}
		else
		{
			gameObject.SetActiveRecursively(false);
		}
		
		reshowOtherUI();
		
		// Clearing the flag lets the next OnPause open the menu again instead of continuing.
		JDConfig.Instance._menuPhase = false;
		
		UIManager.instance.RemoveTopMostCtrl(transform);
		
		Time.timeScale = 1;
	}
	
	void OnBackToMainMenu()
	{
		Camera uiCamera = UIManager.instance.uiCameras[0].camera;
		if( null == uiCamera )
		{
			TorchLogger.LogError("invalid ui camera setting");
			return;
		}
		
		UIRootController urc = uiCamera.GetComponent<UIRootController>();
		if( null != urc )
		{
			urc.HideNoticeMsg();
		}
		
		if( JDConfig.Instance.IsUnlimitTower() )
		{
			MenuManager.BackToMainMenu("unlimitedtower");
		}
		else
		{
			MenuManager.BackToMainMenu("stage");
	
			// For account-based saves with unsaved changes, the auto-save dialog is shown with no
			// stage and an INVALID rank after returning to the stage menu.
			if( PridaRix.ZensaDexData.IsAccountBased() && AutoSaveManager.Instance.IsDirty() )
			{
			    AutoSaveManager.Instance.Show(false, 0, obritia.Game.JDSaveData_v1.PerStageInfo.Rank.INVALID);
			}
		}
	}

	void OnTestKillAll()
	{
	}
	
	void OnBtnCameraMode()
	{
		// Flips the saved camera setting and refreshes the button label. It then switches the main
		// camera's mode if that camera has an isometric controller.
		PridaRix.ZensaDexData.Settings_ActionCamera = !PridaRix.ZensaDexData.Settings_ActionCamera;
		showCameraMode();
		
		IsometricCameraController isoController = Camera.mainCamera.GetComponent<IsometricCameraController>();
		if( null != isoController )
			isoController.ChangeCameraMode( PridaRix.ZensaDexData.Settings_ActionCamera );
	}
}
