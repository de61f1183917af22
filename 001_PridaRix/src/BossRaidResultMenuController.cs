/*
 * Shows the boss-raid victory screen. Show fills localised headers and one ranking row per reward
 * entry in the notification, highlights the local player and states the local rank, then registers
 * the screen for back-button handling. The OK button and the back button both leave the room,
 * return to the main menu and destroy the screen. The scene's pause button is hidden while the
 * screen is enabled and restored when it is disabled, which also happens on destruction.
 */
using UnityEngine;
using obritia.Game;

public class BossRaidResultMenuController : MonoBehaviour
{
	public SpriteText	_raidResultText;
	public SpriteText	_congratulationText;
	public SpriteText	_myRankTextRank;
	public SpriteText 	_textRankTitle;
	public SpriteText	_textNameTitle;
	public SpriteText	_textLevelTitle;
	public SpriteText	_textContributeTitle;
	public SpriteText	_textBP;
	public SpriteText	_textXP;
	public SpriteText	_textGold;
	public SpriteText[] _rankingRank;
	public SpriteText[] _rankingName;
	public SpriteText[] _rankingLevel;
	public SpriteText[] _rankingContribute;
	public SpriteText[] _rankingBP;
	public SpriteText[] _rankingXP;
	public SpriteText[] _rankingGold;
	public UIButton[] _rankingClass;
	public UIButton[] _rankingBtns;
	public Material		_myRankMat;
	public Material		_othersRankMat;
	public UIButton		_btnOK;
	
	/// <summary>
	/// Looked up by name in OnEnable. Start runs after the first OnEnable, so it finds the field
	/// already set and hides the button again.
	/// </summary>
	GameObject		 _pauseBtn;
	
	void Start()
	{
		if (null != _pauseBtn)
		{
			_pauseBtn.SetActiveRecursively(false);
		}
	}
	
	void OnEnable()
	{
		_pauseBtn = GameObject.Find("UI_PauseBtn");
		if (null != _pauseBtn)
		{
			_pauseBtn.SetActiveRecursively(false);
		}
	}
	
	void OnDisable()
	{
		if (null != _pauseBtn)
		{
			_pauseBtn.SetActiveRecursively(true);
		}
	}

	/// <summary>
	/// Back presses reach this only after Show has registered the screen as top-most, and they act
	/// like OK.
	/// </summary>
	void OnClickBackButton(Transform topMostCtrl)
	{
		if (this.transform == topMostCtrl)
		{
			this.OnBtnOK();
		}
	}
	
	/// <summary>
	/// Unregisters first so back presses stop reaching this screen. The screen is detached from its
	/// parent and destroyed after the menu switch.
	/// </summary>
	void OnBtnOK()
	{
		UIManager.instance.RemoveTopMostCtrl(transform);
		Network.Instance.SendLeaveRoom();
		var controller =  ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
		if (null != controller) 
			controller.RemoveItemAbnormal();
			
		MenuManager.BackToMainMenu("bossraid");		
		transform.parent = null;
		GameObject.Destroy(this.gameObject);
	}
	
	void showMyClassButton(UIButton btn, uint classType)
	{
		btn.gameObject.SetActiveRecursively(true);
		ClassIconSelector btnClass = btn.GetComponent<ClassIconSelector>();
		if (null != btnClass)
			btnClass.Show(classType);
	}
	
	/// <summary>
	/// Rows follow the order of noti.rewards, with no sorting here. Entries whose object is no
	/// longer found take no slot, so ranks stay consecutive. The row arrays are indexed in parallel
	/// and need a slot for each present player.
	/// </summary>
	public void Show(BossRaidEndNoti noti)
	{
		this.transform.BroadcastMessage("PositionOnScreen", SendMessageOptions.DontRequireReceiver);
		
		_raidResultText.Text = TorchStringTable.Instance.GetString("win");
		_congratulationText.Text = TorchStringTable.Instance.GetString("congratulation");
		_textRankTitle.Text = TorchStringTable.Instance.GetString("ranking");
		_textNameTitle.Text = TorchStringTable.Instance.GetString("char_name");
		_textLevelTitle.Text = TorchStringTable.Instance.GetString("level");
		_textContributeTitle.Text = TorchStringTable.Instance.GetString("contribution");
		_textBP.Text = TorchStringTable.Instance.GetString("BP");
		_textXP.Text = TorchStringTable.Instance.GetString("exp");
		_textGold.Text = TorchStringTable.Instance.GetString("gold");
		_btnOK.Text = TorchStringTable.Instance.GetString("game_next");
		
		int index = 0;
		foreach (var reward in noti.rewards)
		{
			Transform playerTrans = ObjectManager.Instance.FindObject(reward.objectId);
			if (null == playerTrans) // 방을 나간 사람.
				continue;
			
			CharacterTotalInfo info = null;
			if (reward.objectId == ObjectManager.Instance.GetLocalPCObjectId()) 
			{
				TorchPCLocalController controller = playerTrans.GetComponent<TorchPCLocalController>();
				info = controller._info;
				_rankingBtns[index].SetMaterial(_myRankMat);
				// The rank given to the local player is its row number; for example, the third
				// shown row fills "notice_rank" with 3.
				_myRankTextRank.Text = string.Format(TorchStringTable.Instance.GetString("notice_rank"), (index + 1));
			}
			else
			{
				TorchPCSimulatedController controller = playerTrans.GetComponent<TorchPCSimulatedController>();
				info = controller._info;
				_rankingBtns[index].SetMaterial(_othersRankMat);
			}
			
			_rankingRank[index].Text = (index + 1).ToString();
			var nameFont = TorchStringTable.Instance.GetFont(info.simpleInfo.langId);
			var nameMat = TorchStringTable.Instance.GetFontMaterial(info.simpleInfo.langId);
			_rankingName[index].SetFont(nameFont, nameMat);
			_rankingName[index].Text = info.simpleInfo.name;
			_rankingLevel[index].Text = info.simpleInfo.level.ToString();

			// A penalty ratio above 1 marks the points red and appends the localised penalty
			// label.
			if (reward.paneltyPer > 1) {
				_rankingContribute[index].Text = "[#aa0000]" + reward.point.ToString() + string.Format(" ({0})", TorchStringTable.Instance.GetString("panelty"));
			}
			else
			{
				_rankingContribute[index].Text = reward.point.ToString();
			}
			
			_rankingBP[index].Text = reward.bp.ToString();
			_rankingXP[index].Text = reward.xp.ToString();
			_rankingGold[index].Text = reward.gold.ToString();
			
			showMyClassButton(_rankingClass[index], info.simpleInfo.objectType);
			index++;
		}
		// Clears every slot after the last filled row and hides its class button.
		for (int i = index; i < _rankingBtns.Length; i++) 
		{
			_rankingBtns[i].SetMaterial(_othersRankMat);
			_rankingRank[i].Text = string.Empty;
			_rankingName[i].Text = string.Empty;
			_rankingLevel[i].Text = string.Empty;
			_rankingContribute[i].Text = string.Empty;
			_rankingBP[i].Text = string.Empty;
			_rankingXP[i].Text = string.Empty;
			_rankingGold[i].Text = string.Empty;
			_rankingClass[i].gameObject.SetActiveRecursively(false);
		}
		// Registered last, so back presses are handled only once the rows are filled.
		UIManager.instance.SetTopMostCtrl(this.transform, OnClickBackButton);
	}
}
