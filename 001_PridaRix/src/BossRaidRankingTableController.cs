/*
 * Shows a paged boss raid ranking board with five rows per page. It also shows the player's own
 * score and rank, the difficulty and suggested level range, and the rewards for each rank bracket.
 * Show clears the page cache and requests page 1 from the server. OnRankRangeAns handles both
 * server answers and cached pages: it caches each answer by page number, fills the header and the
 * rows, and hides the spinner. Next page either requests an uncached page or replays the cache,
 * while previous page only replays the cache. An answer that carries a pending reward spawns the
 * ranking reward dialog once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using obritia.Game;

public class BossRaidRankingTableController : MonoBehaviour
{
	public SpriteText _raidDifficulty;
	public SpriteText _raidSuggestLevelRange;

	public SpriteText _raidMyScoreTitle;
	public SpriteText _raidMyScore;
	public SpriteText _raidMyRankTitle;
	public SpriteText _raidMyRank;
	
	public SpriteText _textRankTitle;
	public SpriteText _textNameTitle;
	public SpriteText _textScoreTitle;

	public SpriteText _rankPageInfo;
	public SpriteText _prevRankPageBtn;
	public SpriteText _nextRankPageBtn;
	
	public SpriteText[] _rankingRank;
	public SpriteText[] _rankingName;
	public SpriteText[] _rankingScore;
	public UIButton[] _rankingClass;
	
	public SpriteText _rewardTitle;
	public SpriteText[] _rankingRewards;

	public GameObject _rankingTableSpinner;

	/// <summary>
	/// Zero means no table has been shown yet; OnEnable only re-requests when this is above zero.
	/// </summary>
	uint _rankTableNo;

	int _currRankPage = 1;
	/// <summary>
	/// Rows per page. The row widget arrays must hold at least this many entries, because every
	/// loop here indexes them up to this count.
	/// </summary>
	int _rankPerPage = 5;
	int _curTotalRank = 0;
	/// <summary>
	/// Caps the total shown, so paging stops at 20 pages however many entries the server reports.
	/// </summary>
	int _maxDisplayRank = 100;

	List<RankInfo> _infos = new List<RankInfo>();
	/// <summary>
	/// Maps page number to that page's answer; Show clears it whenever a table is opened.
	/// </summary>
	Dictionary<int, RankRangeAns> _rankRangeCache = new Dictionary<int, RankRangeAns>();

	static GameObject _rewardPrefab = null;

	void Awake()
	{
		showSpinner(false);
	}
	
	void OnEnable()
	{
		// DontRequireReceiver lets children without a PositionOnScreen method ignore the
		// broadcast.
		transform.BroadcastMessage("PositionOnScreen", SendMessageOptions.DontRequireReceiver);
		
		_textRankTitle.Text = TorchStringTable.Instance.GetString("ranking", true);
		_textNameTitle.Text = TorchStringTable.Instance.GetString("name", true);
		_textScoreTitle.Text = TorchStringTable.Instance.GetString("score", true);
		_prevRankPageBtn.Text = TorchStringTable.Instance.GetString("prev", true);
		_nextRankPageBtn.Text = TorchStringTable.Instance.GetString("next", true);

		_infos.Clear();

		_currRankPage = 1;
		_rankPageInfo.Text = string.Empty;

		for(int i = 0; i < _rankPerPage; i++)
		{
			_rankingRank[i].Text = string.Empty;
			_rankingName[i].Text = string.Empty;
			_rankingScore[i].Text = string.Empty;

			_rankingClass[i].gameObject.SetActiveRecursively(false);
		}

		_rewardTitle.Text = TorchStringTable.Instance.GetString("rank_reward", true);

		// Re-enabling the board reloads the last table from page 1, because Show resets the page
		// and the cache.
		if(_rankTableNo > 0)
		{
			Show(_rankTableNo);
		}
	}

	public void Show(uint rankTableNo)
	{
		_rankTableNo = rankTableNo;
		_currRankPage = 1;
        _rankRangeCache.Clear();
  
        // The page covers ranks (page-1)*5+1 through page*5; page 1 asks for ranks 1 to 5, and
        // page 3 for 11 to 15. The true flag is passed only here, while next-page requests pass
        // false.
        Network.Instance.SendRankRangeReq(rankTableNo, (_currRankPage - 1) * _rankPerPage + 1, 
                          _currRankPage * _rankPerPage, true, OnRankRangeAns);
  
        // The reward brackets come from the context's stored info, not from the rank answer, so
        // they are filled before any answer arrives.
        showRankingRewards();

		showSpinner(true);
	}

	void showSpinner(bool isShow)
	{
		_rankingTableSpinner.gameObject.SetActiveRecursively(isShow);
	}

	void OnRankRangeAns(RankRangeAns ans)
	{
		// This runs before the active check, so the reward dialog appears even when the board is
		// hidden. Clearing rewardExist on the answer object stops a cached copy from spawning the
		// dialog again when its page is replayed.
		if(ans.rewardExist)
		{
			showRankingRewardDialog(ans.reward.lastRank, 
									ans.reward.itemType, 
									ans.reward.stackCount);

			ans.rewardExist = false;
		}

		// A hidden board neither caches the answer nor updates any widget.
		if(gameObject.active == false)
		{
			return;
		}

		// Stored under the current page. OnClickNextPage increments the page before sending, so a
		// server answer lands under the page it was requested for, and the first answer for a page
		// is kept.
		if(_rankRangeCache.ContainsKey(_currRankPage) == false)
		{
			_rankRangeCache.Add(_currRankPage, ans);
		}
		
		_raidDifficulty.Text = TorchStringTable.Instance.GetString("difficulty", true) + ": ";
		// Rank table numbers 902 to 905 add the easy, medium, hard or very hard label; any other
		// number leaves only the prefix.
		if(_rankTableNo == 902u)
		{
			_raidDifficulty.Text += TorchStringTable.Instance.GetString("difficulty_easy", true);
		}
		else if(_rankTableNo == 903u)
		{
			_raidDifficulty.Text += TorchStringTable.Instance.GetString("difficulty_medium", true);
		}
		else if(_rankTableNo == 904u)
		{
			_raidDifficulty.Text += TorchStringTable.Instance.GetString("difficulty_hard", true);
		}
		else if(_rankTableNo == 905u)
		{
			_raidDifficulty.Text += TorchStringTable.Instance.GetString("difficulty_veryhard", true);
		}

		// The rank table number is used as the stage index to find the channel's suggested level
		// range.
		BossRaidInfoAns.ChannelItem info = BossRaidContext.Instance.GetBossRaidChannelInfo(_rankTableNo);
		if(info != null)
		{
			_raidSuggestLevelRange.Text = string.Format("(Lv. {0}-{1})", info.reward.startLevel, info.reward.endLevel);
		}
		else
		{
			_raidSuggestLevelRange.Text = string.Empty;
		}

		_raidMyScoreTitle.Text = TorchStringTable.Instance.GetString("score", true);
		_raidMyRankTitle.Text = TorchStringTable.Instance.GetString("rank", true);
		
		// Own score and rank are updated only when the answer has reqMyRank set; otherwise the
		// values already shown stay.
		if(ans.reqMyRank)
		{
			_raidMyScore.Text = ans.myRank.point.ToString();
			
			// Rank 0 shows the no-ranking text, ranks 1 to 10 are shown plainly, and higher ranks
			// get a percentile. For example, rank 40 of a total of 1000 gives 40/1000*100 = 4,
			// shown as "40(4%)".
			if(ans.myRank.rank == 0)
			{
				_raidMyRank.Text = TorchStringTable.Instance.GetString("no_ranking", true);
			}
			else if(ans.myRank.rank > 10)
			{
				float rate = (float)ans.myRank.rank / (float)ans.totalCount * 100.0f;
				rate = Mathf.Max(0.1f, rate);
				
				_raidMyRank.Text = ans.myRank.rank.ToString() + "(" + rate.ToString("0") + "%)";
			}
			else
			{
				_raidMyRank.Text = ans.myRank.rank.ToString();
			}
		}

		_infos.Clear();
        foreach(RankInfo rankInfo in ans.infos)
        {
			_infos.Add(rankInfo);
        }
		
		// Row content comes from the answer's infos, while the page count uses totalCount capped
		// at 100.
		_curTotalRank = Mathf.Min( (int) ans.totalCount, _maxDisplayRank);
		DisplayRankingInfo();

		PridaRix.ZensaDexData.Flush();

		showSpinner(false);
	}

	void showRankingRewardDialog(uint lastRank, uint itemType, uint stackCount)
	{
		if(null == _rewardPrefab) 
		{
			_rewardPrefab = Resources.Load( "Dialog_BossRaidRankingReward" ) as GameObject;
		}
		
		GameObject dialogObj = Instantiate( _rewardPrefab ) as GameObject;
		BossRaidRankingRewardDialog dialog = dialogObj.GetComponent<BossRaidRankingRewardDialog>();
		
		dialog.Show(_rankTableNo, lastRank, (TorchItemDef.ItemType) (int) itemType, stackCount);
	}

	void showMyClassButton(UIButton btn, uint classType)
	{
		btn.gameObject.SetActiveRecursively(true);

		ClassIconSelector ci = btn.GetComponent<ClassIconSelector>();
		if(ci != null)
		{
			ci.Show(classType);
			return;
		}
	}



	void DisplayRankingInfo()
	{
		// Ceiling of total over rows per page, never below 1. A total of 23 gives 4 + 1 = 5 pages,
		// and a total of 0 gives 1.
		int maxPage = (_curTotalRank / _rankPerPage) +  (((_curTotalRank % _rankPerPage) > 0) ? 1 : 0);
		if(maxPage == 0)
		{
			maxPage = 1;
		}
		
		_rankPageInfo.Text = _currRankPage.ToString() + "/" + maxPage.ToString();
		
		for(int i = 0; i < _infos.Count; i++)
		{
			uint classType = 1;
			// A name splits on '+' into at least four parts: index 1 is the display name, 2 a
			// language id and 3 a class type. Fewer parts blank the name and use the default font.
			// A bad language id falls back to the current language. A failed class parse sets
			// classType to 0, because TryParse writes 0 on failure.
			string[] name = _infos[i].name.Split('+');
			if(name.Length < 4)
			{
				_rankingName[i].SetFont(TorchStringTable.Instance.GetDefaultFont(), 
						        TorchStringTable.Instance.GetDefaultFontMaterial());			
				_rankingName[i].Text = string.Empty;
			}
			else
			{
				int langIdInt;
				if(int.TryParse(name[2], out langIdInt) == false)
				{
					langIdInt = (int)TorchStringTable.GetLangId();
				}
				
				TorchStringTable.LangID langId = (TorchStringTable.LangID) langIdInt;
				
				_rankingName[i].SetFont(TorchStringTable.Instance.GetFont(langId), 
						        TorchStringTable.Instance.GetFontMaterial(langId));
				
				_rankingName[i].Text = name[1];
				
				uint.TryParse(name[3], out classType);
			}


			_rankingRank[i].Text = _infos[i].rank.ToString();
			_rankingScore[i].Text = _infos[i].point.ToString();

			showMyClassButton(_rankingClass[i], classType);
		}

		// Blanks the rows after the last entry, so a short final page does not show the previous
		// page's data.
		for(int i = _infos.Count; i < _rankPerPage; i++)
		{
			_rankingRank[i].Text = string.Empty;
			_rankingName[i].Text = string.Empty;
			_rankingScore[i].Text = string.Empty;
			
			_rankingClass[i].gameObject.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Sends no request; it replays the cached answer for the lower page through OnRankRangeAns.
	/// </summary>
	public void OnClickPrevPage()
	{
		if(_currRankPage == 1)
		{
			return;
		}

		_currRankPage--;
        OnRankRangeAns(_rankRangeCache[_currRankPage]);
	}

	/// <summary>
	/// Recomputes the same page count as DisplayRankingInfo, but without the minimum of 1. If the
	/// next page is uncached it is requested with the my-rank flag off and the spinner shown;
	/// otherwise the cached answer is replayed.
	/// </summary>
	public void OnClickNextPage()
	{
		int maxPage = (_curTotalRank / _rankPerPage) +  (((_curTotalRank % _rankPerPage) > 0) ? 1 : 0);
		if(_currRankPage >= maxPage)
		{
			return;
		}

		_currRankPage++;

        if(_rankRangeCache.ContainsKey(_currRankPage) == false)
        {
            Network.Instance.SendRankRangeReq(_rankTableNo, (_currRankPage - 1) * _rankPerPage + 1, 
                              _currRankPage * _rankPerPage, false, OnRankRangeAns);

			showSpinner(true);
        }
        else
        {
            OnRankRangeAns(_rankRangeCache[_currRankPage]);
        }
	}

	/// <summary>
	/// Fills eight bracket rows: ranks 1, 2 and 3, ranks 4 to 10, and the 10%, 30%, 50% and 100%
	/// brackets. Each row's child named UI_Price gets the item type and count from the channel
	/// whose stageIndex equals the rank table number. Without stored raid info every row is blanked
	/// and nothing else runs.
	/// </summary>
	void showRankingRewards()
	{
		BossRaidInfoAns ans = BossRaidContext.Instance.GetBossRaidInfo();
		if(ans == null)
		{
			foreach(SpriteText rewardText in _rankingRewards)
			{
				rewardText.Text = string.Empty;
			}
			
			return;
		}

		BossRaidInfoAns.ChannelItem channel = null;
		foreach(BossRaidInfoAns.ChannelItem ch in ans.channels)
		{
			if(_rankTableNo == ch.stageIndex)
			{
				channel = ch;
				break;
			}
		}

		// Languages other than English append this unit string to the number instead of an English
		// ordinal suffix.
		string rankUnit = TorchStringTable.Instance.GetString("rank_unit", true);
		
		// 1
		SpriteText ranking1 = _rankingRewards[0];
		if(TorchStringTable.GetLangId() == TorchStringTable.LangID.e_English)
		{
			ranking1.Text = "1st";
		}
		else
		{
			ranking1.Text = string.Format ("1{0}", rankUnit);
		}
		
		// Each bracket row must have a child named UI_Price that carries a RewardController.
		Transform reward1 = ranking1.transform.FindChild("UI_Price");
		RewardController rewardCtrl1 = reward1.GetComponent<RewardController>();
		rewardCtrl1.SetReward(channel.reward.itemType1, channel.reward.stackCount1);
		
		// 2
		SpriteText ranking2 = _rankingRewards[1];
		if(TorchStringTable.GetLangId() == TorchStringTable.LangID.e_English)
		{
			ranking2.Text = "2nd";
		}
		else
		{
			ranking2.Text = string.Format ("2{0}", rankUnit);
		}
		
		Transform reward2 = ranking2.transform.FindChild("UI_Price");
		RewardController rewardCtrl2 = reward2.GetComponent<RewardController>();
		rewardCtrl2.SetReward(channel.reward.itemType2, channel.reward.stackCount2);
		
		// 3
		SpriteText ranking3 = _rankingRewards[2];
		if(TorchStringTable.GetLangId() == TorchStringTable.LangID.e_English)
		{
			ranking3.Text = "3rd";
		}
		else
		{
			ranking3.Text = string.Format ("3{0}", rankUnit);
		}
		
		Transform reward3 = ranking3.transform.FindChild("UI_Price");
		RewardController rewardCtrl3 = reward3.GetComponent<RewardController>();
		rewardCtrl3.SetReward(channel.reward.itemType3, channel.reward.stackCount3);
		
		// 4~10등
		SpriteText ranking4_10 = _rankingRewards[3];
		if(TorchStringTable.GetLangId() == TorchStringTable.LangID.e_English)
		{
			ranking4_10.Text = "4-10th";
		}
		else
		{
			ranking4_10.Text = string.Format("4-10{0}", rankUnit);
		}
		
		Transform reward4_10 = ranking4_10.transform.FindChild("UI_Price");
		RewardController rewardCtrl4_10 = reward4_10.GetComponent<RewardController>();
		rewardCtrl4_10.SetReward(channel.reward.itemType4_10, channel.reward.stackCount4_10);
		
		// -10%	
		SpriteText ranking10 = _rankingRewards[4];
		// Percentage brackets are labelled with '-' in English and '~' in other languages.
		if(TorchStringTable.GetLangId() == TorchStringTable.LangID.e_English)
		{
			ranking10.Text = "-10%";
		}
		else
		{
			ranking10.Text = "~10%";
		}
		
		Transform reward10 = ranking10.transform.FindChild("UI_Price");
		RewardController rewardCtrl10 = reward10.GetComponent<RewardController>();
		rewardCtrl10.SetReward(channel.reward.itemType10Per, channel.reward.stackCount10Per);
		
		// -30%
		SpriteText ranking30 = _rankingRewards[5];
		if(TorchStringTable.GetLangId() == TorchStringTable.LangID.e_English)
		{
			ranking30.Text = "-30%";
		}
		else
		{
			ranking30.Text = "~30%";
		}
		
		Transform reward30 = ranking30.transform.FindChild("UI_Price");
		RewardController rewardCtrl30 = reward30.GetComponent<RewardController>();
		rewardCtrl30.SetReward(channel.reward.itemType30Per, channel.reward.stackCount30Per);
		
		// -50%
		SpriteText ranking50 = _rankingRewards[6];
		if(TorchStringTable.GetLangId() == TorchStringTable.LangID.e_English)
		{
			ranking50.Text = "-50%";
		}
		else
		{
			ranking50.Text = "~50%";
		}
		
		Transform reward50 = ranking50.transform.FindChild("UI_Price");
		RewardController rewardCtrl50 = reward50.GetComponent<RewardController>();
		rewardCtrl50.SetReward(channel.reward.itemType50Per, channel.reward.stackCount50Per);
		
		// -100%
		SpriteText ranking100 = _rankingRewards[7];
		// The last bracket uses the 100% reward fields from the channel.
		if(TorchStringTable.GetLangId() == TorchStringTable.LangID.e_English)
		{
			ranking100.Text = "-100%";
		}
		else
		{
			ranking100.Text = "~100%";
		}
		
		Transform reward100 = ranking100.transform.FindChild("UI_Price");
		RewardController rewardCtrl100 = reward100.GetComponent<RewardController>();
		rewardCtrl100.SetReward(channel.reward.itemType100Per, channel.reward.stackCount100Per);
	}
}
