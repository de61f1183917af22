/*
 * Holds the state of one boss raid session in a singleton that persists across scene loads. The
 * state is the server info answer passed to Init, plus a table of player records keyed by object
 * id. End sends the end notification down one of two paths. On timeout it shows a red title
 * message and returns to the main menu two seconds later. Otherwise it credits the local player's
 * rewards, waits until no mobs remain and opens the result dialog. Pause and resurrect share one
 * common menu dialog, created lazily and kept in a static field; other screens read channel info
 * and records from here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using obritia.Game;
using PridaRix;

public class BossRaidContext : MonoBehaviour 
{	
	/// <summary>
	/// Null until Init and again after Clear; IsInited and GetBossRaidChannelInfo treat null as no
	/// session.
	/// </summary>
	BossRaidInfoAns _ans;
	Dictionary<uint, BossRaidRecord> _records = new Dictionary<uint, BossRaidRecord>();

	/// <summary>
	/// Static, so each prefab is loaded from Resources once and reused by later dialogs and later
	/// instances.
	/// </summary>
	static GameObject _bossRaidResultDialogPrefab = null;
	static GameObject _commonDialogPrefab = null;

	/// <summary>
	/// Unity's overloaded null check reports a destroyed dialog as null, so the next ShowPause or
	/// ShowResurrect instantiates a fresh one.
	/// </summary>
	static GameObject _commonDialogObj = null;

	static BossRaidContext _instance = null;
	/// <summary>
	/// Looks for an existing component in the scene first. Only if none exists does it build a new
	/// GameObject and add the component; the second search then returns that new component.
	/// </summary>
	public static BossRaidContext Instance 
	{
		get 
		{
			if( _instance == null ) 
			{
				_instance = FindObjectOfType(typeof(BossRaidContext)) as BossRaidContext;
				
				// still null, create new
				if( _instance == null ) 
				{
					GameObject obj = new GameObject();
					obj.AddComponent("BossRaidContext");
					obj.name = "BossRaidContext";
					_instance = FindObjectOfType(typeof(BossRaidContext)) as BossRaidContext;
				}
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// Claims the singleton slot and keeps the object alive across scene loads, so the info and
	/// records survive until Clear is called.
	/// </summary>
	void Awake()
	{
		_instance = this;
		DontDestroyOnLoad( gameObject );
		DontDestroyOnLoad( this );
	}
	
	void Start() {}

	void OnDestroy() {}

	public void Init(BossRaidInfoAns ans)
	{
		_ans = ans;
	}

	public bool IsInited()
	{
		if(_ans == null)
		{
			return false;
		}

		return true;
	}

	public void Clear()
	{
		_ans = null;
		_records.Clear();
	}

	public BossRaidInfoAns GetBossRaidInfo()
	{
		return _ans;
	}

	/// <summary>
	/// Linear search for the first channel whose stageIndex equals the argument. Returns null when
	/// not initialized or when nothing matches; the ranking board passes its rank table number
	/// here.
	/// </summary>
	public BossRaidInfoAns.ChannelItem GetBossRaidChannelInfo(uint stageIndex)
	{
		if(_ans == null)
		{
			return null;
		}

		foreach(BossRaidInfoAns.ChannelItem ch in _ans.channels)
		{
			if(ch.stageIndex == stageIndex)
			{
				return ch;
			}
		}

		return null;
	}

	/// <summary>
	/// Inserts a new record or replaces the one already stored under the same objectId, so
	/// duplicates never throw.
	/// </summary>
	public void AddPlayerRecord(BossRaidRecord rec)
	{
		if(_records.ContainsKey(rec.objectId) == false)
		{
			_records.Add(rec.objectId, rec);
		}
		else
		{
			_records[rec.objectId] = rec;
		}
	}

	public void RemovePlayerRecord(uint objectId)
	{
		_records.Remove(objectId);
	}

	/// <summary>
	/// Unknown ids are ignored. A known id has its stored record changed in place rather than
	/// replaced.
	/// </summary>
	public void SetPoint(uint objectId, uint point)
	{
		if(_records.ContainsKey(objectId))
		{
			_records[objectId].point = point;
		}
	}
	
	public void End(BossRaidEndNoti noti)
	{
		// The timeout flag decides the path; a timed-out raid skips rewards and the result dialog
		// entirely.
		if(noti.timeout)
		{
			StartCoroutine("Process_BossRaidTimeout");
		}
		else
		{
			StartCoroutine("Process_ShowBossRaidResult", noti);
		}
	}

	IEnumerator Process_BossRaidTimeout()
	{
		TorchTitleMessage.Instance.Queue(TorchStringTable.Instance.GetString("timeout", true),
			                         TorchTitleMessage.BackColor.e_Red);

		yield return new WaitForSeconds(2.0f);

		MenuManager.BackToMainMenu("bossraid");
	}
	
	IEnumerator Process_ShowBossRaidResult(BossRaidEndNoti noti)
	{
		// 보상 지급
		foreach(BossRaidEndNoti.RewardInfo reward in noti.rewards)
		{
			// Only the entry matching the local PC is applied, and the loop breaks after it. Other
			// players' entries are skipped, and pcTrans is used only for the local player.
			Transform pcTrans = ObjectManager.Instance.FindObject(reward.objectId);

			// local player case
			if(reward.objectId == ObjectManager.Instance.GetLocalPCObjectId())
			{
				TorchPCLocalController localPc = pcTrans.GetComponent<TorchPCLocalController>();
				ZensaDexData.BP += reward.bp;
				localPc.UpdateExp((int) reward.xp);
				ZensaDexData.Gold += reward.gold;

				if(null != GoldGemBPController.Instance)
				{
					GoldGemBPController.Instance.UpdateUI();
				}
				
				// Flush runs after BP, XP and gold have all changed, so all three are saved
				// together.
				ZensaDexData.Flush();
				if(ZensaDexData.IsAccountBased())
				{
					AutoSaveManager.Instance.Show(true);
				}

				break;
			}
		}
		
		// wait for mob die
		while(ObjectManager.Instance.GetMobCount() > 0 )
		{
			// Yields one frame at a time until the mob count reaches zero, with no time limit. The
			// result dialog never opens while any mob remains.
			yield return null;
		}
		
		if(null == _bossRaidResultDialogPrefab)
		{
			_bossRaidResultDialogPrefab = Resources.Load( "Dialog_BossRaidResult" ) as GameObject;
		}
		
		GameObject dialogObj = Instantiate( _bossRaidResultDialogPrefab ) as GameObject;
		// Parented to the first UI camera and placed 2 units in front of it; the common menu sits
		// at 20 units.
		dialogObj.transform.parent = UIManager.instance.uiCameras[0].camera.transform;
		dialogObj.transform.localPosition = Vector3.forward * 2.0f;
		dialogObj.transform.localRotation = Quaternion.identity;
		
		UIRootController.ShowLikeModal( dialogObj.transform, true );
		
		BossRaidResultMenuController dialog = dialogObj.GetComponent<BossRaidResultMenuController>();
		dialog.Show(noti);
	}

	#region Quick Menu
	public void ShowPause(bool isShow)
	{
		if(null == _commonDialogObj)
		{
			if(null == _commonDialogPrefab)
			{
				_commonDialogPrefab = Resources.Load("Dialog_BossRaidCommonMenu") as GameObject;
			}
			
			_commonDialogObj = Instantiate(_commonDialogPrefab) as GameObject;
			_commonDialogObj.transform.parent = UIManager.instance.uiCameras[0].camera.transform;
			_commonDialogObj.transform.localPosition = Vector3.forward * 20.0f;
			_commonDialogObj.transform.localRotation = Quaternion.identity;
		}
		
		BossRaidCommonMenuController commonMenu = _commonDialogObj.GetComponent<BossRaidCommonMenuController>();
		commonMenu.ShowPauseMenu(isShow);
	}
	
	/// <summary>
	/// Returns the internal dictionary itself, so callers see live changes and can alter the
	/// session's records.
	/// </summary>
	public Dictionary<uint, BossRaidRecord> GetPlayerRecords()
	{
		return _records;
	}
	#endregion

	#region Resurrect
	public void ShowResurrect()
	{
		if(null == _commonDialogObj)
		{
			if(null == _commonDialogPrefab)
			{
				_commonDialogPrefab = Resources.Load("Dialog_BossRaidCommonMenu") as GameObject;
			}
			
			_commonDialogObj = Instantiate(_commonDialogPrefab) as GameObject;
			_commonDialogObj.transform.parent = UIManager.instance.uiCameras[0].camera.transform;
			_commonDialogObj.transform.localPosition = Vector3.forward * 20.0f;
			_commonDialogObj.transform.localRotation = Quaternion.identity;
		}
		
		BossRaidCommonMenuController commonMenu = _commonDialogObj.GetComponent<BossRaidCommonMenuController>();
		commonMenu.ShowResurrectMenu();
	}
	
	public void ShowResurrectFail()
	{
		ModalDialogController fail = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform, 2.0f);
		fail._btnBackground.Text = TorchStringTable.Instance.GetString("notice", true);
		fail._textMessage.Text = TorchStringTable.Instance.GetString("request_failed", true);
		fail._btnOK.Text = TorchStringTable.Instance.GetString("ok", true);
		fail._flag = ModalDialogController.MB_OK;
		// The OK callback reopens the resurrect menu, so a failed request sends the player back to
		// try again.
		fail._callbackOK = ReShowResurrect;
		fail.Show(true);
	}
	
	void ReShowResurrect(ModalDialogController dialog)
	{
		ShowResurrect();
	}
	#endregion

}
