/*
 * Drives a four-slot character-select menu. Each slot button shows its saved character's name and
 * level, or an add button when empty, and a status panel shows the selected character's stats on
 * one of two pages. Tapping an occupied slot swaps the local preview character. Slot numbers are
 * 1-based and 0 means none. The slot current on entry is kept in _rollbackSlotNo and restored on
 * exit unless the player confirmed a choice or went to character creation. Deleting a character
 * passes through two confirm dialogs and then a coroutine; for account-based saves the coroutine
 * waits for a server answer before deleting locally and picking a new selection.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using PridaRix;
using obritia.Game;
using obritia.Shop;

public class CharMenuController : MonoBehaviour
{
	public List<UIButton> _listSlot;
	
	public SpriteText _textUpperStatNames;
	public SpriteText _textUpperStats;
	public SpriteText _textLowerStatNames;
	public SpriteText _textLowerStats;
	public SpriteText _textUpperTitle;
	public SpriteText _textLowerTitle;
	
	public UIButton _btnFlipStat;
	public UIButton _btnSelect;
	
	public SpriteText _textCharName;
	public SpriteText _textCharClass;
	
	/// <summary>
	/// 1-based index into _listSlot, so slot n is _listSlot[n - 1]; 0 means no character is
	/// selected.
	/// </summary>
	private uint _selectedSlotNo = 0;
	/// <summary>
	/// Slot selected when the menu opened; OnDisable switches back to it if it is above 0 and
	/// neither flag below was set, and Process_DeleteChar zeroes it when that slot's character is
	/// deleted.
	/// </summary>
	private uint _rollbackSlotNo = 0;
	/// <summary>
	/// Set before leaving for the creation menu; it and _selectCharacter suppress the rollback in
	/// OnDisable.
	/// </summary>
	private bool _createCharacter = false;
	private bool _selectCharacter = false;
	
	private static GameObject _charDeleteConfirmDialogPrefab = null;
	/// <summary>
	/// True while Process_DeleteChar is waiting on or applying a delete, so a second OK tap cannot
	/// start another.
	/// </summary>
	private bool _isDeleting = false;
	/// <summary>
	/// Target of the pending delete, stored before the dialogs open so Process_DeleteChar can read
	/// it after both confirmations.
	/// </summary>
	private uint _deleteSlotNo = 0;
	/// <summary>
	/// Filled by OnMessage_DeleteCharAns and polled by Process_DeleteChar; cleared just before each
	/// request so an earlier answer is not mistaken for the new one.
	/// </summary>
	private DeleteCharAns _ans = null;
	
	private bool _isFrontPage = true;
	
	private static CharMenuController _instance = null;
	/// <summary>
	/// Looks up an existing component in the scene first; if there is none, it adds one to a new
	/// GameObject and looks it up again.
	/// </summary>
	public static CharMenuController Instance {
		get {
			if (null == _instance) {
				_instance = FindObjectOfType (typeof(CharMenuController)) as CharMenuController;
				if (null == _instance) {
					GameObject go = new GameObject ();
					go.AddComponent ("CharMenuController");
					go.name = "CharMenuController";
					_instance = FindObjectOfType (typeof(CharMenuController)) as CharMenuController;
				}
			}
			return _instance;
		}
	}
	
	public uint SelectedSlotNo {
		get { return _selectedSlotNo; }
		set { _selectedSlotNo = value; }
	}
	
    void Awake() {
		
		_instance = this;
	}
	
    void OnEnable() {
		transform.BroadcastMessage ("PositionOnScreen", SendMessageOptions.DontRequireReceiver);
		
		_isFrontPage = true;
		_btnFlipStat.Text = TorchStringTable.Instance.GetString("more");
		_btnSelect.Text = TorchStringTable.Instance.GetString("select");
		
		_createCharacter = _selectCharacter = false;
		// The saved slot is kept only if it has character data; otherwise selection starts at 0.
		_selectedSlotNo = ZensaDexData.GetSelectedSlotNo();
		if (ZensaDexData.GetSelectedCharData() == null)
			_selectedSlotNo = 0;
		
		_rollbackSlotNo = _selectedSlotNo;
		refreshCharacterSelectPanel();
		
		MenuManager.Instance.Toggle3DBackGround(true);
		MenuManager.Instance.PositionLocalPC_CharSelect();
		
		MenuManager.Instance.ShowMenuButtons(false);
		
		// Set callbacks for the buttons
		uint i = 1;
		foreach (UIButton btn in _listSlot) {
			Transform tr = UnityUtil.FindChild(btn.transform, "Btn_Add");
			UIButton b = tr.GetComponent<UIButton>();
			// Data carries the 1-based slot number in list order, and both child buttons share one
			// handler, which decides between add and delete by whether the slot holds a character.
			b.Data = i;
			b.SetInputDelegate(OnBtnAddOrDelete);
			
			tr = UnityUtil.FindChild(btn.transform, "Btn_Delete");
			b = tr.GetComponent<UIButton>();
			b.Data = i;
			b.SetInputDelegate(OnBtnAddOrDelete);
			
			i++;
		}
		
		// During the character-creation tutorial, back is hidden and the select button blinks
		// until OnBtnCharSelect stops the coroutine by name.
		if (ZensaDexData.GetTutorialPhase() == ZensaDexData.TutorialPhase.e_CharCreate) {
			MenuManager.Instance.ShowMenuBackButton(false);
			StartCoroutine("Process_Flicker", _btnSelect);
		}
    }
    
    void OnDisable() {
		// When the whole GameObject is inactive this returns at once, so the rollback and lamp
		// reset below run only while it is still active.
		if (!gameObject.active) {
			return;
		}
		
		if (!_createCharacter && !_selectCharacter && _rollbackSlotNo > 0) {
			clickCharSlotButton(_rollbackSlotNo);
		}
		
		showSelectedSlotLamp(false);
		
		MenuManager.Instance.ShowMenuButtons(true);
    }
	
	IEnumerator Process_Flicker(UIButton btn) {
		// Swaps the select button between ACTIVE and NORMAL every 0.3 s, a 0.6 s blink, and never
		// ends on its own.
		while (true) {
			_btnSelect.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
			yield return new WaitForSeconds(0.3f);
			_btnSelect.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			yield return new WaitForSeconds(0.3f);
		}
	}
	
	void OnBtnAddOrDelete(ref POINTER_INFO ptr) {
		// Only taps act; other pointer events such as presses or drags are ignored.
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) {
			return;
		}
		
		UIButton sender = (UIButton)ptr.targetObj;
		uint slotNo = (uint)sender.Data;
		
		JDSaveData_v1.PerCharData sd = ZensaDexData.GetCharData(slotNo);
		if (null != sd) {
			// OnBtnCharDelete sets _deleteSlotNo to the selected slot, so it must run before the
			// next line makes the tapped slot the target. Example: slot 2 selected and slot 3's
			// delete tapped gives 2, then 3.
			OnBtnCharDelete();
			_deleteSlotNo = slotNo;
		}
		else {
			_selectedSlotNo = slotNo;
			_createCharacter = true;
			MenuManager.Instance.ChangeMenu("charcreate");
		}
	}
	
	void printCharDataOnSlotButton(uint slotNo, string slotName) {
		// Slot 0 has no button and is skipped.
		if (0 == slotNo) {
			return;
		}
		
		UIButton slot = _listSlot.ToArray()[slotNo - 1];
		
		Transform tr1 = UnityUtil.FindChild(slot.transform, "Btn_Delete");
		Transform tr2 = UnityUtil.FindChild(slot.transform, "Btn_Add");
		Transform tr3 = UnityUtil.FindChild(slot.transform, "Text_Lv");
		
		JDSaveData_v1.PerCharData sd = ZensaDexData.GetCharData(slotNo);
		// An occupied slot shows its name, "level N" and the delete button; an empty one clears
		// both texts and shows the add button.
		if (null != sd) {
			slot.Text = string.Format ("{0}", sd.name);
			tr3.GetComponent<SpriteText>().Text = TorchStringTable.Instance.GetString("level") + " " + sd.level.ToString();
			tr2.gameObject.SetActiveRecursively(false);
			tr1.gameObject.SetActiveRecursively(true);
		}
		else {
			slot.Text = string.Empty;
			tr3.GetComponent<SpriteText>().Text = string.Empty;
			tr2.gameObject.SetActiveRecursively(true);
			tr1.gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// The name and class line come from the slot's data, but every stat is read from
	/// ZensaDexData's aggregate values.
	/// </summary>
	void printSelectedCharStatOnStatusWnd() {
		JDSaveData_v1.PerCharData sd = ZensaDexData.GetCharData(_selectedSlotNo);
		
		if (null != sd) {
			_textCharName.Text = sd.name;
			
			_textCharClass.Text = ZensaDexData.GetClassTypeName (sd.classType)
				+ " " + TorchStringTable.Instance.GetString("level") + " " + sd.level.ToString();
			
			if (_isFrontPage) {
				// Title
				_textUpperTitle.Text = TorchStringTable.Instance.GetString("basic_stat");
				_textLowerTitle.Text = TorchStringTable.Instance.GetString("attack_stat");
				
				// Upper stats
				_textUpperStatNames.Text = string.Format("{0}\n{1}\n{2}\n{3}",
					TorchStringTable.Instance.GetString("hp"),
					TorchStringTable.Instance.GetString("mp"),
					TorchStringTable.Instance.GetString("attack"),
					TorchStringTable.Instance.GetString("armor"));
				float attackAver = ZensaDexData.TotalAverageAttack;
				_textUpperStats.Text = string.Format("{0}\n{1}\n{2}\n{3}",
					(int)ZensaDexData.MaxHP,
					(int)ZensaDexData.MaxMP,
					attackAver.ToString("0.0"),
					ZensaDexData.TotalArmor.ToString("0.0"));
				
				// Lower stats
				string elemAtkType = string.Empty;
				string elemAtkRate = string.Empty;
				// Only one elemental attack is listed, checked in the order fire, poison, ice. Its
				// rate is a fraction scaled to percent, so 0.25 shows as "25.0%".
				if (null != ZensaDexData.FireAttack) {
					elemAtkType = "[#bb0000]" + TorchStringTable.Instance.GetString("fire_attack") + "[#FFFFFF]";
					elemAtkRate = (ZensaDexData.FireAttack._applyRate * 100f).ToString("0.0") + "%";
				}
				else if (null != ZensaDexData.PoisonAttack) {
					elemAtkType = "[#00bb00]" + TorchStringTable.Instance.GetString("poison_attack") + "[#FFFFFF]";
					elemAtkRate = (ZensaDexData.PoisonAttack._applyRate * 100f).ToString("0.0") + "%";
				}
				else if (null != ZensaDexData.IceAttack) {
					elemAtkType = "[#0000bb]" + TorchStringTable.Instance.GetString("ice_attack") + "[#FFFFFF]";
					elemAtkRate = (ZensaDexData.IceAttack._applyRate * 100f).ToString("0.0") + "%";
				}
				else {
					// With no elemental attack, the rate line stays empty.
					elemAtkType = "[#999999]" + TorchStringTable.Instance.GetString("no_elemental") + "[#FFFFFF]";
				}
				_textLowerStatNames.Text = string.Format("{0}\n{1}\n{2}\n{3}",
					TorchStringTable.Instance.GetString("crit_per"),
					TorchStringTable.Instance.GetString("crit_dmg"),
					TorchStringTable.Instance.GetString("attack_speed"),
					elemAtkType);
				// CritPer is shown as stored, while CritDmg is a fraction multiplied by 100.
				_textLowerStats.Text = string.Format("{0}%\n{1}%\n{2}\n{3}",
					ZensaDexData.CritPer.ToString("0.0"),
					(ZensaDexData.CritDmg*100f).ToString("0.0"),
					ZensaDexData.AttackSpeedRate.ToString("0.0"),
					elemAtkRate);
			}
			else {
				// Title
				_textUpperTitle.Text = TorchStringTable.Instance.GetString("defence_stat");
				_textLowerTitle.Text = TorchStringTable.Instance.GetString("add_stat");
				
				// Upper stats
				_textUpperStatNames.Text = string.Format("{0}\n{1}\n{2}\n{3}",
					TorchStringTable.Instance.GetString("dodge_per"),
					TorchStringTable.Instance.GetString("fire_resist"),
					TorchStringTable.Instance.GetString("poison_resist"),
					TorchStringTable.Instance.GetString("ice_resist"));
				_textUpperStats.Text = string.Format("{0}%\n{1}\n{2}\n{3}",
					ZensaDexData.DodgePer.ToString("0.0"),
					ZensaDexData.FireResist,
					ZensaDexData.PoisonResist,
					ZensaDexData.IceResist);
				
				// Lower stats
				_textLowerStatNames.Text = string.Format("{0}\n{1}\n{2}\n{3}",
					TorchStringTable.Instance.GetString("add_magic_drop"),
					TorchStringTable.Instance.GetString("add_gold_drop"),
					TorchStringTable.Instance.GetString("add_xp"),
					TorchStringTable.Instance.GetString("mp_regen"));
				// Base regen comes from the local PC's controller, so the local PC must exist when
				// the back page is drawn.
				float mpRegenRate = ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>().manaRegenRate + ZensaDexData.AddMPRegenRate;
				_textLowerStats.Text = string.Format("{0}%\n{1}%\n{2}\n{3}",
					(ZensaDexData.DropMagicItemPer*100f).ToString("0.0"),
					(ZensaDexData.DropGoldQuantityPer*100f-100f).ToString("0.0"),
					ZensaDexData.AddXP,
					mpRegenRate.ToString("0.0"));
			}
		}
		else {
			_textCharName.Text = string.Empty;
			_textCharClass.Text = string.Empty;
			_textUpperStatNames.Text = string.Empty;
			_textUpperStats.Text = string.Empty;
			_textLowerStatNames.Text = string.Empty;
			_textLowerStats.Text = string.Empty;
		}
	}
	
	void refreshCharacterSelectPanel() {
		// Slots 1 to 4 are fixed here, so _listSlot needs at least four entries.
		printCharDataOnSlotButton(1, "Btn_Slot1");
		printCharDataOnSlotButton(2, "Btn_Slot2");
		printCharDataOnSlotButton(3, "Btn_Slot3");
		printCharDataOnSlotButton(4, "Btn_Slot4");
		
		printSelectedCharStatOnStatusWnd();
		showSelectedSlotLamp(true);
	}
	
	/// <summary>
	/// The lamp is the child named "img_active". Only the selected slot's lamp follows isShow and
	/// all others are turned off, so with _selectedSlotNo 0 every lamp is off.
	/// </summary>
	void showSelectedSlotLamp(bool isShow = true) {
		uint slotNo = 1;
		foreach (UIButton slot in _listSlot) {
			for (int i=0; i<slot.transform.GetChildCount(); i++) {
				Transform child = slot.transform.GetChild(i);
				if ("img_active" == child.name) {
					if (slotNo == _selectedSlotNo)
						child.gameObject.SetActiveRecursively(isShow);
					else
						child.gameObject.SetActiveRecursively(false);
					break;
				}
			}
			
			slotNo++;
		}
	}
	
	void clickCharSlotButton(uint slotNo) {
		
		// Tapping the slot already selected does nothing, which also makes the OnDisable rollback
		// a no-op when the selection never changed.
		if (_selectedSlotNo == slotNo) {
			return;
		}
		
		_selectedSlotNo = slotNo;
		
		JDSaveData_v1.PerCharData sd = ZensaDexData.GetCharData(_selectedSlotNo);
		if (null == sd) {
			_createCharacter = true;
			MenuManager.Instance.ChangeMenu("charcreate");
		}
		else {
			// The old preview is removed, then the selection is recorded and a preview of the new
			// character's class is built and placed.
			MenuManager.Instance.DeleteLocalPC();
			
			ZensaDexData.SelectChar(_selectedSlotNo);
			MenuManager.CreateLocalPC(sd.classType);
			MenuManager.Instance.PositionLocalPC_CharSelect();
			
			printSelectedCharStatOnStatusWnd();
			showSelectedSlotLamp(true);
		}
	}
	
#region UIButton Callbacks
	
	// Char slot selection
	public void OnBtnSlot1() {
		TorchLogger.Log("OnBtnSlot1");
		clickCharSlotButton(1);
	}
	
	public void OnBtnSlot2() {
		TorchLogger.Log("OnBtnSlot2");
		clickCharSlotButton(2);
	}
	
	public void OnBtnSlot3() {
		TorchLogger.Log("OnBtnSlot3");
		clickCharSlotButton(3);
	}
	
	public void OnBtnSlot4() {
		TorchLogger.Log("OnBtnSlot4");
		clickCharSlotButton(4);
	}
	
	// Button List
	void OnBtnFlipStat() {
		
		// Switches between the basic/attack page and the defence/bonus page.
		_isFrontPage = !_isFrontPage;
		printSelectedCharStatOnStatusWnd();
	}
	
	public void OnBtnCharSelect() {
		TorchLogger.Log("OnBtnCharSelect");
		StopCoroutine("Process_Flicker");
		
		// The slot is saved only when it differs from the one the menu opened with.
		if (_selectedSlotNo != _rollbackSlotNo) {
			ZensaDexData.SaveSlotNo(_selectedSlotNo);
		}
		
		_selectCharacter = true;
		if (ZensaDexData.GetTutorialPhase() == ZensaDexData.TutorialPhase.e_CharCreate) {
			ZensaDexData.AdvanceTutorial();
		}
		MenuManager.Instance.MenuBack();
	}
	
	public void OnBtnCharDelete() {
		_deleteSlotNo = _selectedSlotNo;
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform, 2.0f);
		dialog._btnBackground.Text = TorchStringTable.Instance.GetString("char_delete");
		dialog._textMessage.Text = TorchStringTable.Instance.GetString("char_delete_warning");
		dialog._btnOK.Text = TorchStringTable.Instance.GetString("yes");
		dialog._btnCancel.Text = TorchStringTable.Instance.GetString("no");
		// Choosing yes here opens a second confirm dialog, and only that one starts the delete.
		dialog._callbackOK = OnDeleteCharConfirm;
		dialog.Show();
	}
	
	// Callbacks
	private void OnDeleteCharConfirm(ModalDialogController d) {
		// The prefab is loaded once into a static field and reused by every instance.
		if (null == _charDeleteConfirmDialogPrefab)
			_charDeleteConfirmDialogPrefab = Resources.Load("Dialog_CharDeleteConfirm") as GameObject;
		GameObject newGO = Instantiate(_charDeleteConfirmDialogPrefab) as GameObject;
		CharDeleteConfirmDialog newDialog = newGO.GetComponent<CharDeleteConfirmDialog>();
		newDialog._callbackOK = OnDeleteChar_OK;
		newDialog.Show();
	}
	
	private void OnDeleteChar_OK(CharDeleteConfirmDialog dialog) {
		if (_isDeleting)
			return;
		StartCoroutine("Process_DeleteChar");
	}
	
	IEnumerator Process_DeleteChar() {
		// For account-based saves the server must accept the delete first; other saves go straight
		// to the local delete.
		if (ZensaDexData.IsAccountBased()) {
			JDSaveData_v1.PerCharData selectedCharData = ZensaDexData.GetCharData(_deleteSlotNo);
			if (null == selectedCharData)
				yield break;
			
			_ans = null;
			if (false == ShopClient.Instance.SendDeleteCharReq (selectedCharData.name, selectedCharData.charNo, _deleteSlotNo, OnMessage_DeleteCharAns)) {
				ErrorPopup.ShowRequestFailed();
				yield break;
			}
			
			TorchSpinner.Instance.ShowSpinner(true);
			_isDeleting = true;
			// Polls up to 100 times at 0.1 s, about 10 seconds, before treating the request as
			// failed.
			int count = 0;
			while (count < 100) {
				if (null != _ans)
					break;
				yield return new WaitForSeconds(0.1f);
				count++;
			}
			TorchSpinner.Instance.ShowSpinner(false);
			
			if (null == _ans) {
				ErrorPopup.ShowRequestFailed();
				_isDeleting = false;
				yield break;
			}
			
			// On success the switch falls through to the local delete. The two listed errors show
			// their code name, and any other code gets the generic failure popup.
			switch (_ans.errorCode) {
			case DeleteCharAns.Error.ERROR_SUCCESS: break;
			case DeleteCharAns.Error.ERROR_WRONG_SELECTED_SLOT:
			case DeleteCharAns.Error.ERROR_CHAR_NOT_FOUND:
				{
					ErrorPopup.ShowCustomError(_ans.errorCode.ToString());
					_isDeleting = false;
					yield break;
				}
			default:
				{
					ErrorPopup.ShowRequestFailed();
					_isDeleting = false;
					yield break;
				}
			}
		}
		
		JDSaveData_v1.PerCharData charData = ZensaDexData.DeleteChar(_deleteSlotNo);
		// A null result means nothing was deleted, so the panel is left unchanged.
		if (null == charData) {
			_isDeleting = false;
			yield break;
		}
		
		// Clearing this keeps OnDisable from switching back to the slot that was just deleted.
		if (_deleteSlotNo == _rollbackSlotNo) {
			_rollbackSlotNo = 0;
		}
		
		// If no character is left to select, the preview is removed and both slot numbers become
		// 0; otherwise the newly selected slot is taken from the save data.
		if (false == MenuManager.Instance.SelectFirstCharacter()) {
			MenuManager.Instance.DeleteLocalPC();
			_selectedSlotNo = 0;
			_rollbackSlotNo = 0;
		}
		else {
			_selectedSlotNo = ZensaDexData.GetSelectedSlotNo();
		}
		
		ZensaDexData.SaveSlotNo(_selectedSlotNo);
		ZensaDexData.Flush ();
		
		if (ZensaDexData.IsAccountBased()) {
			AutoSaveManager.Instance.Show(true);
		}
		
		// The preview is rebuilt from the new selection and is left absent when the selection is
		// 0.
		MenuManager.Instance.DeleteLocalPC();
		if (_selectedSlotNo > 0) {
			MenuManager.CreateLocalPC(ZensaDexData.GetSelCharClassType());
			MenuManager.Instance.PositionLocalPC_CharSelect();
		}
		
		refreshCharacterSelectPanel();
		
		_isDeleting = false;
		
		// With no characters left, slot 1 becomes the target and the creation menu opens.
		if (ZensaDexData.GetCharCount() == 0) {
			_selectedSlotNo = 1;
			MenuManager.Instance.ChangeMenu("charcreate");
		}
	}
	
	private void OnMessage_DeleteCharAns(DeleteCharAns ans) {
		_ans = ans;
	}
	
#endregion
}
