using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PridaRix;
using obritia.Game;
using obritia.Shop;

/// <summary>
/// 저장 데이터 관리 창("Dialog_SaveData"): 서버에 저장하기, 서버에서 불러오기.
/// </summary>
public class SaveDataMgmtDialog : MonoBehaviour
{
	public delegate void OnSaveDataAns(SaveCharDataAns ans);
	public delegate void OnLoadDataAns(LoadCharDataAns ans);

	public SpriteText _textTitle;
	public SpriteText _textMessage;
	public SpriteText _textDataList;

	public UIButton _btnSave;
	public UIButton _btnLoad;
	public UIButton _btnClose;

	SaveCharDataAns _saveAns = null;
	List<LoadCharDataAns> _loadAnsList = new List<LoadCharDataAns>();
	bool _loadCompleted = false;

	public void Show()
	{
		transform.parent = UIManager.instance.uiCameras[0].camera.transform;
		transform.localPosition = Vector3.forward * 2.0f;
		transform.localRotation = Quaternion.identity;

		_textTitle.Text = TorchStringTable.Instance.GetString("data_save");
		_textMessage.Text = TorchStringTable.Instance.GetString("save_data_desc");
		_textDataList.Text = string.Empty;
		_btnSave.Text = TorchStringTable.Instance.GetString("save_data_upload");
		_btnLoad.Text = TorchStringTable.Instance.GetString("save_data_restore");
		_btnClose.Text = TorchStringTable.Instance.GetString("close");

		UIRootController.ShowLikeModal(transform, true);
		UIManager.instance.SetTopMostCtrl(transform, OnClickBackButton);
	}

	void OnClickBackButton(Transform topMostCtrl)
	{
		if (transform == topMostCtrl)
		{
			OnBtnClose();
		}
	}

	void OnBtnClose()
	{
		StopAllCoroutines();
		TorchSpinner.Instance.ShowSpinner(false);

		UIRootController.ShowLikeModal(transform, false);
		UIManager.instance.RemoveTopMostCtrl(transform);
		Destroy(gameObject);
	}

	bool checkShopConnection()
	{
		if (!ShopClient.Instance.IsConnected() || !ShopClient.Instance.IsLogined())
		{
			ErrorPopup.ShowShopDisconnectedNotice();
			return false;
		}
		return true;
	}

#region Save

	void OnBtnSave()
	{
		if (!checkShopConnection())
		{
			return;
		}

		StopCoroutine("Process_SaveData");
		StartCoroutine("Process_SaveData");
	}

	IEnumerator Process_SaveData()
	{
		_saveAns = null;

		ZensaDexData.Flush();

		bool tooLargeData = false;
		if (!ShopClient.Instance.SendSaveDataReq(OnMessage_SaveCharDataAns, ref tooLargeData, false))
		{
			if (tooLargeData)
			{
				ErrorPopup.ShowCustomError("save_data_too_large");
			}
			else
			{
				ErrorPopup.ShowShopDisconnectedNotice();
			}
			yield break;
		}

		TorchSpinner.Instance.ShowSpinner(true);

		int count = 0;
		while (null == _saveAns)
		{
			yield return new WaitForSeconds(0.1f);
			if (++count > 50)
			{
				break;
			}
		}

		TorchSpinner.Instance.ShowSpinner(false);

		if (null == _saveAns || _saveAns.errorCode != SaveCharDataAns.Error.e_OK)
		{
			ErrorPopup.ShowRequestFailed();
			yield break;
		}

		_textMessage.Text = TorchStringTable.Instance.GetString("save_data_complete");
	}

	void OnMessage_SaveCharDataAns(SaveCharDataAns ans)
	{
		_saveAns = ans;
	}

#endregion

#region Load

	void OnBtnLoad()
	{
		if (!checkShopConnection())
		{
			return;
		}

		StopCoroutine("Process_LoadData");
		StartCoroutine("Process_LoadData");
	}

	IEnumerator Process_LoadData()
	{
		_loadAnsList.Clear();
		_loadCompleted = false;
		_textDataList.Text = string.Empty;

		if (!ShopClient.Instance.SendLoadDataReq(OnMessage_LoadCharDataAns))
		{
			ErrorPopup.ShowShopDisconnectedNotice();
			yield break;
		}

		TorchSpinner.Instance.ShowSpinner(true);

		int count = 0;
		while (!_loadCompleted)
		{
			yield return new WaitForSeconds(0.1f);
			if (++count > 200)
			{
				TorchSpinner.Instance.ShowSpinner(false);
				ErrorPopup.ShowRequestFailed();
				yield break;
			}
		}

		TorchSpinner.Instance.ShowSpinner(false);

		LoadCharDataAns lastAns = _loadAnsList[_loadAnsList.Count - 1];
		switch (lastAns.errorCode)
		{
		case LoadCharDataAns.Error.noErr:
			break;
		case LoadCharDataAns.Error.noSaveData:
			ErrorPopup.ShowNeedNotRestore();
			yield break;
		case LoadCharDataAns.Error.corrupted:
			ErrorPopup.ShowCustomError("save_data_corrupted");
			yield break;
		case LoadCharDataAns.Error.versionError:
			ErrorPopup.ShowCustomError("save_data_version");
			yield break;
		case LoadCharDataAns.Error.noToday:
			ErrorPopup.ShowCustomError("save_data_notoday");
			yield break;
		default:
			ErrorPopup.ShowRequestFailed();
			yield break;
		}

		// 불러온 캐릭터 목록
		string dataList = string.Empty;
		foreach (LoadCharDataAns ans in _loadAnsList)
		{
			if (null == ans.data || null == ans.data.curChar)
			{
				continue;
			}

			CharSyncData.PerCharData charData = ans.data.curChar;
			dataList += string.Format("{0}  {1} {2} {3}\n",
				charData.name,
				ZensaDexData.GetClassTypeName(charData.classType),
				TorchStringTable.Instance.GetString("level"),
				charData.level);
		}
		_textDataList.Text = dataList;

		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform, 1.0f);
		dialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
		dialog._textMessage.Text = TorchStringTable.Instance.GetString("save_data_restore_q") + "\n" + dataList;
		dialog._btnOK.Text = TorchStringTable.Instance.GetString("yes");
		dialog._btnCancel.Text = TorchStringTable.Instance.GetString("no");
		dialog._callbackOK = OnRestore_OK;
		dialog.Show(true);
	}

	void OnMessage_LoadCharDataAns(LoadCharDataAns ans)
	{
		_loadAnsList.Add(ans);

		if (ans.curCharIndex < ans.totalCharCount)
		{
			return;
		}

		_loadCompleted = true;
	}

	void OnRestore_OK(ModalDialogController dialog)
	{
		SaveLoadedDataList(_loadAnsList);

		ShopClient.Instance.SendLoadDataCompleteReq();

		OnBtnClose();

		// 불러온 데이터로 메뉴를 다시 만든다.
		MenuManager.BackToMainMenu("main");
	}

	/// <summary>
	/// 서버에서 받은 캐릭터별 데이터로 저장 데이터를 만들어 바꾼다.
	/// </summary>
	public static void SaveLoadedDataList(List<LoadCharDataAns> listLoadCharDatas)
	{
		JDSaveData_v1 saveData = new JDSaveData_v1();
		JDSaveData_v1 prevData = ZensaDexData.GetSaveData();
		if (null != prevData)
		{
			saveData.ver = prevData.ver;
			saveData.recvStarGrade = prevData.recvStarGrade;
		}

		foreach (LoadCharDataAns ans in listLoadCharDatas)
		{
			CharSyncData data = ans.data;
			if (null == data)
			{
				continue;
			}

			saveData.gold = data.gold;
			saveData.gem = data.gem;
			saveData.battlePoint = data.battlePoint;
			saveData.curCharNo = data.curCharNo;
			saveData.curPurchaseId = data.curPurchaseId;
			saveData.curItemSerial = data.curItemSerial;
			saveData.lastRunDay = data.lastRunDay;

			CharSyncData.PerCharData src = data.curChar;
			if (null == src)
			{
				continue;
			}

			JDSaveData_v1.PerCharData charData = new JDSaveData_v1.PerCharData();
			charData.charNo = src.charNo;
			charData.name = src.name;
			charData.classType = src.classType;
			charData.slotNo = src.slotNo;
			charData.level = src.level;
			charData.exp = src.exp;
			charData.curStageNo = src.curStageNo;
			charData.dirtyInven = src.dirtyInven;
			charData.dirtySkill = src.dirtySkill;
			charData.towerLevel = src.towerLevel;
			charData.towerBestScore = 0;
			charData.towerRestTryCount = JDConfig.TowerMaxKeyCount;
			charData.invenSize = src.invenSize;
			charData.statistics = new Statistics();

			foreach (CharSyncData.PerItemInfo srcItem in src.items)
			{
				JDSaveData_v1.PerItemInfo itemInfo = new JDSaveData_v1.PerItemInfo();
				itemInfo.itemType = srcItem.itemType;
				itemInfo.stackCount = srcItem.stackCount;
				itemInfo.enchantLevel = srcItem.enchantLevel;
				itemInfo.equiped = srcItem.equiped;
				itemInfo.minVal = srcItem.minVal;
				itemInfo.maxVal = srcItem.maxVal;
				itemInfo.iid = srcItem.iid;
				itemInfo.serial = srcItem.serial;
				foreach (CharSyncData.PerOption srcOption in srcItem.options)
				{
					ItemOption option = new ItemOption();
					option.index = srcOption.index;
					option.val = srcOption.val;
					itemInfo.options.Add(option);
				}
				charData.items.Add(itemInfo);
			}

			charData.skills.AddRange(src.skills);

			saveData.chars.Add(charData);
		}

		ZensaDexData.SetSaveData(saveData);
		ZensaDexData.SetDirty();
		ZensaDexData.Flush();
	}

#endregion
}
