/*
 * Builds the end-of-stage result screen each time its object is enabled, and writes the outcome
 * into the save data. OnEnable reads the local player's game result to fill the title, play time
 * and gold texts. It computes a rank from damage taken relative to max HP, spawns an entry for
 * each known item, stores the items and the best rank, advances the unlocked stage and flushes.
 * SetSuccess has to run before the object is enabled, because OnEnable reads _success for both the
 * title and the rank. The next button, or the back button through the top-most registration,
 * reaches OnBtnNext, which may first show a one-time rating prompt.
 */
using UnityEngine;
using obritia.Game;
using static obritia.Game.JDSaveData_v1;

public class GameResultMenuController : MonoBehaviour
{
	public UIButton		_nextBtn;
	public SpriteText	_skillUnlockNoti;
	public SpriteText	_killCount;
	public SpriteText	_timeCount;
	public SpriteText	_deathCount;
	public SpriteText	_dpsCount;
	public SpriteText	_textItem;
	public SpriteText	_textTitle;
	public UIButton		_btnRank;
	public SpriteText	_textClearTimeTitle;
	public SpriteText	_textGoldTitle;
	public SpriteText	_textGold;
	public Transform	_itemPos;
	
	/// <summary>
	/// _success is set only through SetSuccess. _starGradeAsked keeps the rating prompt from
	/// appearing more than once per instance.
	/// </summary>
	private bool _success = false;
	private bool _starGradeAsked = false;
	
	void Awake()
	{
		// The screen starts hidden. The fixed labels below are set once here, while OnEnable
		// refills the result values every time the screen is shown.
		gameObject.SetActiveRecursively(false);
		
		_skillUnlockNoti.Text = TorchStringTable.Instance.GetString("new_skill_unlocked");
		_nextBtn.Text = TorchStringTable.Instance.GetString("game_next");
		_textClearTimeTitle.Text = TorchStringTable.Instance.GetString("clear_time");
		_textGoldTitle.Text = TorchStringTable.Instance.GetString("get_gold");
	}
	
	void OnEnable()
	{
		// Marks the game as being in a menu. PauseMenuController.OnPause checks this same flag
		// before it opens the pause menu.
		JDConfig.Instance._menuPhase = true;
		
		TorchPCLocalController pc = ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
		if( null != pc )
		{
			// Clears held joystick input and turns off move mode while the results are up.
			// OnDisable turns move mode back on.
			pc.ResetJoystickState();
			pc._isJoystickMoveMode = false;
		}
		
		bool timeAttack = JDConfig.Instance.IsSingleTimeAttack();
		
		// Single-player normal and time-attack runs show a stage-clear title with the stage
		// number. Other modes show win or lose based on _success.
		if( JDConfig.Instance.IsSingleNormal() || true == timeAttack )
		{
			_textTitle.Text = string.Format( TorchStringTable.Instance.GetString("stage_clear_a"), JDConfig.Instance._stageNo );
			_textItem.Text = TorchStringTable.Instance.GetString("get_item") + ":";
		}
		else
		{
			if( _success == true )
				_textTitle.Text = TorchStringTable.Instance.GetString("win");
			else
				_textTitle.Text = TorchStringTable.Instance.GetString("lose");
		}
		
		TorchPCLocalController localPC = ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
		// Any gained item marks the saved inventory dirty.
		if( localPC._gameResult.itemList.Count > 0 )
			PridaRix.ZensaDexData.DirtyInven = true;
		
		_killCount.gameObject.SetActiveRecursively(false);
		_deathCount.gameObject.SetActiveRecursively(false);
		_dpsCount.gameObject.SetActiveRecursively(false);

		// Splits play time into minutes and seconds. For example, 125 seconds gives min 2 and sec
		// 5.
		uint remainSec = (uint)localPC._gameResult.playTime;
		uint min = remainSec / 60;
		uint sec = remainSec - (min * 60);
		_timeCount.Text = string.Format( TorchStringTable.Instance.GetString("min_sec"), min, sec );
		
        if( timeAttack == true )
        {
	        // Time attack pays a bonus of 20% of the earned gold, rounded to nearest by adding 0.5
	        // before truncating. For example, 123 gold gives 24.6 + 0.5 = 25.1, so 25 is added to
	        // the saved gold and shown in a color tag after the base amount.
	        uint gold = (uint)(0.2f * (float)localPC._gameResult.gold + 0.5f);
	        PridaRix.ZensaDexData.Gold += gold;
			_textGold.Text = localPC._gameResult.gold.ToString() + " + [#E2FF00]" + gold;
        }
        else
        {
			_textGold.Text = localPC._gameResult.gold.ToString();
        }

		_skillUnlockNoti.gameObject.SetActiveRecursively(
			localPC._gameResult.newSkillUnlock);
		
		// Rank stays INVALID on failure. On success, the ratio of total damage taken to max HP
		// picks it: below 2.0 is S, below 3.2 is A, otherwise B. For example, 250 damage against
		// 100 max HP gives 2.5, which is rank A.
		PerStageInfo.Rank newRank = PerStageInfo.Rank.INVALID;
		if( _success == true )
		{
			float value = localPC._gameResult.totalDamageFrom / localPC._MaxHP;
			if( value < 2.0f )
				newRank = PerStageInfo.Rank.S;
			else if( value < 3.2f )
				newRank = PerStageInfo.Rank.A;
			else
				newRank = PerStageInfo.Rank.B;
		}

		
		// The rank's distance from S picks a horizontal third of the rank button's texture,
		// shifting the offset by 0.3333 per step.
		int rankIndex = (int)PerStageInfo.Rank.S - (int)newRank;
		_btnRank.renderer.material.SetTextureOffset("_MainTex", new Vector2(rankIndex * 0.3333f,0.0f));
		
        // Time attack adds one stone to the result's item list, with its tier chosen by stage:
        // below 15 normal, below 30 middle, below 55 high, otherwise highest. The stone is then
        // shown and saved along with the other items below.
        if( true == timeAttack )
        {
			PerItemInfo item = new PerItemInfo();

			if( JDConfig.Instance._stageNo < 15 )
				item.itemType = (uint)TorchItemDef.ItemType.NormalStone;
			else if( JDConfig.Instance._stageNo < 30 )
				item.itemType = (uint)TorchItemDef.ItemType.MiddleStone;
			else if( JDConfig.Instance._stageNo < 55 )
				item.itemType = (uint)TorchItemDef.ItemType.HighStone;
			else
				item.itemType = (uint)TorchItemDef.ItemType.HighestStone;

			item.stackCount = 1;
			localPC._gameResult.itemList.Add(item);
        }

		// Each item found in the item table gets a GainedItem entry under _itemPos, spaced by
		// button width plus 10 along x, with its icon slightly in front. It is also added to the
		// selected character's saved items. Unknown item types are logged and skipped without
		// taking a slot.
		Object pref = Resources.Load("GainedItem") as GameObject;
		int itemCount = 0;
		foreach( PerItemInfo itemInfo in localPC._gameResult.itemList )
		{
			TorchItemDef.ItemData itemData = TorchItemManager.Instance.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
			if( null == itemData )
			{
				TorchLogger.LogError(string.Format("GameResultMenuController: cannot find item - {0}",
					(TorchItemDef.ItemType)itemInfo.itemType));
				continue;
			}
				
			GameObject obj = Instantiate(pref) as GameObject;
			UIButton itemButton = obj.GetComponent<UIButton>();
			obj.transform.parent = _itemPos;
			obj.transform.localPosition = new Vector3(itemCount++ * (itemButton.width + 10.0f), 0.0f, -0.15f);
			obj.transform.localRotation = Quaternion.identity;

			UIButton btnBack = obj.GetComponent<UIButton>();
			btnBack.Text = TorchColorTag.ColoredItemName(itemData.grade, itemData.displayName, itemInfo.stackCount);
			
			GameObject iconObj = InvenMenuController.CreateItemIconObject(itemData);
			if( null != iconObj )
			{
				iconObj.transform.parent = obj.transform;
				iconObj.transform.localPosition = Vector3.forward * -0.1f;
				iconObj.transform.localRotation = Quaternion.identity;
			}
			
			PridaRix.ZensaDexData.AddSelCharItem( itemInfo, true );
		}
		
		// A stored rank changes only when the new rank's enum value is larger than the saved one,
		// since Mathf.Max compares the integer values.
		PerStageInfo stageData = PridaRix.ZensaDexData.GetSelCharStage( JDConfig.Instance._stageNo );
		if( JDConfig.Instance.IsSingleTimeAttack() )
		{
			stageData.timeAttackRank = (PerStageInfo.Rank)Mathf.Max( (int)newRank, (int)stageData.timeAttackRank );
		}
		else if( JDConfig.Instance.IsSingleNormal() )
		{
			stageData.normalRank = (PerStageInfo.Rank)Mathf.Max( (int)newRank, (int)stageData.normalRank );
		}

		// Clearing the highest stage reached so far unlocks the next one.
		if( JDConfig.Instance._stageNo == PridaRix.ZensaDexData.Stage )
			PridaRix.ZensaDexData.Stage++;
		
		// The flush comes after all the save changes above and before the auto-save step.
		PridaRix.ZensaDexData.Flush();
		
		// Account-based saves show the auto-save dialog with the stage and rank. Other saves send
		// an auto-save request through the shop client.
		if( PridaRix.ZensaDexData.IsAccountBased() )
		{
			AutoSaveManager.Instance.Show(true, JDConfig.Instance._stageNo, newRank);
		}
		else
		{
			ShopClient.Instance.SendAutoSaveDataReq();
		}
		
		// Registers this screen as top-most so the back button goes to OnClickBackButton, which
		// acts only while this screen is the top-most control.
		UIManager.instance.SetTopMostCtrl(transform, OnClickBackButton);
	}
	
	void OnClickBackButton( Transform topMostCtrl )
	{
		if( transform == topMostCtrl )
		{
			OnBtnNext();
		}
	}
	
	void OnDisable()
	{
		// Restores the joystick move mode that OnEnable turned off.
		TorchPCLocalController pc = ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
		if( null != pc )
		{
			pc._isJoystickMoveMode = true;
		}
	}
	
	void OnBtnNext()
	{
        // If no rating has been given yet and the stage is 2 or 5, the rating request is shown
        // once and the method returns without leaving. The next press then goes to the main menu.
        if( false == PridaRix.ZensaDexData.StarGrade && false == _starGradeAsked )
        {
		        if( JDConfig.Instance._stageNo == 2 || JDConfig.Instance._stageNo == 5 )
				{
		            _starGradeAsked = true;
		            ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 2.0f);
		            dialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
		            dialog._textMessage.Text = TorchStringTable.Instance.GetString("request_star_grade");
		            dialog._btnOK.Text = TorchStringTable.Instance.GetString("yes");
		            dialog._btnCancel.Text = TorchStringTable.Instance.GetString("no");
		            dialog._callbackOK = OnStarGradeYes;
		            dialog.Show(true);
		            return;
				}
        }
        
		MenuManager.BackToMainMenu("stage");
	}
	
    /// <summary>
    /// Opens the store page and records in the save data that the rating was given, so the prompt
    /// is not asked again.
    /// </summary>
    void OnStarGradeYes( ModalDialogController dialog )
    {
        Application.OpenURL("market://details?id=com.example.game");

	    PridaRix.ZensaDexData.StarGrade = true;
	    PridaRix.ZensaDexData.Flush();
	}
	
	/// <summary>
	/// Must be called before the screen is enabled to affect the title and rank.
	/// </summary>
	public void SetSuccess(bool success)
	{
		_success = success;
	}
}
