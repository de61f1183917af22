/*
 * Client-side state and HUD for a two-team death match: it holds the team and per-player records
 * from DeathMatchInfoNoti, updates scores from kill notifications, shows a rolling list of at most
 * three notices and runs the countdown timer. StartGame replaces the whole match record and
 * decides the local team. Kill, player and item notices then edit that record in place. EndGame
 * stops the timer and schedules the result menu. Every notice goes through AddNotice, which
 * redraws through updateUI, and updateUI relies on the text fields that Show(true) looks up.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using obritia.Game;

public class DeathMatchContext : MonoBehaviour
{
	/// <summary>
	/// Shared by every instance and set once, in the first Start that finds UIManager and a
	/// UIRootController on the first UI camera; it stays null until then.
	/// </summary>
	static UIRootController _uiController;
	
	UIButton _btnScoreBoardMyTeam;
	SpriteText _textRedScore;
	SpriteText _textBlueScore;
	SpriteText _textGoalScore;
	
	[System.Serializable]
	public class TextDeathMatchNotice
	{
		public SpriteText actor;
		public SpriteText act;
		public SpriteText target;
	}
	/// <summary>
	/// Inspector-assigned text rows; updateUI fills row i from _notices[i], for up to three queued
	/// notices.
	/// </summary>
	public TextDeathMatchNotice[] _textNotices;
	
	/// <summary>
	/// One queued notice line; the two language ids pick the fonts used for the actor and target
	/// names in updateUI.
	/// </summary>
	class DeathMatchNotice
	{
		public string actor;
		public TorchStringTable.LangID actorLangId;
		public string act;
		public string target;
		public TorchStringTable.LangID targetLangId;
	}
	
	/// <summary>
	/// Oldest first, capped at three by AddNotice and aged out one at a time in Update.
	/// </summary>
	List<DeathMatchNotice> _notices = new List<DeathMatchNotice>();
	/// <summary>
	/// Seconds since a notice was last added or expired; AddNotice and Update reset it.
	/// </summary>
	float _elapsedLastNotice = 0.0f;
	
	/// <summary>
	/// Replaced wholesale by StartGame; the score, goal and time properties and the player lookups
	/// all read it.
	/// </summary>
	public DeathMatchInfoNoti _deathMatchInfo;
	
	/// <summary>
	/// Set in StartGame, true only when the local PC's object id is in the red team's list.
	/// </summary>
	bool _isRedTeam;
	/// <summary>
	/// Starts true, so IsGameEnded reports an ended match until StartGame clears it.
	/// </summary>
	bool _isEnded = true;
	
	/// <summary>
	/// Registers the singleton and builds empty team records, so the score properties can be read
	/// before StartGame supplies real data.
	/// </summary>
	void Awake()
	{
		_instance = this;
		
		_deathMatchInfo = new DeathMatchInfoNoti();
		_deathMatchInfo.redTeam = new DeathMatchInfoNoti.PerTeamInfo();
		_deathMatchInfo.blueTeam = new DeathMatchInfoNoti.PerTeamInfo();
	}
	
	/// <summary>
	/// Outcome from the local player's side, as computed by GetResult.
	/// </summary>
	public enum Result
	{
		e_Win,
		e_Lose,
		e_Draw,
	}
	
	public uint RedScore
	{
		get { return _deathMatchInfo.redTeam.point; }
		set { _deathMatchInfo.redTeam.point = value; }
	}
	
	public uint BlueScore
	{
		get { return _deathMatchInfo.blueTeam.point; }
		set { _deathMatchInfo.blueTeam.point = value; }
	}
	
	public uint GoalScore
	{
		get { return _deathMatchInfo.goalPoint; }
	}
	
	public float RestTime
	{
		get { return _deathMatchInfo.restTime; }
		set { _deathMatchInfo.restTime = value; }
	}
	

    private static DeathMatchContext _instance = null;
    /// <summary>
    /// Returns the instance registered in Awake and falls back to a scene search; the result is
    /// null when no DeathMatchContext exists.
    /// </summary>
    public static DeathMatchContext Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = FindObjectOfType(typeof(DeathMatchContext)) as DeathMatchContext;
                if(_instance == null)
                {
                    return null;
                }
            }
            return _instance;
        }
    }
	
	/// <summary>
	/// Returns without resolving the controller when UIManager is absent; later uses of
	/// _uiController assume it was found.
	/// </summary>
	void Start()
	{
		if ( null == UIManager.instance )
		{
			return;
		}
		
		if ( null == _uiController )
		{
			Camera uiCamMain = UIManager.instance.uiCameras[0].camera;
			
			if ( null == uiCamMain )
			{
				TorchLogger.LogError("invalid ui camera setting");
				return;
			}
			
			_uiController = uiCamMain.GetComponent<UIRootController>();
		}
	}
	
	/// <summary>
	/// Destroys the dialog created by GetResultMenuController and drops the cached prefab
	/// reference.
	/// </summary>
	void OnDestroy()
	{		
		if ( null != _resultDialog )
		{
			Destroy( _resultDialog );
		}
		
		if ( null != _resultDialogPrefab )
		{
			_resultDialogPrefab = null;
		}
	}
	
	/// <summary>
	/// Showing reactivates the tree and fetches the score and team-mark children by name before
	/// redrawing, so those children must exist. Hiding also deactivates the separate
	/// UI_DeathMatchNotice object if the scene has one.
	/// </summary>
	public void Show(bool isShow)
	{
		if ( isShow )
		{
			this.transform.gameObject.SetActiveRecursively( true );
			
			_textRedScore = this.transform.FindChild("Text_RedScore").GetComponent<SpriteText>();
			_textBlueScore = this.transform.FindChild("Text_BlueScore").GetComponent<SpriteText>();
			_textGoalScore = this.transform.FindChild("Text_GoalScore").GetComponent<SpriteText>();
			
			_btnScoreBoardMyTeam = this.transform.FindChild("MyTeam_Mark").GetComponent<UIButton>();
			
			updateUI();
		}
		else
		{
			this.transform.gameObject.SetActiveRecursively( false );
			
			GameObject noticeObj = GameObject.Find("UI_DeathMatchNotice");
			
			if ( null != noticeObj )
			{
				noticeObj.SetActiveRecursively( false );
			}
		}
	}
	
	public void AddNotice(
		string actor, TorchStringTable.LangID actorLangId,
		string act,
		string target, TorchStringTable.LangID targetLangId
		)
	{
		// A fourth notice first drops the oldest. Example: with A, B, C queued, adding D leaves B,
		// C, D.
		if ( _notices.Count == 3 )
		{
			_notices.RemoveAt(0);
		}			
		
		DeathMatchNotice notice = new DeathMatchNotice();
		
		notice.actor = actor;
		notice.actorLangId = actorLangId;
		
		notice.act = act;
		
		notice.target = target;
		notice.targetLangId = targetLangId;
		
		_notices.Add( notice );
		
		updateUI();
		
		// Reset after the redraw, which gives the oldest line a fresh five seconds before Update
		// removes it.
		_elapsedLastNotice = 0.0f;
	}
	
	public void AddPlayerNotice(TorchPCSimulatedController controller, bool isEnter)
	{		
		// The controller's own team id decides which team list the record is added to or removed
		// from.
		bool isRedTeam = false;
		if ( controller.GetTeamID() == TorchCharacterController.TeamID.e_RedTeam )
		{
			isRedTeam = true;
		}
		
		if ( isEnter )
		{
			// Entering adds a zeroed record only when none exists for this object id, so a
			// repeated enter keeps the existing stats.
			DeathMatchInfoNoti.PerUserInfo userInfo = getPlayer(controller.GetObjectId(), isRedTeam);
			
			if ( null == userInfo )
			{
				userInfo = new DeathMatchInfoNoti.PerUserInfo();
				
				userInfo.objectId = controller.GetObjectId();
				userInfo.assistCount = 0;			
				userInfo.curStreakCount = 0;
				userInfo.deathCount = 0;
				userInfo.killCount = 0;
				userInfo.lastKillMeObjectId = 0;
				userInfo.maxStreakCount = 0;
				userInfo.point = 0;
				userInfo.revengeCount = 0;
				
				setPlayer(userInfo, isRedTeam);
			}
		}
		else
		{
			removePlayer(controller.GetObjectId(), isRedTeam);
		}
		
		string teamColorTab = controller.IsLocalPCTeam() ? "[#00FF00]" : "[#FF0000]";
		string enter = isEnter ? TorchStringTable.Instance.GetString("nim_enter") : TorchStringTable.Instance.GetString("nim_leave");
		TorchStringTable.LangID targetLangId = controller._info.simpleInfo.langId;
		
		// Actor and target both use the player's language id. The target text is empty, so only
		// the coloured net id and the enter or leave word appear.
		AddNotice( teamColorTab + controller._OwnerNetId, targetLangId, " " + enter, string.Empty, targetLangId);
	}
	
	/// <summary>
	/// Defaults to English and takes the language from the PC info when the controller is a local
	/// or simulated PC.
	/// </summary>
	TorchStringTable.LangID getPCLangId(TorchCharacterController controller)
	{		
		TorchStringTable.LangID langId = TorchStringTable.LangID.e_English;
		
		TorchPCLocalController localController = controller as TorchPCLocalController;
		
		if ( null != localController )
		{
			langId = localController._info.simpleInfo.langId;
		}
		
		TorchPCSimulatedController simulatedController = controller as TorchPCSimulatedController;
		
		if ( null != simulatedController )
		{
			langId = simulatedController._info.simpleInfo.langId;
		}
		
		return langId;
	}
	
	public void AddItemNotice(TorchCharacterController controller, TorchItemDef.ItemData itemData)
	{			
		// Health and mana ball pickups produce no notice.
		switch ( itemData.id )
		{			
		case TorchItemDef.ItemType.HealthBall:
		case TorchItemDef.ItemType.ManaBall:
			{
				return;
			}
		}
		
		string teamColorTab = controller.IsLocalPCTeam() ? "[#00FF00]" : "[#FF0000]";
		string itemColorTab = TorchColorTag.ColoredItemName( itemData.grade, itemData.displayName );
		
		TorchStringTable.LangID targetLangId = getPCLangId(controller);
		
		
		// The item name uses the language id from TorchStringTable.GetLangId instead of a
		// player's.
		AddNotice(teamColorTab + controller._OwnerNetId, targetLangId, TorchStringTable.Instance.GetString("a_pick_item_b"), itemColorTab, TorchStringTable.GetLangId());
	}
	
	public void AddKillNotice(DeathMatchKillNoti noti)
	{
		// Scores, remaining time and the timer restart are applied before any lookup, so they take
		// effect even when the method returns early below.
		BlueScore = noti.blueTeamPoint;
		RedScore = noti.redTeamPoint;
				
		RestTime = noti.restTime;
		
		StopCoroutine("Process_Timer");
		StartCoroutine( "Process_Timer", RestTime );
		
		// update player info
		Transform attackerObj = ObjectManager.Instance.FindObject( noti.attacker.objectId );
		
		if ( null == attackerObj )
		{
			TorchLogger.LogError(string.Format("[DeathMatch][DEBUG] cannot find attacker object - objectId {0}", (noti.attacker.objectId)));
			return;
		}
		
		Transform victimObj = ObjectManager.Instance.FindObject( noti.victim.objectId );
		
		if ( null == victimObj )
		{
			TorchLogger.LogError(string.Format("[DeathMatch][DEBUG] cannot find victim object - objectId {0}", (noti.victim.objectId)));
			return;
		}						
		
		// The stored record is read before setPlayer replaces it, so the point gain can be shown.
		// Example: old 40 and new 65 shows +25 for the local PC.
		DeathMatchInfoNoti.PerUserInfo oldAttacker = getPlayer(noti.attacker.objectId, noti.redTeamAttack);
		
		if ( null == oldAttacker )
		{
			TorchLogger.LogError(string.Format("[DeathMatch][DEBUG] cannot find old attacker object - objectId {0}", (noti.attacker.objectId)));
			return;
		}
		
		setPlayer(noti.attacker, noti.redTeamAttack);
		
		if ( noti.attacker.objectId == ObjectManager.Instance.GetLocalPCObjectId() )
		{			
			_uiController.ShowGainedPoint( victimObj, (int)(noti.attacker.point - oldAttacker.point) );
		}
		
		string revengeTagBegin = string.Empty;
		// Revenge applies when the attacker's last killer is this victim. The +10 is only label
		// text; the popup value comes from the point difference.
		if ( noti.attacker.lastKillMeObjectId == noti.victim.objectId )
		{
			string revengeNotice = TorchStringTable.Instance.GetString("revenge");
			
			revengeTagBegin = " [#0000FF](" + revengeNotice + " +10)";
			
			if ( attackerObj == ObjectManager.Instance.GetLocalPC() )
			{
				TorchKillMessage.Instance.Queue( revengeNotice + "!", 1.5f );
			}
		}
		
		string consecutiveTagBegin = string.Empty;
		if ( noti.attacker.curStreakCount >= 2 )
		{
			string streakNotice = string.Format(TorchStringTable.Instance.GetString("n_streaks"), noti.attacker.curStreakCount);
			
			// Example: a streak of 3 labels +20, and a streak of 2 labels +10.
			int bonusPoint = ((int)noti.attacker.curStreakCount - 1) * 10;
			
			consecutiveTagBegin = " [#FFE400](" + streakNotice + string.Format(" +{0}", bonusPoint) + ")";
			
			if ( attackerObj == ObjectManager.Instance.GetLocalPC() )
			{
				TorchKillMessage.Instance.Queue( streakNotice + "!", 1.5f );
			}
		}
		
		string ringOutTagBegin = string.Empty;
		if ( noti.ringOut )
		{
			string ringOutNotice = TorchStringTable.Instance.GetString("ring_out");
			
			// A fixed label value; like the other tags, it does not change the score.
			int bonusPoint = 20;
			
			ringOutTagBegin = " [#00FFFF](" + ringOutNotice + string.Format(" +{0}", bonusPoint) + ")";
			
			if ( attackerObj == ObjectManager.Instance.GetLocalPC() )
			{
				TorchKillMessage.Instance.Queue( ringOutNotice + "!", 1.5f );
			}
		}
		
		
		TorchCharacterController attackerController = attackerObj.GetComponent<TorchCharacterController>();
		TorchCharacterController victimController = victimObj.GetComponent<TorchCharacterController>();
		
		TorchStringTable.LangID attackerLangId = getPCLangId(attackerController);
		TorchStringTable.LangID victimLangId = getPCLangId(victimController);
		
		// assist
		foreach( DeathMatchInfoNoti.PerUserInfo perUser in noti.assisters )
		{
			
			// Assisters are looked up on the attacker's team. One with no stored record is logged
			// and skipped without being added. Only the local PC gets a point popup and an assist
			// notice.
			DeathMatchInfoNoti.PerUserInfo oldAssister = getPlayer(perUser.objectId, noti.redTeamAttack);
			
			if ( null == oldAssister )
			{
				TorchLogger.LogError(string.Format("[DeathMatch][DEBUG] cannot find old assister object - objectId {0}", perUser.objectId));
				continue;
			}
			
			if ( perUser.objectId == ObjectManager.Instance.GetLocalPCObjectId() )
			{				
				_uiController.ShowGainedPoint( victimObj, (int)(perUser.point - oldAssister.point) );
				
				TorchPCLocalController localController = ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
				
				AddNotice("[#00FF00]" + localController._OwnerNetId, localController._info.simpleInfo.langId, TorchStringTable.Instance.GetString("a_assist_b") + " (+5)", "[#00FF00]" + attackerController._OwnerNetId, attackerLangId);
			}
			
			setPlayer(perUser, noti.redTeamAttack);
		}
		

		// set victim
		setPlayer(noti.victim, !noti.redTeamAttack);
		
		
		string attackerTeamColor = attackerController.IsLocalPCTeam() ? "[#00FF00]" : "[#FF0000]";
		string victimTeamColor = victimController.IsLocalPCTeam() ? "[#00FF00]" : "[#FF0000]";
		
		// Tags follow the kill verb in ring out, revenge, streak order. This notice is queued
		// after any assist notice, so it comes later in the list.
		AddNotice(attackerTeamColor + attackerController._OwnerNetId, attackerLangId, TorchStringTable.Instance.GetString("a_kill_b") + ringOutTagBegin + revengeTagBegin + consecutiveTagBegin, victimTeamColor + victimController._OwnerNetId, victimLangId);
	}
	
	/// <summary>
	/// Restarts the countdown from a new remaining time. The coroutine is stopped by name first so
	/// that only one timer runs.
	/// </summary>
	public void SyncTime(float restTime)
	{
		RestTime = restTime;
		
		StopCoroutine("Process_Timer");
		StartCoroutine( "Process_Timer", RestTime );
	}
	
	
	/// <summary>
	/// Adopts the server's full match record, then decides the local team, redraws and restarts the
	/// timer from its rest time.
	/// </summary>
	public void StartGame(DeathMatchInfoNoti info)
	{
		_deathMatchInfo = info;
		
		_isEnded = false;
		
		// A local PC missing from the red list is treated as blue, including when it is in neither
		// list.
		DeathMatchInfoNoti.PerUserInfo myInfo = getPlayer(ObjectManager.Instance.GetLocalPCObjectId(), true);
		
		if ( null != myInfo )
		{
			_isRedTeam = true;
		}
		else
		{
			_isRedTeam = false;
		}
		
		updateUI();	
		
		StopCoroutine("Process_Timer");
		StartCoroutine( "Process_Timer", RestTime );
	}
	
	public void EndGame(DeathMatchEndNoti noti)
	{		
		_isEnded = true;
		StopCoroutine("Process_Timer");
		
		// Requires a local PC; its resurrect UI is hidden as the match ends.
		TorchPCLocalController localPC = ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
		
		localPC.StopResurrectUI();
				
		// End Game Resson Message
		switch( noti.endType )
		{
		// Timeout shows a yellow banner; a goal-score finish and any other end type show the blue
		// game-set banner.
		case DeathMatchEndNoti.EndType.e_Timeout:
			{
				TorchTitleMessage.Instance.Queue(TorchStringTable.Instance.GetString("timeout"), TorchTitleMessage.BackColor.e_Yellow, 2.0f);				
				break;
			}
		case DeathMatchEndNoti.EndType.e_GoalScore:
		default:
			{
				TorchTitleMessage.Instance.Queue(TorchStringTable.Instance.GetString("game_set"), TorchTitleMessage.BackColor.e_Blue, 2.0f);				
				break;
			}
		}
		
		// Game Result Message
		switch( noti.winner )
		{
		case DeathMatchEndNoti.Winner.e_RedTeam:
			{
				if ( _isRedTeam )
				{
					TorchTitleMessage.Instance.Queue(TorchStringTable.Instance.GetString("win"), TorchTitleMessage.BackColor.e_Blue, 2.0f);
				}
				else
				{
					TorchTitleMessage.Instance.Queue(TorchStringTable.Instance.GetString("lose"), TorchTitleMessage.BackColor.e_Red, 2.0f);
				}
				
				// The win quest counts only when the local PC is found in the winning team's list,
				// checked separately from _isRedTeam.
				DeathMatchInfoNoti.PerUserInfo myInfo = getPlayer(ObjectManager.Instance.GetLocalPCObjectId(), true);
				if ( null != myInfo )
				{
					TorchItemQuestHelper.UpdateItemQuest(TorchItemQuestHelper._deathMatchWinExecuter);
				}
				
				break;
			}
		case DeathMatchEndNoti.Winner.e_BlueTeam:
			{
				if ( !_isRedTeam )
				{
					TorchTitleMessage.Instance.Queue(TorchStringTable.Instance.GetString("win"), TorchTitleMessage.BackColor.e_Blue, 2.0f);
				}
				else
				{
					TorchTitleMessage.Instance.Queue(TorchStringTable.Instance.GetString("lose"), TorchTitleMessage.BackColor.e_Red, 2.0f);
				}
				
				DeathMatchInfoNoti.PerUserInfo myInfo = getPlayer(ObjectManager.Instance.GetLocalPCObjectId(), false);
				if ( null != myInfo )
				{
					TorchItemQuestHelper.UpdateItemQuest(TorchItemQuestHelper._deathMatchWinExecuter);
				}
				
				break;
			}
		case DeathMatchEndNoti.Winner.e_Draw:
			{
				TorchTitleMessage.Instance.Queue(TorchStringTable.Instance.GetString("draw"), TorchTitleMessage.BackColor.e_Yellow, 2.0f);				
				break;
			}
		}
		
		// Every outcome except NoGame, draws included, counts toward the play quest.
		if ( noti.winner != DeathMatchEndNoti.Winner.e_NoGame )
		{
			TorchItemQuestHelper.UpdateItemQuest(TorchItemQuestHelper._deathMatchPlayExecuter);
		}
		else
		{
			
			
			TorchTitleMessage.Instance.Queue(TorchStringTable.Instance.GetString("no_game"), TorchTitleMessage.BackColor.e_Yellow, 2.0f);
		}
				
		// Starts after all banners are queued; the result menu appears five seconds later.
		StartCoroutine("Process_ReturnToLobby", noti);	
	}
	
	/// <summary>
	/// Hides the resurrect UI, the result dialog and the pause button at once, waits five seconds,
	/// then hides the resurrect timer and fills the result menu with the local team and the end
	/// notice.
	/// </summary>
	IEnumerator Process_ReturnToLobby(DeathMatchEndNoti endNoti)
	{
		
		ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>().StopResurrectUI();
		
		// ShowResult(false) also creates the dialog, hidden, if it does not exist yet.
		DeathMatchContext.Instance.ShowResult(false);
		
		_uiController._btnPause.gameObject.SetActiveRecursively( false );
		
		yield return new WaitForSeconds(5.0f);
					
		_uiController._resurrectTime.gameObject.SetActiveRecursively(false);
		
		DeathMatchResultMenuController resultMenu = DeathMatchContext.Instance.GetResultMenuController();
		
		resultMenu.Show( _isRedTeam, endNoti );
	}
	
	/// <summary>
	/// Counts down on wall-clock time from DateTime.Now rather than frame time, updating the label
	/// once a second as m:ss, clamped at zero. Example: restTime 125.7 after 1 s gives 125 - 1 =
	/// 124, shown as 2:04. The loop ends once elapsed seconds reach restTime.
	/// </summary>
	IEnumerator Process_Timer(float restTime)
	{
		_uiController._btnTimer.gameObject.SetActiveRecursively(true);
		
		DateTime startTime = DateTime.Now;
		
		while (restTime > (DateTime.Now - startTime).TotalSeconds)
		{
			yield return new WaitForSeconds(1.0f);
			
			TimeSpan elapsed = DateTime.Now - startTime;
			int restSec = (int)restTime - (int)elapsed.TotalSeconds;
			if(restSec < 0)
			    restSec = 0;
		    _uiController._btnTimer.Text = string.Format("{0}:{1:00}", restSec/60, restSec%60);
		}
	}
	
	/// <summary>
	/// Redraws the scores and the team mark, clears every notice row, then lays out one row per
	/// queued notice.
	/// </summary>
	void updateUI()
	{
		_textRedScore.Text	= RedScore.ToString();
		_textBlueScore.Text	= BlueScore.ToString();
		_textGoalScore.Text	= GoalScore.ToString();
		
		if ( null != _btnScoreBoardMyTeam )
		{
			Vector2 offset = Vector2.zero;
			// Blue shifts the mark's texture by half its width; red uses a zero offset.
			if ( !_isRedTeam )
			{
				offset.x = 0.5f;
			}
			
			_btnScoreBoardMyTeam.transform.renderer.material.SetTextureOffset("_MainTex", offset);
		}
		
		foreach( TextDeathMatchNotice notice in _textNotices )
		{
			notice.actor.Text	= string.Empty;
			notice.act.Text		= string.Empty;
			notice.target.Text	= string.Empty;
		}
		
		for ( int i=0; i<_notices.Count; ++i )
		{			
			// Colour tags are stripped only for measuring, so the width counts visible characters;
			// the tagged text is still what is displayed.
			string actTag = _notices[i].act;
			{
				actTag = actTag.Replace("[#FF0000]", string.Empty);		
				actTag = actTag.Replace("[#00FF00]", string.Empty);		
				actTag = actTag.Replace("[#FFE400]", string.Empty);		
				actTag = actTag.Replace("[#0000FF]", string.Empty);		
				actTag = actTag.Replace("[#00FFFF]", string.Empty);		
			}
			float width = _textNotices[i].act.GetWidth(actTag);
			
			_textNotices[i].act.Text = _notices[i].act;
			
			// The act text is centred, and actor and target sit on either side at half its width
			// plus 20. Example: a width of 200 puts the actor at x -120 and the target at +120.
			_textNotices[i].actor.transform.localPosition = Vector3.left * (width / 2.0f + 20.0f);
			_textNotices[i].actor.SetFont( TorchStringTable.Instance.GetFont( _notices[i].actorLangId ), TorchStringTable.Instance.GetFontMaterial( _notices[i].actorLangId ));
			_textNotices[i].actor.Text = _notices[i].actor;
			
			_textNotices[i].target.transform.localPosition = Vector3.right * (width / 2.0f + 20.0f);
			_textNotices[i].target.SetFont( TorchStringTable.Instance.GetFont( _notices[i].targetLangId ), TorchStringTable.Instance.GetFontMaterial( _notices[i].targetLangId ));
			_textNotices[i].target.Text = _notices[i].target;
		}		
	}
	
	/// <summary>
	/// Linear search of one team's list by object id. Returns null when the id is absent, including
	/// when the player is on the other team.
	/// </summary>
	DeathMatchInfoNoti.PerUserInfo getPlayer( uint objectId, bool isRedTeam )
	{
		if (isRedTeam)
		{
			foreach( DeathMatchInfoNoti.PerUserInfo user in _deathMatchInfo.redTeam.userInfos )
			{
				if ( user.objectId == objectId )
				{
					return user;
				}
			}
		}
		else
		{
			foreach( DeathMatchInfoNoti.PerUserInfo user in _deathMatchInfo.blueTeam.userInfos )
			{
				if ( user.objectId == objectId )
				{
					return user;
				}
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Replaces the entry with the same object id, which moves it to the end of the list, or
	/// appends the record when none matches. Returning right after the change stops the foreach
	/// from continuing over the modified list.
	/// </summary>
	void setPlayer( DeathMatchInfoNoti.PerUserInfo player, bool isRedTeam )
	{		
		if (isRedTeam)
		{
			foreach( DeathMatchInfoNoti.PerUserInfo user in _deathMatchInfo.redTeam.userInfos )
			{
				if ( user.objectId == player.objectId )
				{					
					_deathMatchInfo.redTeam.userInfos.Remove( user );
					_deathMatchInfo.redTeam.userInfos.Add( player );
					return;
				}
			}
			_deathMatchInfo.redTeam.userInfos.Add( player );
		}
		else
		{
			foreach( DeathMatchInfoNoti.PerUserInfo user in _deathMatchInfo.blueTeam.userInfos )
			{
				if ( user.objectId == player.objectId )
				{
					_deathMatchInfo.blueTeam.userInfos.Remove( user );
					_deathMatchInfo.blueTeam.userInfos.Add( player );
					return;
				}
			}
			_deathMatchInfo.blueTeam.userInfos.Add( player );
		}			
	}	
	
	/// <summary>
	/// Removes the first entry with this id and reports whether one was found, using the same early
	/// return as setPlayer.
	/// </summary>
	bool removePlayer( uint objectId, bool isRedTeam )
	{
		if (isRedTeam)
		{
			foreach( DeathMatchInfoNoti.PerUserInfo user in _deathMatchInfo.redTeam.userInfos )
			{
				if ( user.objectId == objectId )
				{
					_deathMatchInfo.redTeam.userInfos.Remove( user );
					return true;
				}
			}
		}
		else
		{
			foreach( DeathMatchInfoNoti.PerUserInfo user in _deathMatchInfo.blueTeam.userInfos )
			{
				if ( user.objectId == objectId )
				{
					_deathMatchInfo.blueTeam.userInfos.Remove( user );
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// While notices remain, drops the oldest every five seconds of frame time since the last add
	/// or drop. Example: three notices with no new ones are all gone after fifteen seconds.
	/// </summary>
	void Update()
	{
		if ( _notices.Count > 0 )
		{
			_elapsedLastNotice += Time.deltaTime;
			
			if ( _elapsedLastNotice >= 5.0f )
			{
				_notices.RemoveAt(0);
				updateUI();
				
				_elapsedLastNotice = 0.0f;
			}
		}
	}
	
	public bool IsGameEnded()
	{
		return _isEnded;
	}
	
	/// <summary>
	/// Judges from the current team points, not from an end notice; equal points give a draw.
	/// </summary>
	public Result GetResult()
	{
		if ( _deathMatchInfo.redTeam.point > _deathMatchInfo.blueTeam.point )
		{
			return _isRedTeam ? Result.e_Win : Result.e_Lose;
		}
		else if( _deathMatchInfo.redTeam.point < _deathMatchInfo.blueTeam.point )
		{
			return _isRedTeam ? Result.e_Lose : Result.e_Win;
		}
		
		return Result.e_Draw;
	}
	
	GameObject _resultDialogPrefab;
	GameObject _resultDialog;
	
	/// <summary>
	/// Loads the prefab once from Resources, instantiates one dialog under the first UI camera 20
	/// units forward, and reuses that dialog afterwards.
	/// </summary>
	public DeathMatchResultMenuController GetResultMenuController()
	{		
		if ( null == _resultDialog )
		{
			if ( null == _resultDialogPrefab )
			{
				_resultDialogPrefab = Resources.Load( "Dialog_DeathMatchResult" ) as GameObject;
			}
			
			_resultDialog = Instantiate( _resultDialogPrefab ) as GameObject;
			
			_resultDialog.transform.parent = UIManager.instance.uiCameras[0].camera.transform;
			_resultDialog.transform.localPosition = Vector3.forward * 20.0f;
			_resultDialog.transform.localRotation = Quaternion.identity;

		}
		
		return _resultDialog.GetComponent<DeathMatchResultMenuController>();
	}
	
	public void ShowResult(bool isShow)
	{
		GetResultMenuController();
		_resultDialog.SetActiveRecursively( isShow );
	}
}
