/*
 * Runs the character creation menu. Picking a class builds that class's preview model once and
 * caches it, hides the other two and lets the Select button open a name popup. On create,
 * countBytes scores the name, and a score from 4 to 10 starts Process_CreateChar. For
 * account-based data it sends a request to the shop server and polls for the answer before writing
 * the character to local save data, selecting it, rebuilding the menu's local character and going
 * back. During the character creation tutorial phase, a flashing highlight leads the player from
 * Select to Create.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using obritia.Shop;
using obritia.Game;
using JDPhase = PridaRix.ZensaDexData.TutorialPhase;


public class CharCreateMenuController : MonoBehaviour
{
	public Transform	_createPopup	= null;
	public UITextField	_textName		= null;
	public UITextField	_textLevel		= null;
	public UIButton		_btnDesc		= null;
	public UIButton		_btnAssasin		= null;
	public UIButton		_btnArcher		= null;
	public UIButton		_btnBerserker	= null;
	public UIButton		_btnSelect		= null;
	public SpriteText	_textTitle		= null;
	public UIButton		_btnCreate		= null;

	/// <summary>
	/// Holds the class now shown; All means none, which lets OnEnable run the assassin handler past
	/// its same-class early return.
	/// </summary>
	TorchItemDef.CharClass _class = TorchItemDef.CharClass.All;

	/// <summary>
	/// Preview models are built on the first pick of their class and then reused. Another pick
	/// hides them rather than destroying them; they are destroyed on re-enable and in OnDestroy.
	/// </summary>
	Transform _charAssassin = null;
	Transform _charArcher = null;
	Transform _charBerserker = null;


	void Awake()
	{
		// showSelectLamp walks this list to light only the chosen class button.
		_listBtn.Add(_btnAssasin);
		_listBtn.Add(_btnArcher);
		_listBtn.Add(_btnBerserker);

		_textName.SetFocusDelegate(OnFocusName);
	}

	void OnEnable()
	{
		BroadcastMessage("PositionOnScreen", SendMessageOptions.DontRequireReceiver);

		_btnAssasin.Text	= TorchStringTable.Instance.GetString(TorchItemDef.CharClass.Assassin.ToString());
		_btnArcher.Text		= TorchStringTable.Instance.GetString(TorchItemDef.CharClass.Archer.ToString());
		_btnBerserker.Text	= TorchStringTable.Instance.GetString(TorchItemDef.CharClass.Berserker.ToString());
		_textTitle.Text		= TorchStringTable.Instance.GetString("enter_name");
		_btnCreate.Text		= TorchStringTable.Instance.GetString("create");
		_btnSelect.Text		= TorchStringTable.Instance.GetString("select");

		MenuManager.Instance.Toggle3DBackGround(true);
		MenuManager.Instance.HideLocalPC();
		MenuManager.Instance.ShowMenuButtons(false);
		_createPopup.gameObject.SetActiveRecursively(false);

		// Resetting to All and discarding old previews before calling OnBtnCreateAssassin makes
		// the menu open with a freshly built assassin preview selected every time.
		_class		= TorchItemDef.CharClass.All;
		if (null != _charArcher)
			Destroy(_charArcher.gameObject);
		if (null != _charAssassin)
			Destroy(_charAssassin.gameObject);
		if (null != _charBerserker)
			Destroy(_charBerserker.gameObject);
		_charArcher = null;
		_charAssassin = null;
		_charBerserker = null;
		OnBtnCreateAssassin();

		JDPhase nPhase = PridaRix.ZensaDexData.GetTutorialPhase();
		if ( nPhase == JDPhase.e_CharCreate )
		{
			MenuManager.Instance.ShowMenuBackButton(false);
			// It is started by name so the string form of StopCoroutine used elsewhere can stop
			// it; Unity stops a coroutine by name only if it was started by name.
			StartCoroutine("Process_Flicker", _btnSelect);
		}
	}


	void OnDisable()
	{
		MenuManager.Instance.ShowMenuButtons(true);
	}

	void OnDestroy()
	{
		if (null != _charArcher)
		{
			Destroy(_charArcher.gameObject);
		}
		if (null != _charAssassin)
		{
			Destroy(_charAssassin.gameObject);
		}
		if (null != _charBerserker)
		{
			Destroy(_charBerserker.gameObject);
		}
	}
	
	/// <summary>
	/// Switches the button between its active and normal looks every 0.3 seconds; the loop never
	/// ends by itself and runs until stopped.
	/// </summary>
	IEnumerator Process_Flicker(UIButton btn)
	{
		while (true)
		{
			btn.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
			yield return new WaitForSeconds(0.3f);
			
			btn.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			yield return new WaitForSeconds(0.3f);
		}
	}

	List<UIButton> _listBtn = new List<UIButton>();
	/// <summary>
	/// Turns on the child named img_active under the selected button and off under every other
	/// button in _listBtn; a button without that child is left as it is.
	/// </summary>
	void showSelectLamp(UIButton selectBtn)
	{
		foreach (UIButton btn in _listBtn)
		{
			for (int i = 0, iMax = btn.transform.GetChildCount(); i < iMax; i++)
			{
				Transform t = btn.transform.GetChild(i);
				if (t.name == "img_active")
				{
					t.gameObject.SetActiveRecursively(btn == selectBtn);
				}
			}
		}
	}

	/// <summary>
	/// Showing resets the name prompt, focuses the field, relabels Select as cancel and sets the
	/// level field to 1, which Process_CreateChar later parses. Hiding restores the Select label.
	/// The level field stays inactive either way.
	/// </summary>
	void popup( bool isShow )
	{
		if ( isShow )
		{
			_textName.Text = TorchStringTable.Instance.GetString("input_char_name");
			_textName.GotFocus();
			_btnSelect.Text = TorchStringTable.Instance.GetString("cancel");
			_textLevel.Text = "1";
		}
		else
		{
			_btnSelect.Text = TorchStringTable.Instance.GetString("select");
		}
		_createPopup.gameObject.SetActiveRecursively(isShow);
		_textLevel.gameObject.SetActiveRecursively(false);
	}

	Transform createAssassin()
	{
		// The preview copy has its local controller and audio listener switched off and is dressed
		// with the class's default character data.
		Transform rootPC = Instantiate(TorchRaceContext.Instance.GetRacePrefab(TorchRaceContext.eRaceID.e_Assassin).racePrefab_Local, Vector3.zero, Quaternion.identity)
			as Transform;
		rootPC.GetComponent<TorchPCLocalController>().enabled = false;
		rootPC.GetComponent<AudioListener>().enabled = false;
		JDSaveData_v1.PerCharData newCharData = PridaRix.ZensaDexData.GetDefaultCharData(TorchItemDef.CharClass.Assassin);

		MenuManager.EquipAllParts(newCharData, rootPC);

		return rootPC;
	}

	Transform createArcher()
	{
		Transform rootPC = Instantiate(TorchRaceContext.Instance.GetRacePrefab(TorchRaceContext.eRaceID.e_Archer).racePrefab_Local, Vector3.zero, Quaternion.identity)
			as Transform;
		rootPC.GetComponent<TorchPCLocalController>().enabled = false;
		rootPC.GetComponent<AudioListener>().enabled = false;
		JDSaveData_v1.PerCharData newCharData = PridaRix.ZensaDexData.GetDefaultCharData(TorchItemDef.CharClass.Archer);

		MenuManager.EquipAllParts(newCharData, rootPC);

		return rootPC;
	}

	Transform createBerserker()
	{
		Transform rootPC = Instantiate(TorchRaceContext.Instance.GetRacePrefab(TorchRaceContext.eRaceID.e_Berserker).racePrefab_Local, Vector3.zero, Quaternion.identity)
			as Transform;
		rootPC.GetComponent<TorchPCLocalController>().enabled = false;
		rootPC.GetComponent<AudioListener>().enabled = false;
		JDSaveData_v1.PerCharData newCharData = PridaRix.ZensaDexData.GetDefaultCharData(TorchItemDef.CharClass.Berserker);

		MenuManager.EquipAllParts(newCharData, rootPC);

		return rootPC;
	}

	/// <summary>
	/// Each class handler runs the same steps: ignore a repeat pick, close the name popup, hide the
	/// other previews, build this class's preview if needed, place it, then show Select, light this
	/// button and show the class description.
	/// </summary>
	public void OnBtnCreateAssassin()
	{
		if (_class == TorchItemDef.CharClass.Assassin)
			return;

		popup(false);

		_class = TorchItemDef.CharClass.Assassin;
		if (null != _charArcher)
		{
			MenuManager.Instance.HideLocalPC(_charArcher);
		}
		if (null != _charBerserker)
		{
			MenuManager.Instance.HideLocalPC(_charBerserker);
		}

		if (null == _charAssassin)
			_charAssassin = createAssassin();

		MenuManager.PositionLocalPC_MainMenu(_charAssassin);

		_btnSelect.gameObject.SetActiveRecursively(true);
		showSelectLamp(_btnAssasin);

		_btnDesc.Text = TorchStringTable.Instance.GetString("assassin_desc");
	}

	/// <summary>
	/// Same steps as OnBtnCreateAssassin, for the archer.
	/// </summary>
	public void OnBtnCreateArcher()
	{
		if (_class == TorchItemDef.CharClass.Archer)
			return;

		popup(false);

		_class = TorchItemDef.CharClass.Archer;
		if (null != _charAssassin)
		{
			MenuManager.Instance.HideLocalPC(_charAssassin);
		}
		if (null != _charBerserker)
		{
			MenuManager.Instance.HideLocalPC(_charBerserker);
		}

		if (null == _charArcher)
			_charArcher = createArcher();

		MenuManager.PositionLocalPC_MainMenu(_charArcher);

		_btnSelect.gameObject.SetActiveRecursively(true);
		showSelectLamp(_btnArcher);

		_btnDesc.Text = TorchStringTable.Instance.GetString("archer_desc");
	}

	/// <summary>
	/// Same steps as OnBtnCreateAssassin, for the berserker.
	/// </summary>
	public void OnBtnCreateBerserker()
	{
		if (_class == TorchItemDef.CharClass.Berserker)
			return;

		popup(false);

		_class = TorchItemDef.CharClass.Berserker;
		if (null != _charAssassin)
		{
			MenuManager.Instance.HideLocalPC(_charAssassin);
		}
		if (null != _charArcher)
		{
			MenuManager.Instance.HideLocalPC(_charArcher);
		}

		if (null == _charBerserker)
			_charBerserker = createBerserker();

		MenuManager.PositionLocalPC_MainMenu(_charBerserker);

		_btnSelect.gameObject.SetActiveRecursively(true);
		showSelectLamp(_btnBerserker);

		_btnDesc.Text = TorchStringTable.Instance.GetString("berserker_desc");
	}

	/// <summary>
	/// Stops the tutorial flicker and toggles the name popup, using the popup's active state to
	/// decide which way.
	/// </summary>
	void OnBtnCharSelect()
	{
		StopCoroutine("Process_Flicker");

    	if ( _createPopup.gameObject.active )
    	{
    		popup(false);
    	}
    	else
    	{
    		popup(true);
    	}
	}

	/// <summary>
	/// Scores the name's length. Each character starts at 2, and numeric characters or ASCII
	/// letters drop to 1, so "ab12" scores 4 and five non-ASCII letters score 10. It returns -1 at
	/// the first index where the name field's text holds a character that is not a letter or digit,
	/// such as a space.
	/// </summary>
	int countBytes(string text)
	{
		int count = (text.Length) * 2;

		char[] ch = text.ToCharArray();
		for (int i = 0; i < ch.Length; i++)
		{
			char temp = ch[i];
			if (Char.IsNumber(temp))
			{
				count--;
			}
			else if (temp >= 'a' && temp <= 'z')
			{
				count--;
			}
			else if (temp >= 'A' && temp <= 'Z')
			{
				count--;
			}
			
			if (char.IsLetterOrDigit(_textName.Text, i) == false)
			{
				return -1;
			}
		}

		return count;
	}

	void showCharNameCountError()
	{
		ModalDialogController mb = UIRootController.CreateSimpleModalDialog(_createPopup, -1);
		mb._flag = ModalDialogController.MB_OK;
		mb._textMessage.Text = TorchStringTable.Instance.GetString("char_name_count_error");
		mb._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
		mb._btnOK.Text = TorchStringTable.Instance.GetString("ok");
		mb.Show(true);
	}

	void OnBtnPopupCreate()
	{
		StopCoroutine("Process_Flicker");
		
		// -1 means a character that isn't allowed; otherwise the score must be 4 to 10, so "abc"
		// (3) is refused and "abcd" (4) passes.
		int count = countBytes(_textName.Text);
		if (count == -1)
		{
			ModalDialogController mb = UIRootController.CreateSimpleModalDialog(null, 2);
			mb._flag = ModalDialogController.MB_OK;
			mb._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
			mb._textMessage.Text = TorchStringTable.Instance.GetString("char_name_special_char_error");
			mb._btnOK.Text = TorchStringTable.Instance.GetString("ok");
			mb.Show(true);
		}
		else if ((count < 4) || (10 < count))
		{
			showCharNameCountError();
		}
		else
		{
			StartCoroutine("Process_CreateChar");
		}
	}

	IEnumerator Process_CreateChar()
	{
		// A level that fails to parse falls back to 1; minExp for that level is sent with the
		// request.
		uint level = 1;
		if (uint.TryParse(_textLevel.Text, out level) == false)
		{
			level = 1;
		}

		uint minExp = 0, maxExp = 0;
		PridaRix.JDLevelUpTable.GetExp(level, ref minExp, ref maxExp);

		// Stays 0 when the data isn't account-based, so the local character is created with no
		// server number.
		uint charNo = 0;
		if (PridaRix.ZensaDexData.IsAccountBased())
		{
			TorchSpinner.Instance.ShowSpinner(true);

			// Cleared before sending so the poll below sees only an answer to this request.
			_ans = null;
			if ( false == ShopClient.Instance.SendCreateCharReq(
				_textName.Text, 
				(uint)_class, 
				CharMenuController.Instance.SelectedSlotNo, 
				level, minExp, 
				OnMessage_CreateCharAns))
			{
				TorchSpinner.Instance.ShowSpinner(false);
				ErrorPopup.ShowRequestFailed();
				yield break;
			}

			// Polls up to 50 times at 0.1-second steps, about five seconds, before treating a
			// missing answer as a failed request.
			int i = 0;
			for (; i < 50; i++)
			{
				if (null != _ans)
					break;

				yield return new WaitForSeconds(0.1f);
			}

			TorchSpinner.Instance.ShowSpinner(false);
			if (_ans == null)
			{
				ErrorPopup.ShowRequestFailed();
				yield break;
			}

			// The listed refusals show an error keyed by the error code's name, any other code
			// shows a generic failure, and only Success goes on.
			switch (_ans.errorCode)
			{
			case CreateCharAns.Error.NickDouble:
			case CreateCharAns.Error.MaxCharCountOver:
			case CreateCharAns.Error.Gem_Is_Not_Enough:
			case CreateCharAns.Error.Slot_Is_Full:
				ErrorPopup.ShowCustomError(_ans.errorCode.ToString());
				yield break;

			case CreateCharAns.Error.Success:
				charNo = _ans.charNo;
				break;

			default:
				ErrorPopup.ShowRequestFailed();
				yield break;
			}
		}

		// Local save data is written only after the server accepts the request, or at once when
		// the data isn't account-based.
		PridaRix.ZensaDexData.CreateChar(
			CharMenuController.Instance.SelectedSlotNo, 
			_class, 
			_textName.Text, 
			charNo
			);
		PridaRix.ZensaDexData.SelectChar(CharMenuController.Instance.SelectedSlotNo);
		if (PridaRix.ZensaDexData.IsAccountBased())
		{
			AutoSaveManager.Instance.Show(true, 0, JDSaveData_v1.PerStageInfo.Rank.NORMAL);
		}
		// Replaces the menu's local character with one of the new class before flushing the save
		// and leaving the menu.
		MenuManager.Instance.DeleteLocalPC();
		MenuManager.CreateLocalPC((uint)_class);

		PridaRix.ZensaDexData.Flush();
		popup(false);

		MenuManager.Instance.MenuBack();
	}



	CreateCharAns _ans = null;
	/// <summary>
	/// Answer callback from the shop client; it only stores the answer for the waiting
	/// Process_CreateChar.
	/// </summary>
	void OnMessage_CreateCharAns(CreateCharAns ans)
	{
		_ans = ans;
	}

	/// <summary>
	/// In the tutorial phase, leaving the field moves the flicker from Select to Create. Leaving
	/// the field also clears a name scoring above 10 and shows an error; entering it clears the
	/// text, including the prompt set by popup.
	/// </summary>
	void OnFocusName( UITextField textName, bool gotFocus )
	{
		JDPhase nPhase = PridaRix.ZensaDexData.GetTutorialPhase();
		if ( nPhase == JDPhase.e_CharCreate && gotFocus == false )
		{
			StopCoroutine("Process_Flicker");
			StartCoroutine("Process_Flicker", _btnCreate);
		}

		if (gotFocus == false)
		{
			int count = countBytes(textName.Text);
			if (count > 10)
			{
				showCharNameCountError();
				textName.Text = string.Empty;
			}
		}
		else
		{
			textName.Text = string.Empty;
		}
	}
}
