/*
 * Drives the settings screen. Each toggle flips a flag stored in ZensaDexData, pushes the new
 * value to the matching manager (audio, push notifications or quality), then calls its show method
 * to repaint the label and button texture from the stored flag. Language buttons act as radio
 * buttons: picking one sets the string table language and relabels this screen and the menu. The
 * chat toggle goes through a server request guarded by a seven-second coroutine timeout. Settings
 * are flushed from OnDisable when the screen closes.
 */
using UnityEngine;
using System.Collections;

using PridaRix;
using obritia.Shop;

public class SettingsMenuController : MonoBehaviour
{
	//--	prefabs
	public SpriteText _textTitle;

	public UIButton _btnBgSound;
	public UIButton _btnEffectSound;
	public UIButton _btnPushNoti;
	public UIButton _btnGraphics;
	public UIButton _btnServer;
	public UIButton _btnChatting;
	public UIButton _btnDebugClear;
	public UIButton _btnSupport;
	
	/// <summary>
	/// Value labels beside each toggle; the show methods write the localized on/off or quality text
	/// into them.
	/// </summary>
	public SpriteText _btnBgSoundOnOff;
	public SpriteText _btnEffectSoundOnOff;
	public SpriteText _btnPushNotiOnOff;
	public SpriteText _btnGraphicsQuality;
	public SpriteText _btnServerLoc;
	public SpriteText _textChatOnOff;
	public SpriteText _textDebugServerIp;

	//--	language setting
	[System.Serializable]
	public class LangContext
	{
		public TorchStringTable.LangID	_langId = TorchStringTable.LangID.e_English;
		public UIButton 				_rdoLang;
	}
	/// <summary>
	/// Filled in the inspector; each entry pairs one language with its radio button, and the
	/// language handlers walk this whole array so the current language's button is drawn selected
	/// and the rest unselected.
	/// </summary>
	public LangContext[]				_langList;
	
	
	//--	private
	private GameObject _serverSelectDialogPrefab;
	private GameObject _serverSelectDialogObj;
	
	
	void Awake()
	{
		foreach(LangContext langUI in _langList)
		{
			// Attaches the entry to its button and routes taps to OnBtnSelectLanguage, which finds
			// the entry by comparing button references.
			langUI._rdoLang.Data = langUI;
			langUI._rdoLang.SetInputDelegate(OnBtnSelectLanguage);
		}
	}
	
        
	void OnEnable()
	{
		// On every open this hides the 3D background, local character and menu buttons, then
		// repaints the language selection and all labels to match the stored settings.
		MenuManager.Instance.Toggle3DBackGround(false);
		MenuManager.Instance.HideLocalPC();
		MenuManager.Instance.ShowMenuButtons(false);
		
		selectDefaultLanguageButton();
		updateUI();
	}
	void OnDisable()
	{
		if(!gameObject.active) {
			return;
		}
		// Restores the menu buttons hidden in OnEnable and writes the settings out through
		// FlushSettings.
		MenuManager.Instance.ShowMenuButtons(true);

		ZensaDexData.FlushSettings();
	}
	void OnDestroy()
	{
		if(null != _serverSelectDialogObj) {
			Destroy(_serverSelectDialogObj);
		}
	}


	/// <summary>
	/// Reapplies every localized caption, so it also serves as the refresh after a language change;
	/// the show calls below then overwrite some captions with colored versions when a setting is
	/// off.
	/// </summary>
	void updateUI()
	{
		_textTitle.Text			= TorchStringTable.Instance.GetString("settings");
		_btnBgSound.Text		= TorchStringTable.Instance.GetString("bgsound");
		_btnEffectSound.Text	= TorchStringTable.Instance.GetString("effectsound");
		_btnPushNoti.Text		= TorchStringTable.Instance.GetString("notice");
		_btnGraphics.Text		= TorchStringTable.Instance.GetString("graphics");
		_btnServer.Text			= TorchStringTable.Instance.GetString("server");
		_btnSupport.Text		= TorchStringTable.Instance.GetString("help_contact");
		_btnChatting.Text		= TorchStringTable.Instance.GetString("chat");
		
		_textDebugServerIp.Text = string.Empty;	
		
		showBgSoundState();
		showEffectSoundState();
		showPushNotiState();
		showGraphicState();
		showServerState();
		showChatState();		
		
		// The server button is disabled and hidden, as is the debug clear button, even though
		// showServerState above still fills in its label.
		_btnServer.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		
		_btnDebugClear.gameObject.SetActiveRecursively(false);
		_btnServer.gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// Picks a frame in a texture strip by moving only the x part of the material's main texture
	/// offset: selectedOffset when selected, 0 otherwise; y is kept.
	/// </summary>
	void changeMaterial(UIButton btn, bool isSelected, float selectedOffset = 0.5f)
	{

		MeshRenderer renderer = btn.GetComponent<MeshRenderer>();
		Vector2 offset = renderer.material.mainTextureOffset;
		offset.x = isSelected ? selectedOffset : 0.0f;
		renderer.material.mainTextureOffset = offset;
	}
	
	void selectDefaultLanguageButton()
	{
		foreach(LangContext langUI in _langList)
		{
			// The button for the active language gets the 0.666666 frame, and every other one gets
			// 0.5.
			if(langUI._langId == TorchStringTable.GetLangId())
			{
				changeMaterial(langUI._rdoLang, true, 0.666666f);
			}
			else
			{
				changeMaterial(langUI._rdoLang, false, 0.5f);
			}
			
			// The Simplified Chinese button is hidden on every open, whatever the current language
			// is.
			if(langUI._langId == TorchStringTable.LangID.e_Chinese_Simplified)
			{
				langUI._rdoLang.gameObject.SetActiveRecursively(false);
			}
		}
	}
	void OnBtnSelectLanguage(ref POINTER_INFO ptr)
	{
		// Only taps count; other pointer events are ignored.
		if(ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
			return;
		
		UIButton btn = (UIButton)ptr.targetObj;
		foreach(LangContext langUI in _langList)
		{
			if(langUI._rdoLang == btn)
			{
				// Tapping the active language logs and returns before touching the other buttons,
				// which are already drawn correctly from the last selection.
				if(langUI._langId == TorchStringTable.GetLangId())
				{
					TorchLogger.Log("Already selected language");
					return;
				}

				changeMaterial(langUI._rdoLang, true, 0.6666666f);
				// After the language switch, this screen, the menu and the loading tips are all
				// relabeled from the string table.
				TorchStringTable.SetLangId(langUI._langId);
				updateUI();
				
				MenuManager.Instance.UpdateTextUI();
				TorchLoadingManager.Instance.LoadTips();
			}
			else
			{
				changeMaterial(langUI._rdoLang, false, 0.5f);
			}
		}
	}
	
	//-- Button Events
	void OnBtnBgSound()
	{
		// The sound and push handlers share one pattern: invert the stored flag, repaint, then
		// apply; muting takes the inverse because the flag means on.
		bool bgSoundOn = !ZensaDexData.Settings_BgSound;
		ZensaDexData.Settings_BgSound = bgSoundOn;
		showBgSoundState();
		AudioManager.Instance.MuteBgSound(!bgSoundOn);
	}
	void OnBtnEffectSound()
	{
		bool effectSoundOn = !ZensaDexData.Settings_EffectSound;
		ZensaDexData.Settings_EffectSound = effectSoundOn;
		showEffectSoundState();
		AudioManager.Instance.Mute3DSound(!effectSoundOn);
	}
	void OnBtnPushNoti()
	{
		bool newState = !ZensaDexData.Settings_PushNoti;
		ZensaDexData.Settings_PushNoti = newState;
		showPushNotiState();
		RalratiaManager.Instance.SetPushNotification(newState);
	}
	void OnBtnGraphics()
	{
		// increase one by one from Low~
		int newQuality = (int)ZensaDexData.Settings_GraphicQuality;
		// Cycles through four quality values; with the stored quality at index 3 the increment
		// gives 4, which wraps to 0, so the next tap returns to the first level.
		++newQuality;

		if(newQuality >= 4) newQuality = 0;

		ZensaDexData.Settings_GraphicQuality = (TorchQualitySetting.Quality)newQuality;
		showGraphicState();	

		TorchQualitySetting.Instance.SetQuality((TorchQualitySetting.Quality)newQuality);
	}

	void OnBtnChatting()
	{
		// Started by name so OnMessage_SwitchChatAns can stop it with StopCoroutine(string), which
		// only stops coroutines started through the string overload.
		StartCoroutine("Process_SwitchChat");
	}
	
	IEnumerator Process_SwitchChat()
	{
		TorchSpinner.Instance.ShowSpinner();
		
		// Asks the server for the opposite of the current chat setting; if the request cannot be
		// sent, the error shows and the spinner is hidden at once.
		if(!ShopClient.Instance.SendSwitchChatReq(!ZensaDexData.Settings_ShowChat, OnMessage_SwitchChatAns))
		{
			ErrorPopup.ShowRequestFailed();
			TorchSpinner.Instance.ShowSpinner(false);
			yield break;
		}
		
		// Wait 7 sec 
		const int retryCntMax = 70;
		// Seventy waits of 0.1 s make the seven-second timeout; reaching the end means no answer
		// arrived, because the answer handler stops this coroutine first.
		for( int i = 0; i < retryCntMax; ++i)
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		ErrorPopup.ShowRequestFailed();
		TorchSpinner.Instance.ShowSpinner(false);
		yield break;
	}
	
	void OnMessage_SwitchChatAns(SwitchChatAns ans)
	{
		StopCoroutine("Process_SwitchChat");
		
		TorchSpinner.Instance.ShowSpinner(false);
		
		// The stored flag comes from the server answer, not the local inversion, so the screen
		// shows the value the server returned.
		ZensaDexData.Settings_ShowChat = ans.onOff;
		showChatState();
	}
	
	void OnBtnCredits()
	{
	}

	void OnBtnServer()
	{
	}
	
	void OnBtnDebugClear()
	{
	}

	void OnBtnSupport()
	{
		// Loads the support dialog prefab on each tap, parents it under the first UI camera two
		// units in front, and shows it modally.
		GameObject ticketDialogPrefab = Resources.Load("Dialog_Support") as GameObject;

		GameObject ticketDialog = Instantiate(ticketDialogPrefab) as GameObject;
		ticketDialog.transform.parent = UIManager.instance.uiCameras[0].camera.transform;
		
		ticketDialog.transform.localRotation = Quaternion.identity;
		ticketDialog.transform.localPosition = Vector3.forward*2;

		UIRootController.ShowLikeModal(ticketDialog.transform);
	}
	
	void showBgSoundState()
	{
		// When a setting is off, both the value and the caption get a color tag prefix and the
		// button uses the unselected texture frame.
		if(ZensaDexData.Settings_BgSound)
		{
			_btnBgSoundOnOff.Text = TorchStringTable.Instance.GetString("on");
			_btnBgSound.Text = TorchStringTable.Instance.GetString("bgsound");
		}
		else
		{
			_btnBgSoundOnOff.Text = "[#C8C8C8]" + TorchStringTable.Instance.GetString("off");
			_btnBgSound.Text = "[#C8C8C8]" + TorchStringTable.Instance.GetString("bgsound");
		}

		changeMaterial(_btnBgSound, ZensaDexData.Settings_BgSound, 0.5f);
	}
	void showEffectSoundState()
	{
		if(ZensaDexData.Settings_EffectSound)
		{
			_btnEffectSoundOnOff.Text = TorchStringTable.Instance.GetString("on");
			_btnEffectSound.Text = TorchStringTable.Instance.GetString("effectsound");
		}
		else
		{
			_btnEffectSoundOnOff.Text = "[#C8C8C8]" + TorchStringTable.Instance.GetString("off");
			_btnEffectSound.Text = "[#C8C8C8]" + TorchStringTable.Instance.GetString("effectsound");
		}

		changeMaterial(_btnEffectSound, ZensaDexData.Settings_EffectSound, 0.5f);
	}
	void showPushNotiState()
	{
		if(ZensaDexData.Settings_PushNoti)
		{
			_btnPushNotiOnOff.Text = TorchStringTable.Instance.GetString("on");
			_btnPushNoti.Text = TorchStringTable.Instance.GetString("notice");
		}
		else
		{
			_btnPushNotiOnOff.Text = "[#C8C8C8]" + TorchStringTable.Instance.GetString("off");
			_btnPushNoti.Text = "[#C8C8C8]" + TorchStringTable.Instance.GetString("notice");
		}
		
		changeMaterial(_btnPushNoti, ZensaDexData.Settings_PushNoti, 0.5f);
	}
	void showChatState()
	{
		if(ZensaDexData.Settings_ShowChat)
		{
			_textChatOnOff.Text = TorchStringTable.Instance.GetString("on");
		}
		else
		{
			_textChatOnOff.Text = TorchStringTable.Instance.GetString("off");
		}
	}
	void showGraphicState()
	{
		// The graphics button is always drawn in the selected frame; the default branch labels Low
		// and any value not matched above.
		changeMaterial(_btnGraphics, true, 0.5f);

		switch(ZensaDexData.Settings_GraphicQuality)
		{
			case TorchQualitySetting.Quality.VeryHigh:
				_btnGraphicsQuality.Text = TorchStringTable.Instance.GetString("very_high");
			break;
		
			case TorchQualitySetting.Quality.High:
				_btnGraphicsQuality.Text = TorchStringTable.Instance.GetString("high");
			break;
	
			case TorchQualitySetting.Quality.Medium:
				_btnGraphicsQuality.Text = TorchStringTable.Instance.GetString("medium");
			break;
		
			default:
				_btnGraphicsQuality.Text = TorchStringTable.Instance.GetString("low");
			break;
		}
	}
	void showServerState()
	{
		changeMaterial(_btnServer, true, 0.5f);

		Network.ServerInfo info = Network.Instance.GetServerInfo();
		// With no server info the label asks for a selection; otherwise the server name is used as
		// a string table key.
		if(null == info) {
			_btnServerLoc.Text = TorchStringTable.Instance.GetString("select");
			return;
		}
		_btnServerLoc.Text = TorchStringTable.Instance.GetString(info._serverName);
		_textDebugServerIp.Text = string.Empty;
	}
	
}
