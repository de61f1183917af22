using UnityEngine;
using System.Collections;
using PridaRix;
using obritia.Game;

/// <summary>
/// 무한의 탑 메뉴("unlimitedtower"): 탑 정보, 시작 층 선택(처음/엘리베이터/이어하기), 열쇠 구매.
/// </summary>
public class UnlimitedTowerMenuController : MonoBehaviour
{
	static UnlimitedTowerMenuController _instance = null;
	public static UnlimitedTowerMenuController Instance { get { return _instance; } }

	public SpriteText _textTitle;
	public SpriteText _textCurLevel;
	public SpriteText _textBestScore;
	public SpriteText _textKeyCount;
	public SpriteText _textMyRank;

	public UIButton _btnStart;
	public UIButton _btnBuyKey;

	bool _enterLevel = false;
	bool _infoReceived = false;

	TowerStartDialog _startDialog = null;
	uint _startLevel = 0;
	uint _useKeyCount = 0;
	TowerStartAns _startAns = null;

	static GameObject _startDialogPrefab = null;
	static GameObject _buyKeyDialogPrefab = null;
	static GameObject _rankingRewardDialogPrefab = null;

	/// <summary>
	/// 마지막으로 깬 층 (0 부터)
	/// </summary>
	public uint CurLevel
	{
		get
		{
			JDSaveData_v1.PerCharData charData = ZensaDexData.GetSelectedCharData();
			return (null != charData) ? charData.towerLevel : 0;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	void OnEnable()
	{
		transform.BroadcastMessage("PositionOnScreen", SendMessageOptions.DontRequireReceiver);

		_textTitle.Text = TorchStringTable.Instance.GetString("unlimit_tower");
		_btnStart.Text = TorchStringTable.Instance.GetString("game_start");
		_btnBuyKey.Text = TorchStringTable.Instance.GetString("buy");
		_textMyRank.Text = string.Empty;

		MenuManager.Instance.Toggle3DBackGround(false);
		MenuManager.Instance.HideLocalPC();
		MenuManager.Instance.ShowMenuButtons(true);
		MenuManager.Instance.ShowChatButton(true);
		MenuManager.Instance.ShowGoldAndGemUI(true);
		MenuManager.Instance.UpdateUI_Gold();

		_enterLevel = false;

		refreshUI();

		StopCoroutine("Process_WaitTowerInfo");
		StartCoroutine("Process_WaitTowerInfo");
	}

	void OnDisable()
	{
		if (gameObject.active == false)
			return;

		MenuManager.Instance.ShowGoldAndGemUI(false);
	}

	void OnDestroy()
	{
		// 탑에 들어가지 않고 메뉴를 나가면 서버 연결을 끊는다.
		if (_enterLevel == false)
		{
			TorchLogger.Log("UnlimitedTowerMenuController: disconnect server.");
			if (null != Network.Instance)
			{
				Network.Instance.GracefulClose();
			}
		}
	}

	public void refreshUI()
	{
		JDSaveData_v1.PerCharData charData = ZensaDexData.GetSelectedCharData();
		if (null == charData)
		{
			return;
		}

		_textCurLevel.Text = string.Format(TorchStringTable.Instance.GetString("my_tower_level"), CurLevel);
		_textBestScore.Text = TorchStringTable.Instance.GetString("score") + ": " + charData.towerBestScore.ToString();
		_textKeyCount.Text = "x" + ZensaDexData.TowerRestTryCount.ToString() + "/" + JDConfig.TowerMaxKeyCount.ToString();
	}

#region Tower info

	IEnumerator Process_WaitTowerInfo()
	{
		_infoReceived = false;

		TorchSpinner.Instance.ShowSpinner(true);

		bool sent = Network.Instance.SendTowerInfoReq();

		int count = 0;
		while (sent && !_infoReceived)
		{
			yield return new WaitForSeconds(0.1f);
			if (++count > 50)
			{
				break;
			}
		}

		TorchSpinner.Instance.ShowSpinner(false);

		if (!_infoReceived)
		{
			ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform, 1.0f);
			dialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
			dialog._textMessage.Text = TorchStringTable.Instance.GetString("connect_fail");
			dialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
			dialog._flag = ModalDialogController.MB_OK;
			dialog._callbackOK = OnCancelConnect;
			dialog.Show(true);
			yield break;
		}

		Network.Instance.SendRankRangeReq(JDConfig.RankTable_TowerScore, 1, 1, true, OnRankRangeAns);
	}

	void OnCancelConnect(ModalDialogController dialog)
	{
		MenuManager.Instance.MenuBack();
	}

	public void Init(TowerInfoAns ans)
	{
		_infoReceived = true;

		refreshUI();
	}

	void OnRankRangeAns(RankRangeAns ans)
	{
		if (ans.rewardExist)
		{
			if (null == _rankingRewardDialogPrefab)
			{
				_rankingRewardDialogPrefab = Resources.Load("Dialog_RankingReward") as GameObject;
			}

			GameObject dialogObj = Instantiate(_rankingRewardDialogPrefab) as GameObject;
			RankingRewardDialog dialog = dialogObj.GetComponent<RankingRewardDialog>();
			dialog.Show(true, ans.reward);

			ans.rewardExist = false;
		}

		if (null == this || !gameObject.active || !ans.reqMyRank || null == ans.myRank)
		{
			return;
		}

		if (0 == ans.myRank.rank)
		{
			_textMyRank.Text = TorchStringTable.Instance.GetString("rank") + ": " + TorchStringTable.Instance.GetString("no_ranking");
		}
		else
		{
			_textMyRank.Text = TorchStringTable.Instance.GetString("rank") + ": " + ans.myRank.rank.ToString();
		}
	}

#endregion

#region Start

	void OnBtnStart()
	{
		if (null == _startDialogPrefab)
		{
			_startDialogPrefab = Resources.Load("Dialog_TowerStart") as GameObject;
		}

		GameObject dialogObj = Instantiate(_startDialogPrefab) as GameObject;
		dialogObj.transform.parent = this.transform;
		dialogObj.transform.localPosition = Vector3.forward * -1.0f;
		dialogObj.transform.localRotation = Quaternion.identity;

		_startDialog = dialogObj.GetComponent<TowerStartDialog>();
		_startDialog._callbackOK = OnTowerStart;
		_startDialog.Show(true);
	}

	/// <summary>
	/// 시작 층 선택: startLevel 0 은 이어하기, 31/61 은 엘리베이터
	/// </summary>
	void OnTowerStart(uint startLevel, uint useKeyCount)
	{
		if (ZensaDexData.TowerRestTryCount < useKeyCount)
		{
			ShowNotEnoughKeyDialog();
			return;
		}

		_startLevel = startLevel;
		_useKeyCount = useKeyCount;

		StopCoroutine("Process_TowerStart");
		StartCoroutine("Process_TowerStart");
	}

	IEnumerator Process_TowerStart()
	{
		_startAns = null;

		if (!Network.Instance.SendTowerStartReq(_startLevel, _startLevel > 1))
		{
			ErrorPopup.ShowConnectionFailed();
			yield break;
		}

		TorchSpinner.Instance.ShowSpinner(true);

		int count = 0;
		while (null == _startAns)
		{
			yield return new WaitForSeconds(0.1f);
			if (++count > 50)
			{
				TorchSpinner.Instance.ShowSpinner(false);
				ErrorPopup.ShowRequestFailed();
				yield break;
			}
		}
	}

	public void OnTowerStartAns(TowerStartAns ans)
	{
		_startAns = ans;

		TorchSpinner.Instance.ShowSpinner(false);

		if (0 == ans.keyNo)
		{
			ErrorPopup.ShowRequestFailed();
			return;
		}

		// 열쇠 사용, 시작 층 설정 (towerLevel 은 깬 층이므로 시작 층 - 1)
		uint restKey = ZensaDexData.TowerRestTryCount;
		ZensaDexData.TowerRestTryCount = (restKey > _useKeyCount) ? restKey - _useKeyCount : 0;

		if (_startLevel > 0)
		{
			ZensaDexData.GetSelectedCharData().towerLevel = _startLevel - 1;
		}
		ZensaDexData.SetDirty();
		ZensaDexData.Flush();

		if (null != _startDialog)
		{
			_startDialog.Show(false);
			Destroy(_startDialog.gameObject);
			_startDialog = null;
		}

		JDConfig.Instance._roomType = RoomType.UnlimitedTower;
		JDConfig.Instance._levelIndex = 901;
		JDConfig.Instance._isNetworkPlay = false;
		Network.Instance._offlineMode = true;

		_enterLevel = true;
		MenuManager.Instance.EnterGameScene(true);
	}

#endregion

#region Buy key

	void OnBtnBuyKey()
	{
		ShowNotEnoughKeyDialog();
	}

	void ShowNotEnoughKeyDialog()
	{
		if (null == _buyKeyDialogPrefab)
		{
			_buyKeyDialogPrefab = Resources.Load("Dialog_BuyTowerKey") as GameObject;
		}

		GameObject dialog = Instantiate(_buyKeyDialogPrefab) as GameObject;
		dialog.transform.parent = this.transform;
		dialog.transform.localPosition = Vector3.forward * -2.0f;
		dialog.transform.localRotation = Quaternion.identity;

		BuyTowerKeyDialog dlg = dialog.GetComponent<BuyTowerKeyDialog>();
		dlg._callbackOK = OnBuyKey;
		dlg.Show(true);
	}

	void OnBuyKey(BuyTowerKeyDialog dialog)
	{
		if (ZensaDexData.TowerRestTryCount + JDConfig.TowerKeyBundleCount > JDConfig.TowerMaxKeyCount)
		{
			ModalDialogController modal = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform, 1.0f);
			modal._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
			modal._textMessage.Text = string.Format(TorchStringTable.Instance.GetString("tower_key_max_a"), JDConfig.TowerMaxKeyCount);
			modal._btnOK.Text = TorchStringTable.Instance.GetString("ok");
			modal._flag = ModalDialogController.MB_OK;
			modal.Show(true);
			return;
		}

		if (ZensaDexData.Gem < JDConfig.TowerKeyPriceGem)
		{
			InvenMenuController.ShowNotEnoughModal(PriceController.PriceType.e_Gem);
			return;
		}

		if (!Network.Instance.SendTowerBuyKeyReq())
		{
			ErrorPopup.ShowRequestFailed();
			return;
		}

		TorchSpinner.Instance.ShowSpinner(true);
	}

	public void OnBuyKey_Ans(TowerBuyKeyAns ans)
	{
		TorchSpinner.Instance.ShowSpinner(false);

		if (ans.errorCode == TowerBuyKeyAns.Error.Req)
		{
			ErrorPopup.ShowRequestFailed();
			return;
		}
		else if (ans.errorCode == TowerBuyKeyAns.Error.NotEnoughGem)
		{
			ZensaDexData.Gem = ans.resultGem;
			ZensaDexData.Flush();
			MenuManager.Instance.UpdateUI_Gem();

			InvenMenuController.ShowNotEnoughModal(PriceController.PriceType.e_Gem);
			return;
		}

		// ok
		ZensaDexData.Gem = (ZensaDexData.Gem > JDConfig.TowerKeyPriceGem) ? ZensaDexData.Gem - JDConfig.TowerKeyPriceGem : 0;
		ZensaDexData.TowerRestTryCount = ZensaDexData.TowerRestTryCount + JDConfig.TowerKeyBundleCount;
		ZensaDexData.Flush();
		if (ZensaDexData.IsAccountBased())
		{
			AutoSaveManager.Instance.SetDirty();
		}

		MenuManager.Instance.UpdateUI_Gem();
		refreshUI();
	}

#endregion
}
