/*
 * Runs the single-player stage map. It scans the stage buttons under one parent, reads each stage
 * number from the button name, and textures each button by the selected character's saved ranks
 * relative to ZensaDexData.Stage. Tapping a reachable stage moves a highlight onto it and fills
 * the stage info dialog, writing the stage index, number and room type into JDConfig. The normal
 * and time-attack buttons switch the room type and rebuild the description; time attack unlocks
 * only after a normal clear. Start checks inventory space, counts the start and enters the game
 * scene, while enabling may fetch and show a mode notice.
 */
using UnityEngine;
using System.Collections.Generic;

using PridaRix;
using obritia;
using obritia.Game;
using obritia.Shop;

public class SinglePlayMenuController : MonoBehaviour
{
	//--	button context object
    public Transform 		_dialogStageInfo;
    public UIButton 		_dialogStageInfo_Title;
    public UIButton 		_dialogStageInfo_Normal;
    public UIButton 		_dialogStageInfo_TimeAttack;
    public SpriteText 		_dialogStageInfo_Description;
	public SpriteText		_dialogStageInfo_SubDesc;
    public SpriteText 		_dialogStageInfo_Rank;
    public UIButton 		_dialogStageInfo_RankMark;
    public UIButton 		_dialogStageInfo_StartGame;
	
	public UIScrollList		_stageMapScrollList;
	public UIButton 		_selectedStageBtn;
	public Transform		_stageButtonParent;
	
	// List Items (Deprecated)
	public UIListItemContainer	_mapListItemContainer;
	public UIButton				_btnMap;

	//--	private
    private UIButton	_selectedButton;
    private Vector3		_panelPos;
    /// <summary>
    /// Static, so it is shared by all instances; a notice whose first entry matches it is not shown
    /// again.
    /// </summary>
    private static string _lastShowNotice = string.Empty;
    private static GameObject _noticeDialogPrefab;
	
	/// <summary>
	/// Saved per-stage ranks of the selected character, keyed by stage number; filled in Start and
	/// read by SetUnlockMaterial.
	/// </summary>
	private Dictionary< uint, JDSaveData_v1.PerStageInfo > _stageTable =
		new Dictionary<uint, JDSaveData_v1.PerStageInfo>();

	/// <summary>
	/// One frame step on the x axis: zero, one or two times this offset show no rank, a normal
	/// rank, or a time-attack rank.
	/// </summary>
	private Vector2 _defaultTexOffset = new Vector2( 0.33333f, 0.0f );

	
    void Awake()
	{
		// Center text by Anchor option
		BroadcastMessage("PositionOnScreen", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Walks every child of _stageButtonParent except the highlight button. Number 0 (an unparsable
	/// name) is hidden, stages below ZensaDexData.Stage get rank textures, the current stage is
	/// selected, and later stages get offset zero. On first activation Unity calls OnEnable before
	/// Start, so this first pass sees an empty _stageTable, and Start runs it again after loading
	/// the table.
	/// </summary>
	private void DisplayStageButtons()
	{
		int childCount = _stageButtonParent.GetChildCount();
		for( int i = 0; i < childCount; ++i )
		{
			UIButton go = _stageButtonParent.GetChild( i ).GetComponent< UIButton >();
			if( go == _selectedStageBtn ) continue;
			
			go.SetInputDelegate(OnBtnSelectStage);
			
			int stageOrder	= parseStageOrder( go );
			if( stageOrder == 0 ) go.gameObject.SetActiveRecursively( false );
			else if( stageOrder < ZensaDexData.Stage )
			{
				SetUnlockMaterial( go , (uint)stageOrder );
			}
			else if( stageOrder == ZensaDexData.Stage )
			{
				selectButton( go );
			}
			else
			{
				go.renderer.material.SetTextureOffset( "_MainTex" , Vector2.zero );
			}
		}

		moveScreenToCurStage();
	}
	
	void Start()
	{
		// Center text by Anchor option
		BroadcastMessage("PositionOnScreen", SendMessageOptions.DontRequireReceiver);
			
		// Update text
		_dialogStageInfo_Normal.Text		= TorchStringTable.Instance.GetString("stage_normal");
		_dialogStageInfo_TimeAttack.Text	= TorchStringTable.Instance.GetString("stage_timeattack");
		_dialogStageInfo_SubDesc.Text		= string.Empty;
		_dialogStageInfo_Rank.Text			= TorchStringTable.Instance.GetString("rank");
			
		MenuManager.Instance.HideLocalPC();
		MenuManager.Instance.Toggle3DBackGround(false);

		MenuManager.Instance.ShowChatButton(true);
		
		_stageTable.Clear();
		_stageTable = ZensaDexData.GetSelCharStageInfos();
		
		DisplayStageButtons();
	}

	void OnEnable()
	{
		DisplayStageButtons();

		MenuManager.Instance.ShowChatButton(true);

		// The mode notice is requested only while the menu manager's flag is set; OnGetNoticeAns
		// clears it, so later enables skip the request until something sets the flag again.
		if(MenuManager.Instance._showModeNotice) {
			
			// Get mode notice data.
			ShopClient.Instance.SendGetNoticeReq(obritia.Common.NoticeType.eMODE_NOTICE, OnGetNoticeAns);
		}
	}
	
	void OnGetNoticeAns(obritia.Shop.GetNoticeAns ans)
	{
		MenuManager.Instance._showModeNotice = false;
		
		// An empty notice list shows nothing, and a notice whose first entry equals the last one
		// shown is skipped.
		if(ans.notice.Count == 0) return;
		if( _lastShowNotice == ans.notice[0] ) return;
		_lastShowNotice = ans.notice[0];
		
		if( null == _noticeDialogPrefab )
			_noticeDialogPrefab = Resources.Load("Dialog_Notice") as GameObject;

		if( null == _noticeDialogPrefab )
			_noticeDialogPrefab = Resources.Load("Dialog_Notice") as GameObject;

		GameObject noticeDialog = Instantiate(_noticeDialogPrefab) as GameObject;
		// The dialog is parented to the first UI camera, half a unit in front of it.
		noticeDialog.transform.parent = UIManager.instance.uiCameras[0].camera.transform;
		
		noticeDialog.transform.localRotation = Quaternion.identity;
		noticeDialog.transform.localPosition = Vector3.forward*0.5f;
		
		GameNoticeDialog gnd = noticeDialog.GetComponent<GameNoticeDialog>();
		gnd.ShowNotice(ans.notice);
	}

	void moveScreenToCurStage()
	{
		float normalVal = 0.0f;
		// Maps the current stage to a 0..1 scroll position by dividing by 60: stages up to 8 stay
		// at 0, stage 30 gives 0.5 and stage 60 gives 1.
		if( ZensaDexData.Stage > 8 )	normalVal = ZensaDexData.Stage / 60.0f;
			
		_stageMapScrollList.ScrollListTo( normalVal );
	}

	int parseStageOrder( UIButton stageButton )
	{
		string btnName	= stageButton.transform.name;
		// Drops the first nine characters of the button's object name and parses the rest as the
		// stage number; a non-numeric remainder yields 0, which callers treat as no stage. A name
		// shorter than nine characters makes Remove throw ArgumentOutOfRangeException.
		btnName			= btnName.Remove(0, 9);
		
		int stageOrder	= 0;
		if(!int.TryParse(btnName, out stageOrder)) return 0;
		return stageOrder;
	}
	
	void SetUnlockMaterial( UIButton stageButton , uint stageOrder )
	{
		UIButton button = stageButton;
		// A time-attack rank wins over a normal rank. With an x offset of 0.33333 this gives
		// 0.66666 for time attack, 0.33333 for a normal rank only, and 0 for no rank or a stage
		// missing from the table.
		if( _stageTable.ContainsKey( stageOrder ) )
		{
			JDSaveData_v1.PerStageInfo stageInfo = _stageTable[ stageOrder ];
			if( stageInfo.timeAttackRank != JDSaveData_v1.PerStageInfo.Rank.NONE )
			{
				button.renderer.material.SetTextureOffset( "_MainTex" , 2 * _defaultTexOffset );
			}
			else
			{
				button.renderer.material.SetTextureOffset( "_MainTex" ,
					stageInfo.normalRank == JDSaveData_v1.PerStageInfo.Rank.NONE ? Vector2.zero : _defaultTexOffset );
			}
		}
		else
		{
			button.renderer.material.SetTextureOffset( "_MainTex" , Vector2.zero );
		}
	}
	
	private void selectButton( UIButton stageButton )
   {
		int stageOrder	= parseStageOrder( stageButton );
		if( stageOrder == 0 ) return;

		// Tapping the already highlighted stage refreshes the dialog here, and the rest of the
		// method then redraws the highlight and the dialog again.
		if( _selectedButton == stageButton )
		{
			ChangeStageDialog( stageOrder );
		}
		
		// Stages beyond current progress stop here, so a locked stage never gets the highlight or
		// the dialog.
		if( stageOrder > ZensaDexData.Stage ) return;
		
		//-- LightMap Image change
        if (null != _selectedButton)
        {
            // Restores the rank texture of the previous selection before the highlight moves.
            SetUnlockMaterial(_selectedButton , (uint)parseStageOrder(_selectedButton));
        }
		 
        // The highlight is 1.73 times the button size and sits one unit along negative local z
        // from it, after which the scroll list repositions its items.
        _selectedStageBtn.SetSize(1.73f*stageButton.width, 1.73f*stageButton.height);
        _selectedStageBtn.gameObject.SetActiveRecursively(true);
        _selectedStageBtn.transform.localPosition = stageButton.transform.localPosition - 1.0f*Vector3.forward;
		_stageMapScrollList.RepositionItems();

        _selectedButton = stageButton;
        
        ChangeStageDialog( stageOrder );
    }
	
	private void ChangeStageDialog( int stageOrder )
	{
		TorchSceneLevelTable.StageContext stage = TorchSceneLevelTable.Instance.GetStageContext( stageOrder );
		if( null == stage )
		{
			// Missing stage data beyond 60 shows the coming-soon state; missing data at 60 or
			// below leaves the dialog unchanged.
			if( stageOrder > 60 ) BlockComingSoon((uint)stageOrder);
			return;
		}
		
		_dialogStageInfo_Title.Text = TorchStringTable.Instance.GetString("stage") + " " + stageOrder.ToString();
		// Stored in JDConfig, where StartScene reads the room type; the stage's level type sets
		// the initial mode.
		JDConfig.Instance._levelIndex		= (uint)(stage._stageIndex);
		JDConfig.Instance._stageNo			= (uint)stageOrder;
		JDConfig.Instance._roomType			= (RoomType)(stage._levelType);
		
		ChangeDescription();
	}


	void OnBtnSelectStage(ref POINTER_INFO ptr)
    {
		if(ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) return;
		selectButton( (UIButton)ptr.targetObj );
    }
    
    void OnBtnCancel()
    {
        _dialogStageInfo.gameObject.SetActiveRecursively(false);
    }
    
    void OnBtnSelectNormalMode()
    {
		JDConfig.Instance._roomType = RoomType.NORMAL;
		ChangeDescription();
    }
    
    void OnBtnStart()
    {
		// A full inventory blocks the start with an OK-only modal under the first UI camera.
		if( ZensaDexData.CurInvenSize >= ZensaDexData.MaxInvenSize )
   	 	{
			ModalDialogController md = UIRootController.CreateSimpleModalDialog(
 		   		UIManager.instance.uiCameras[0].camera.transform, 2.0f);
			md._btnBackground.Text	= TorchStringTable.Instance.GetString( "notice" );
			md._flag				= ModalDialogController.MB_OK;
			md._btnOK.Text			= TorchStringTable.Instance.GetString( "ok" );
   	    	md._textMessage.Text	= TorchStringTable.Instance.GetString("max_inven_warning");
			md.Show(true);

			return;
		}
        int stageOrder = parseStageOrder(_selectedButton);
		if( stageOrder == 0 ) return;

		StartScene();	
    }
    
    private void StartScene()
    {
        if (JDConfig.Instance._roomType == RoomType.NORMAL)
        {
            // Counts the start per mode and marks the save data dirty before entering the game
            // scene.
            ZensaDexData.GetStatistics().normalStageStartCount++;
        }
        else
        {
            ZensaDexData.GetStatistics().timeAttackStartCount++;
        }
	    ZensaDexData.SetDirty();
        
		MenuManager.Instance.EnterGameScene(false);
    }
    
    void OnBtnSelectTimeAttackMode()
    {
		JDConfig.Instance._roomType = RoomType.TIME_ATTACK;
		ChangeDescription();
    }
    
    void BlockComingSoon( uint stageNo )
    {
        _dialogStageInfo_Title.Text			= TorchStringTable.Instance.GetString("stage")+stageNo.ToString();
        _dialogStageInfo_Description.Text	= TorchStringTable.Instance.GetString("coming_soon");
		_dialogStageInfo_SubDesc.Text		= string.Empty;
		_dialogStageInfo_StartGame.controlIsEnabled = false;
        _dialogStageInfo_StartGame.Text		= "[#808080]" + TorchStringTable.Instance.GetString("stage_start");
    }
    
    void ChangeDescription()
    {
        uint stageNo = (uint)parseStageOrder( _selectedButton );
		uint maxStage = 60;
        // Stage numbers above 60 are shown as coming soon, with start disabled.
        if( stageNo > maxStage )
        {
            BlockComingSoon(stageNo);
            return;
        }

		JDSaveData_v1.PerStageInfo stageInfo	= ZensaDexData.GetSelCharStage(stageNo);
		bool bEnable = false;
		if(JDConfig.Instance._roomType == RoomType.TIME_ATTACK)
		{	
			SetRankMark( stageInfo.timeAttackRank );

			_dialogStageInfo_Description.Text		= TorchStringTable.Instance.GetString("timeattackmode_desc");
			_dialogStageInfo_SubDesc.Text			= TorchStringTable.Instance.GetString("timeattackmode_sub_desc");

			_dialogStageInfo_Normal.renderer.material.
				SetTextureOffset( "_MainTex" , new Vector2( 0.3333f , 0 ) );
			_dialogStageInfo_TimeAttack.renderer.material.
				SetTextureOffset( "_MainTex" , new Vector2( 0.666f , 0 ) );

			// Time attack can start only once the stage has a normal rank, while normal mode can
			// always start. In normal mode the time-attack button stays at frame 0 until a normal
			// rank exists.
			bEnable = stageInfo.normalRank != JDSaveData_v1.PerStageInfo.Rank.NONE;
		}
		else
		{	
			SetRankMark( stageInfo.normalRank );
			_dialogStageInfo_Description.Text		= TorchStringTable.Instance.GetString("normalmode_desc");
			_dialogStageInfo_SubDesc.Text			= string.Empty;

			_dialogStageInfo_Normal.renderer.material.
				SetTextureOffset( "_MainTex" , new Vector2( 0.666f , 0 ) );
			_dialogStageInfo_TimeAttack.renderer.material.
				SetTextureOffset( "_MainTex" , stageInfo.normalRank == JDSaveData_v1.PerStageInfo.Rank.NONE ?
					new Vector2 ( 0.0f , 0 ) : new Vector2( 0.333f , 0 ) );

			bEnable = true;
		}

		// The start label color and the button's enabled state both follow bEnable.
		string textColor = bEnable ? "[#67FFEB]" : "[#808080]";
		_dialogStageInfo_StartGame.Text  = textColor + TorchStringTable.Instance.GetString("stage_start");
		_dialogStageInfo_StartGame.controlIsEnabled = bEnable;
    }
	
	private void SetRankMark( JDSaveData_v1.PerStageInfo.Rank stageModeRank )
	{
		if( stageModeRank == JDSaveData_v1.PerStageInfo.Rank.NONE )
		{
			_dialogStageInfo_RankMark.gameObject.active = false;
			return;
		}
		
		// Higher rank values map to lower frames: a rank with integer value 1 gives UVOrder 2 and
		// x offset 0.6666, and value 3 gives 0.
		int UVOrder = 3 - (int)stageModeRank;
		_dialogStageInfo_RankMark.gameObject.active = true;
		_dialogStageInfo_RankMark.renderer.material.
				SetTextureOffset( "_MainTex" , new Vector2( UVOrder * 0.3333f , 0 ) );
	}
}
