using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PridaRix;
using obritia.Game;
using obritia.Shop;

/// <summary>
/// 스킬 메뉴("skill"): 선택 캐릭터 직업의 스킬을 레벨별로 보여주고 배우기/올리기/장착을 한다.
/// </summary>
public class SkillMenuController : MonoBehaviour
{
	public delegate void OnBuySkillAns(BuySkillAns ans);

	// 직업별 액티브 스킬은 0~8 번, 4 레벨까지. 패시브 스킬은 1001 번부터, 10 레벨까지.
	const uint ActiveSkillCount = 9;
	const uint ActiveSkillMaxLevel = 4;
	const uint PassiveSkillMaxLevel = 10;

	public SpriteText _textTitle;

	public Transform _listRoot;
	public GameObject _skillRowPrefab;
	public float _rowHeight = 60.0f;

	public SpriteText _textSkillName;
	public SpriteText _textSkillDesc;
	public SpriteText _textSkillLevel;
	public SpriteText _textLevelCap;
	public SpriteText _textGoldPrice;
	public SpriteText _textGemPrice;

	public UIButton _btnBuyByGold;
	public UIButton _btnBuyByGem;
	public UIButton _btnEquip;

	List<GameObject> _rows = new List<GameObject>();

	uint _selectedSkillIndex = 0;
	bool _hasSelection = false;

	uint _reqSkillIndex;
	uint _reqSkillLevel;
	bool _reqUseGem;
	BuySkillAns _ans = null;

	void OnEnable()
	{
		transform.BroadcastMessage("PositionOnScreen", SendMessageOptions.DontRequireReceiver);

		_textTitle.Text = TorchStringTable.Instance.GetString("skill");
		_btnEquip.Text = TorchStringTable.Instance.GetString("equip");

		MenuManager.Instance.Toggle3DBackGround(false);
		MenuManager.Instance.HideLocalPC();
		MenuManager.Instance.ShowMenuButtons(true);
		MenuManager.Instance.ShowChatButton(false);
		MenuManager.Instance.ShowGoldAndGemUI(true);
		MenuManager.Instance.UpdateUI_Gold();

		refreshList();
	}

	void OnDisable()
	{
		if (gameObject.active == false)
			return;

		if (null != ZensaDexData.GetSelectedCharData())
		{
			ZensaDexData.DirtySkill = CheckNotLearnedRest();
			ZensaDexData.Flush();
		}
	}

	void OnMenuBack()
	{
		MenuManager.Instance.ShowGoldAndGemUI(false);
	}

#region Skill data

	static TorchRaceContext.eRaceID selCharRace()
	{
		return (TorchRaceContext.eRaceID)ZensaDexData.GetSelCharClassType();
	}

	static bool isPassive(uint skillIndex)
	{
		return skillIndex > 1000;
	}

	static uint getMaxLevel(uint skillIndex)
	{
		return isPassive(skillIndex) ? PassiveSkillMaxLevel : ActiveSkillMaxLevel;
	}

	static SkillLevelDataBase getLevelData(uint skillIndex, uint level)
	{
		if (level == 0 || level > getMaxLevel(skillIndex))
		{
			return null;
		}

		if (isPassive(skillIndex))
		{
			return TorchSkillLevelTable.GetPassiveSkillLevelData(skillIndex, level);
		}
		return TorchSkillLevelTable.GetSkillLevelData(selCharRace(), skillIndex, level);
	}

	static uint getLearnedLevel(uint skillIndex)
	{
		JDSaveData_v1.PerSkillInfo skillInfo = ZensaDexData.GetSelCharSkill(skillIndex);
		if (null == skillInfo)
		{
			return 0;
		}
		return skillInfo.skillLevel;
	}

	/// <summary>
	/// 직업의 액티브 스킬과 패시브 스킬 번호 목록
	/// </summary>
	static List<uint> getSkillIndexes()
	{
		List<uint> list = new List<uint>();

		for (uint i = 0; i < ActiveSkillCount; ++i)
		{
			list.Add(i);
		}

		foreach (PassiveSkillLevelData data in TorchSkillLevelTable._passiveSkills)
		{
			if (data.SkillLevel == 1 && !list.Contains((uint)data.SkillIndex))
			{
				list.Add((uint)data.SkillIndex);
			}
		}

		return list;
	}

	/// <summary>
	/// 지금 레벨로 배우거나 올릴 수 있는데 아직 안 한 스킬이 남아 있는지
	/// </summary>
	public static bool CheckNotLearnedRest()
	{
		if (null == ZensaDexData.GetSelectedCharData())
		{
			return false;
		}

		foreach (uint skillIndex in getSkillIndexes())
		{
			SkillLevelDataBase next = getLevelData(skillIndex, getLearnedLevel(skillIndex) + 1);
			if (null != next && next.PCLevelCap <= (int)ZensaDexData.Level)
			{
				return true;
			}
		}

		return false;
	}

#endregion

#region UI

	void refreshList()
	{
		foreach (GameObject row in _rows)
		{
			if (null != row)
			{
				row.transform.parent = null;
				Destroy(row);
			}
		}
		_rows.Clear();

		if (null == ZensaDexData.GetSelectedCharData())
		{
			showSkillDetail();
			return;
		}

		foreach (uint skillIndex in getSkillIndexes())
		{
			SkillLevelDataBase levelData = getLevelData(skillIndex, 1);
			if (null == levelData)
			{
				continue;
			}

			GameObject row = Instantiate(_skillRowPrefab) as GameObject;
			row.name = levelData.SkillName;
			row.transform.parent = _listRoot;
			row.transform.localRotation = Quaternion.identity;
			row.transform.localPosition = new Vector3(0.0f, -_rows.Count * _rowHeight, 0.0f);
			_rows.Add(row);

			UIButton btn = row.GetComponent<UIButton>();
			btn.Data = skillIndex;
			btn.Text = getRowText(skillIndex, levelData);
			btn.SetInputDelegate(OnSkillRowInput);

			if (!_hasSelection)
			{
				_selectedSkillIndex = skillIndex;
				_hasSelection = true;
			}
		}

		showSkillDetail();
	}

	string getRowText(uint skillIndex, SkillLevelDataBase levelData)
	{
		uint learnedLevel = getLearnedLevel(skillIndex);

		string text = TorchStringTable.Instance.GetString(levelData.SkillName)
			+ " Lv." + learnedLevel.ToString() + "/" + getMaxLevel(skillIndex).ToString();

		JDSaveData_v1.PerSkillInfo skillInfo = ZensaDexData.GetSelCharSkill(skillIndex);
		if (!isPassive(skillIndex) && null != skillInfo && skillInfo.equiped)
		{
			text += " [" + TorchStringTable.Instance.GetString("equiped") + "]";
		}

		SkillLevelDataBase next = getLevelData(skillIndex, learnedLevel + 1);
		if (null != next && next.PCLevelCap > (int)ZensaDexData.Level)
		{
			text = "[#999999]" + text;
		}

		return text;
	}

	void OnSkillRowInput(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
			return;

		UIButton btn = (UIButton)ptr.targetObj;
		_selectedSkillIndex = (uint)btn.Data;
		_hasSelection = true;

		showSkillDetail();
	}

	void showSkillDetail()
	{
		SkillLevelDataBase baseData = _hasSelection ? getLevelData(_selectedSkillIndex, 1) : null;
		if (null == baseData || null == ZensaDexData.GetSelectedCharData())
		{
			_textSkillName.Text = string.Empty;
			_textSkillDesc.Text = string.Empty;
			_textSkillLevel.Text = string.Empty;
			_textLevelCap.Text = string.Empty;
			_textGoldPrice.Text = string.Empty;
			_textGemPrice.Text = string.Empty;
			_btnBuyByGold.gameObject.SetActiveRecursively(false);
			_btnBuyByGem.gameObject.SetActiveRecursively(false);
			_btnEquip.gameObject.SetActiveRecursively(false);
			return;
		}

		uint learnedLevel = getLearnedLevel(_selectedSkillIndex);
		SkillLevelDataBase curData = getLevelData(_selectedSkillIndex, learnedLevel);
		SkillLevelDataBase nextData = getLevelData(_selectedSkillIndex, learnedLevel + 1);

		_textSkillName.Text = TorchStringTable.Instance.GetString(baseData.SkillName);
		_textSkillLevel.Text = TorchStringTable.Instance.GetString("level") + " " + learnedLevel.ToString() + "/" + getMaxLevel(_selectedSkillIndex).ToString();

		SkillLevelDataBase descData = (null != nextData) ? nextData : curData;
		_textSkillDesc.Text = (null != descData && !string.IsNullOrEmpty(descData.Description)) ? TorchStringTable.Instance.GetString(descData.Description) : string.Empty;

		if (null == nextData)
		{
			// 최고 레벨
			_textLevelCap.Text = TorchStringTable.Instance.GetString("max");
			_textGoldPrice.Text = string.Empty;
			_textGemPrice.Text = string.Empty;
			_btnBuyByGold.gameObject.SetActiveRecursively(false);
			_btnBuyByGem.gameObject.SetActiveRecursively(false);
		}
		else
		{
			string levelCapColor = (nextData.PCLevelCap > (int)ZensaDexData.Level) ? "[#FF0000]" : string.Empty;
			_textLevelCap.Text = levelCapColor + TorchStringTable.Instance.GetString("levelcap") + " " + nextData.PCLevelCap.ToString();

			string price = string.Empty;
			if (nextData.Gold > 0)
			{
				price = nextData.Gold.ToString() + " " + TorchStringTable.Instance.GetString("gold");
			}
			if (nextData.BP > 0)
			{
				if (price.Length > 0)
					price += " + ";
				price += nextData.BP.ToString() + " " + TorchStringTable.Instance.GetString("BP");
			}
			_textGoldPrice.Text = price;
			_textGemPrice.Text = (nextData.Gem > 0) ? nextData.Gem.ToString() + " Gem" : string.Empty;

			string buyKey = (0 == learnedLevel) ? "learn_skill" : "upgrade";
			_btnBuyByGold.Text = TorchStringTable.Instance.GetString(buyKey);
			_btnBuyByGem.Text = TorchStringTable.Instance.GetString(buyKey);

			// 골드/BP 로는 레벨 제한이 풀려야 배울 수 있고, 젬으로는 미리 배울 수 있다.
			_btnBuyByGold.gameObject.SetActiveRecursively(nextData.Gold > 0 || nextData.BP > 0 || nextData.PCLevelCap <= (int)ZensaDexData.Level);
			_btnBuyByGem.gameObject.SetActiveRecursively(nextData.Gem > 0);
		}

		JDSaveData_v1.PerSkillInfo skillInfo = ZensaDexData.GetSelCharSkill(_selectedSkillIndex);
		_btnEquip.gameObject.SetActiveRecursively(!isPassive(_selectedSkillIndex) && null != skillInfo && !skillInfo.equiped);
	}

#endregion

#region Buy / Equip

	void OnBtnBuyByGold()
	{
		buySkill(false);
	}

	void OnBtnBuyByGem()
	{
		buySkill(true);
	}

	void buySkill(bool useGem)
	{
		if (!_hasSelection)
		{
			return;
		}

		uint nextLevel = getLearnedLevel(_selectedSkillIndex) + 1;
		SkillLevelDataBase nextData = getLevelData(_selectedSkillIndex, nextLevel);
		if (null == nextData)
		{
			return;
		}

		if (useGem)
		{
			if (ZensaDexData.Gem < (uint)nextData.Gem)
			{
				InvenMenuController.ShowNotEnoughModal(PriceController.PriceType.e_Gem);
				return;
			}
		}
		else
		{
			if (nextData.PCLevelCap > (int)ZensaDexData.Level)
			{
				ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform, 2.0f);
				dialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
				dialog._textMessage.Text = TorchStringTable.Instance.GetString("levelcap") + " " + nextData.PCLevelCap.ToString();
				dialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
				dialog._flag = ModalDialogController.MB_OK;
				dialog.Show(true);
				return;
			}

			if (ZensaDexData.Gold < (uint)nextData.Gold)
			{
				InvenMenuController.ShowNotEnoughModal(PriceController.PriceType.e_Gold);
				return;
			}

			if (ZensaDexData.BP < (uint)nextData.BP)
			{
				ErrorPopup.ShowNotEnoughBP();
				return;
			}
		}

		_reqSkillIndex = _selectedSkillIndex;
		_reqSkillLevel = nextLevel;
		_reqUseGem = useGem;

		StopCoroutine("Process_BuySkill");
		StartCoroutine("Process_BuySkill");
	}

	IEnumerator Process_BuySkill()
	{
		_ans = null;

		if (!ShopClient.Instance.SendBuySkillReq(_reqSkillIndex, _reqSkillLevel, _reqUseGem, OnMessage_BuySkillAns))
		{
			ErrorPopup.ShowShopDisconnectedNotice();
			yield break;
		}

		TorchSpinner.Instance.ShowSpinner(true);

		int count = 0;
		while (null == _ans)
		{
			yield return new WaitForSeconds(0.1f);
			if (++count > 100)
			{
				TorchSpinner.Instance.ShowSpinner(false);
				ErrorPopup.ShowRequestFailed();
				yield break;
			}
		}

		TorchSpinner.Instance.ShowSpinner(false);

		switch (_ans.errorCode)
		{
		case BuySkillAns.Error.SUCCESS:
			break;
		case BuySkillAns.Error.FAIL_NOT_ENOUGH_GEM:
			ErrorPopup.ShowNotEnoughGem();
			yield break;
		case BuySkillAns.Error.FAIL_NOT_ENOUGH_BP:
			ErrorPopup.ShowNotEnoughBP();
			yield break;
		default:
			ErrorPopup.ShowRequestFailed();
			yield break;
		}

		SkillLevelDataBase levelData = getLevelData(_reqSkillIndex, _reqSkillLevel);
		if (null == levelData || !ZensaDexData.LearnSkill(_reqSkillIndex, _reqSkillLevel))
		{
			ErrorPopup.ShowNeedPrevSkill();
			yield break;
		}

		// 비용 차감 (서버 응답에는 잔액이 없다)
		if (_reqUseGem)
		{
			ZensaDexData.Gem = (ZensaDexData.Gem > (uint)levelData.Gem) ? ZensaDexData.Gem - (uint)levelData.Gem : 0;
		}
		else
		{
			ZensaDexData.Gold = (ZensaDexData.Gold > (uint)levelData.Gold) ? ZensaDexData.Gold - (uint)levelData.Gold : 0;
			ZensaDexData.BP = (ZensaDexData.BP > (uint)levelData.BP) ? ZensaDexData.BP - (uint)levelData.BP : 0;
		}

		ZensaDexData.DirtySkill = CheckNotLearnedRest();
		ZensaDexData.SetDirty();
		ZensaDexData.Flush();
		if (ZensaDexData.IsAccountBased())
		{
			AutoSaveManager.Instance.SetDirty();
		}

		MenuManager.Instance.UpdateUI_Gold();

		refreshList();
	}

	void OnMessage_BuySkillAns(BuySkillAns ans)
	{
		_ans = ans;
	}

	/// <summary>
	/// 배운 액티브 스킬을 장착한다. 같은 스킬 그룹(버튼)의 다른 스킬은 해제.
	/// </summary>
	void OnBtnEquip()
	{
		if (!_hasSelection || isPassive(_selectedSkillIndex))
		{
			return;
		}

		JDSaveData_v1.PerSkillInfo skillInfo = ZensaDexData.GetSelCharSkill(_selectedSkillIndex);
		if (null == skillInfo)
		{
			return;
		}

		SkillLevelData levelData = TorchSkillLevelTable.GetSkillLevelData(selCharRace(), skillInfo.skillIndex, skillInfo.skillLevel);
		if (null == levelData)
		{
			return;
		}

		foreach (JDSaveData_v1.PerSkillInfo info in ZensaDexData.GetSelectedCharData().skills)
		{
			if (isPassive(info.skillIndex) || !info.equiped || info == skillInfo)
			{
				continue;
			}

			SkillLevelData otherData = TorchSkillLevelTable.GetSkillLevelData(selCharRace(), info.skillIndex, info.skillLevel);
			if (null != otherData && otherData.SkillGroup == levelData.SkillGroup)
			{
				info.equiped = false;
			}
		}

		skillInfo.equiped = true;

		ZensaDexData.SetDirty();
		ZensaDexData.Flush();
		if (ZensaDexData.IsAccountBased())
		{
			AutoSaveManager.Instance.SetDirty();
		}

		refreshList();
	}

#endregion
}
