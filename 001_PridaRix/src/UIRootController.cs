/*
 * Drives the in-game overlay UI: floating hit-damage numbers, popups for gained exp, gold and
 * points, mob HP bars, party player names, dropped item names, edge-of-screen arrows for
 * off-screen characters, a queued notice line, a charge gauge over the local player, and static
 * helpers that build modal dialogs. Most popups come from pools of inactive instances parented to
 * this object. A Show method activates a free entry and grows the pool when none is free; a
 * coroutine or LateUpdate later returns the entry by reparenting and deactivating it. LateUpdate
 * runs each frame after Update. It keeps bars and names above their targets, recycles faded damage
 * numbers, refreshes the arrows and advances the notice queue. Initialize must be called once to
 * fill the pools, since Awake only caches localized strings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class UIRootController : MonoBehaviour
{
    /// <summary>
    /// Starting counts used by Initialize. After that, pools grow in fixed steps (6 for most, 3 for
    /// gained popups), not by these values.
    /// </summary>
    private const int DEFAULT_POOL_SIZE         = 6;
    private const int DEFAULT_SMALL_POOL_SIZE   = 3;
    
    /// <summary>
    /// One pooled damage number and the character it is shown on. ShowHitDamage uses victim to
    /// stack numbers on the same target, and LateUpdate clears it when the entry is recycled.
    /// </summary>
    protected class HitDamageInfo
    {
        public Transform damage;
        public Transform victim;
    }

    protected class PartyPCName
    {
    	public Transform partyPC;
    	public Transform partyPCNameSprite;
    }

    /// <summary>
    /// A pooled HP bar and the mob it follows. LateUpdate counts showDuration down and releases the
    /// bar when it reaches about zero.
    /// </summary>
    protected class MobHpInfo
    {
        public Transform mobHp;
        public Transform victimMob;
        public float showDuration;
    }
    
    /// <summary>
    /// A pooled item-name label. item is null while the label is free or fading out, so LateUpdate
    /// stops pinning it above an item.
    /// </summary>
    protected class ItemToName
    {
        public Transform item;
        public Transform itemNameText;
    }
    
    /// <summary>
    /// A pending notice and the seconds it stays on screen once it becomes the current one.
    /// </summary>
    protected class NoticeContext
    {
        public string noticeMsg;
        public float duration;
    }
    
    public Transform _hitDamagePrefab;
    /// <summary>
    /// Alpha at which the hit-damage fade ends. LateUpdate recycles any active damage number whose
    /// alpha is at or below this value.
    /// </summary>
    public float _targetAlpha = 0.1f;
    /// <summary>
    /// Seconds into the hit-damage animation before its alpha starts to fall.
    /// </summary>
    public float _hitDmgFadeOutStartTime = 1.0f;
    public Color _hitDamageColorStart;
    public Color _hitDamageColorEnd;
    public Transform _gainedExpPrefab;
    /// <summary>
    /// Total lifetime of a gained popup after its show delay. The first 20% of this time it holds
    /// still, and for the rest it rises and fades.
    /// </summary>
    public float _gainedExpFadeOutStartTime = 1.4f;
    public float _gainedExpDisapperHeight = 0.5f;
    public float _gainedExpShowDelay = 0.1f;
    public Transform _partyPCNamePrefab;
    public Transform _mobHPPrefab;
    public float _mobHPShowDuration = 5.0f;

    public UIButton _chargeGaugeInfo;
    /// <summary>
    /// Fractions of the bar texture width used as padding on the left and right. Only the part
    /// between them maps to 0–100%: for HP that is 1 − (0.06 + 0.03) = 0.91 of the width.
    /// </summary>
    protected float _mobHPBarMat_LeftOffset = 0.06f;
    protected float _mobHPBarMat_RightOffset = 0.03f;
    protected float _chargeGaugeMat_LeftOffset = 0.112f;
    protected float _chargeGaugeMat_RightOffset = 0.069f;

    protected bool _isShowingChargeGauge = false;
    /// <summary>
    /// Last fraction written by the charge coroutine. ResetChargeGauge does not clear it, so
    /// GetCurrChargeGaugePct keeps returning the last value.
    /// </summary>
    protected float _currChargeGaugePct = 0;
    
    public Transform _itemDisplayNamePrefab;
    
    public Transform _itemPickUpDisplay;
    
    public Transform _enemyIndicatorPrefab;
    /// <summary>
    /// Time of the last friend-arrow color toggle. Toggles are spaced at least 0.5 s apart.
    /// </summary>
    private float _lastColorFlickeredTime  = 0f;
    private float _intervalEnemyIndicator  = 0.3f;

    public Transform _friendIndicatorPrefab;
    public Color _defaultFriendColor;

    public Transform _timeGainedEffectPrefab;

    public Transform _uiFPS;

    public Transform _resurrectMenu;
    public SpriteText _resurrectTime;
    
    public Transform _gameResultMenu;
    
    public UIButton _btnTimer;
    public UIButton _btnPause;
    
    public Transform _uiChatControl;

    public Transform _uiCharBg;
    public Material[] _uiMatPortrait;

    /// <summary>
    /// Damage-number pool. Entries are never removed, only switched on and off.
    /// </summary>
    private List<HitDamageInfo> _hitDamagePool = new List<HitDamageInfo>();
    /// <summary>
    /// Free gained popups. ShowGainedSomething moves a popup to _usingGainedExpPool, and
    /// FadeGainedExpOrPoint moves it back when its animation ends.
    /// </summary>
    private List<Transform> _gainedExpPool = new List<Transform>();
    private List<Transform> _usingGainedExpPool = new List<Transform>();
    /// <summary>
    /// Party names are created per PC and destroyed on hide, not pooled.
    /// </summary>
    private List<PartyPCName> _partyPCNameList = new List<PartyPCName>();
    private List<MobHpInfo> _mobHpPool = new List<MobHpInfo>();
    /// <summary>
    /// Maps a character's object id, boxed as uint, to the index of its bar in _mobHpPool. Keys
    /// must stay uint: a boxed int of the same value would not match in ContainsKey. Values are
    /// read back as int.
    /// </summary>
    private Hashtable _mobTo_HPBarTable = new Hashtable();
    private List<ItemToName> _itemDisplayNamePool = new List<ItemToName>();
    
    /// <summary>
    /// FIFO of pending notices. _currNoticeMsg holds the one on screen and is empty when nothing is
    /// shown; the queue logic tests that emptiness.
    /// </summary>
    private Queue<NoticeContext> _noticeMsgs = new Queue<NoticeContext>();
    private string _currNoticeMsg = string.Empty;
    public float _itemPickUpDisplayDuration = 2f;
    /// <summary>
    /// Seconds left for the current notice. LateUpdate counts it down, and it can stay below zero
    /// once the queue runs out.
    /// </summary>
    private float _remainingDisplayDuration = 2f;
    
    private List<Transform> _enemyIndicators = new List<Transform>();
    private List<Transform> _friendIndicators = new List<Transform>();
    
    public bool _showFPS = true;

    private string _strGold;
    private string _strExp;
    private string _strCrit;
    private string _strDodge;
    private string _strBlock;
    private string _strResist;
    private string _strSec;

    private Color _colorGainedSec = new Color(1.0f, 0.6196f, 0.8901f);
    
    /** load popup select prefab from resource. */
    private static GameObject _popupSelPrefab = null;
    /// <summary>
    /// Loaded from Resources on first use. Because the fields are static, every instance shares
    /// them.
    /// </summary>
    private static GameObject _simpleDialogPrefab = null;
    private static GameObject _largeDialogPrefab = null;
    
    /// <summary>
    /// Static counter shared by all instances. ShowGainedPoint and ShowGainedGold popups use seq %
    /// 3 to pick one of three heights.
    /// </summary>
    static int _tempPointSeq = 0;
    
    /// <summary>
    /// Without a JDConfig instance this returns early and the cached labels stay null; LateUpdate
    /// uses the same guard. Otherwise it turns IME composition on and reads each localized label
    /// once, so popups don't look them up on every hit.
    /// </summary>
    void Awake()
    {
        if( null == JDConfig.Instance )
        {
            return;
        }
        
        Input.imeCompositionMode = IMECompositionMode.On;

        _strGold = TorchStringTable.Instance.GetString( "gold" );
        _strExp = TorchStringTable.Instance.GetString( "exp" );
        _strCrit = TorchStringTable.Instance.GetString( "critical" );
        _strDodge = TorchStringTable.Instance.GetString( "dodged" );
        _strBlock = TorchStringTable.Instance.GetString( "blocked" );
        _strResist = TorchStringTable.Instance.GetString( "resisted" );
        _strSec = TorchStringTable.Instance.GetString( "gained_sec" );
    }
        
    void Start()
    {
    }

    /// <summary>
    /// Fills the hit-damage, mob-HP, indicator and gained-popup pools, then hides the notice line
    /// and chat, resets the charge gauge, sets the portrait and starts the FPS coroutine. The
    /// item-name pool is not filled here, so the first ShowItemName call grows it by 6.
    /// </summary>
    public void Initialize()
    {
        AddHitDamageContext(DEFAULT_POOL_SIZE);
        AddMobHPBar(DEFAULT_POOL_SIZE);
        AddOutOfFrustrumIndicator(DEFAULT_POOL_SIZE, true);
        AddOutOfFrustrumIndicator(DEFAULT_SMALL_POOL_SIZE, false);
        AddGainedExpContext(DEFAULT_SMALL_POOL_SIZE);

        _itemPickUpDisplay.gameObject.SetActiveRecursively( false );
        
        ChatController chatCont = _uiChatControl.GetComponent<ChatController>();
        if( null != chatCont )
        {
        	chatCont._btnRecentChatMessage.gameObject.SetActiveRecursively( false );
        	if( !PridaRix.ZensaDexData.Settings_ShowChat )
        	{
        		chatCont.HideChatIcon();
        	}
        }
        
        _uiChatControl.gameObject.SetActiveRecursively( false );
        
        ResetChargeGauge();

        if( null != _uiCharBg )
        {
            UIButton uiBtn = _uiCharBg.GetComponent<UIButton>();
            if( null != uiBtn )
            {
                // The portrait array is indexed by race id minus one, so ids are expected to start
                // at 1. Id 1 selects element 0; id 0 or an id above the array length throws.
                TorchRaceContext.eRaceID eRaceType 
                    = (TorchRaceContext.eRaceID)((int)PridaRix.ZensaDexData.GetSelCharClassType());
                uiBtn.SetMaterial(_uiMatPortrait[(int)eRaceType - 1]);
            }
        }

        StartCoroutine( ShowFPS() );
    }

    /** C#스크립트 단에서 채팅 on/off 처리. */
    void OnBtnChatting()
    {
    	if( null == _uiChatControl )
    	{
    		return;
    	}

    	// Flips the chat panel between shown and hidden, using the current active flag of its
    	// GameObject.
    	_uiChatControl.gameObject.SetActiveRecursively( !_uiChatControl.gameObject.active );
    }
    
    /// <summary>
    /// About every 0.3 s this shows the rate of one frame, not an average: a 0.0625 s frame shows
    /// "16fps". With _showFPS false the label is hidden and the coroutine ends; with no label it
    /// ends at once.
    /// </summary>
    IEnumerator ShowFPS()
    {
        if( null == _uiFPS )
        {
            yield break;
        }
        
        if( !_showFPS )
        {
            _uiFPS.gameObject.active = false;
            yield break;
        }

        float accumTime = 0;
        float stepTime  = 0.3f;
        while( true )
        {
            yield return null;
                        
            accumTime += Time.deltaTime;
            if( accumTime > stepTime )
            {
                SpriteText fpsText = _uiFPS.GetComponent<SpriteText>();
                if( null != fpsText )
                {
                    fpsText.Text = ((int)(1.0f/Time.deltaTime)).ToString() + "fps";
                }
                
                accumTime = 0f;
            }
        }
    }
        
    /// <summary>
    /// Each popup starts inactive, as a child of this object at its position and rotation, and then
    /// joins the free list.
    /// </summary>
    void AddGainedExpContext(int count)
    {
        for( int i = 0; i < count; ++i )
        {
            Transform obj = Transform.Instantiate(_gainedExpPrefab, Vector3.zero, Quaternion.identity) as Transform;
            obj.parent = transform;
            obj.position = transform.position;
            obj.rotation = transform.rotation;
            obj.gameObject.active = false;
                        
            _gainedExpPool.Add(obj);
        }
    }
    
    /// <summary>
    /// Damage numbers start inactive under this object. Their victim stays null until FadeHitDamage
    /// assigns one.
    /// </summary>
    void AddHitDamageContext(int count)
    {
        for (int i = 0; i < count; ++i )
        {
            HitDamageInfo hitDamageRemainder = new HitDamageInfo();
            Transform dmg = Transform.Instantiate(_hitDamagePrefab, Vector3.zero, Quaternion.identity) as Transform;
            dmg.parent = transform;
            dmg.gameObject.active = false;
            hitDamageRemainder.damage = dmg;
            _hitDamagePool.Add(hitDamageRemainder);
        }
    }
    
    /// <summary>
    /// Bars start hidden and carry the full show duration, which ShowMobHP resets on every use
    /// anyway.
    /// </summary>
    void AddMobHPBar(int count)
    {
        for(int i = 0; i < count; ++i )
        {
            MobHpInfo mobHp = new MobHpInfo();
            Transform obj = Transform.Instantiate(_mobHPPrefab, Vector3.zero, Quaternion.identity) as Transform;
            obj.parent = transform;
            obj.position = transform.position;
            obj.rotation = transform.rotation;
            obj.gameObject.SetActiveRecursively( false );
            mobHp.mobHp = obj;
            mobHp.showDuration = _mobHPShowDuration;

            _mobHpPool.Add(mobHp);
        }
    }
    
    /// <summary>
    /// Name labels start inactive, with no item, until ShowItemName claims them.
    /// </summary>
    void AddItemDisplayNames(int count)
    {
        for( int i = 0; i < count; ++i )
        {
            ItemToName itemName = new ItemToName();
            Transform objHpBar = Transform.Instantiate(_itemDisplayNamePrefab, Vector3.zero, Quaternion.identity) as Transform;
            objHpBar.parent = transform;
            objHpBar.position = transform.position;
            objHpBar.rotation = transform.rotation;
            objHpBar.gameObject.active = false;
            itemName.itemNameText = objHpBar;

            _itemDisplayNamePool.Add(itemName);
        }
        
    }
    
    /// <summary>
    /// Every indicator renders through the first UI camera, so UIManager must exist and the prefab
    /// needs a SimpleSprite. DisplayOutOfFrustrumIndicators later positions indicators in this
    /// object's local space.
    /// </summary>
    void AddOutOfFrustrumIndicator(int count, bool isEnemy)
    {
        for( int i = 0; i < count; ++i )
        {
            Transform indicator = Transform.Instantiate(
                                      isEnemy ? _enemyIndicatorPrefab : _friendIndicatorPrefab, 
                                      Vector3.zero, Quaternion.identity) as Transform;
            indicator.parent = transform;
            indicator.position = transform.position;
            indicator.rotation = transform.rotation;
            indicator.GetComponent<SimpleSprite>().renderCamera = UIManager.instance.uiCameras[0].camera;
            indicator.gameObject.active = false;

            if( isEnemy )
            {
                _enemyIndicators.Add(indicator);
            }
            else
            {
                _friendIndicators.Add(indicator);
            }
        }
    }
    
    /// <summary>
    /// Looks up the bar by the victim's object id and releases it if one is mapped. A transform
    /// without TorchCharacterController uses id 0, which matches only a bar created for another
    /// such transform.
    /// </summary>
    public void HideMobHP(Transform victim)
    {
        uint victimObjectId = 0;
        TorchCharacterController victimCharCont = victim.GetComponent<TorchCharacterController>();
        if( null != victimCharCont )
        {
            victimObjectId = victimCharCont.GetObjectId();
        }
        
        int mobHpPoolIndex = -1;
        if( _mobTo_HPBarTable.ContainsKey( victimObjectId ) )
        {
            mobHpPoolIndex = (int)_mobTo_HPBarTable[ victimObjectId ];
            ReleaseMobHP( mobHpPoolIndex );
        }
    }

    /// <summary>
    /// Stopping and then starting by name keeps a single gauge coroutine running. The string form
    /// of StartCoroutine is needed for StopCoroutine by name to find it.
    /// </summary>
    public void ShowChargeGauge(float maxChargeDuration)
    {
        _isShowingChargeGauge = true;

        if( null != _chargeGaugeInfo )
        {
            _chargeGaugeInfo.gameObject.SetActiveRecursively( true );    
        }

        StopCoroutine( "Process_ShowChargeGauge" );
        StartCoroutine( "Process_ShowChargeGauge", maxChargeDuration );
    }

    public float GetCurrChargeGaugePct()
    {
        return _currChargeGaugePct;
    }
    
    /// <summary>
    /// Requires a local PC with TorchPCLocalController and a collider. Each frame the gauge sits (2
    /// + collider height) units above the PC and is truncated to match the elapsed fraction.
    /// </summary>
    private IEnumerator Process_ShowChargeGauge(float maxChargeDuration)
    {
        float accumTime = 0;
        float range = 1.0f - (_chargeGaugeMat_LeftOffset + _chargeGaugeMat_RightOffset);
        Transform localPC = ObjectManager.Instance.GetLocalPC();
        TorchPCLocalController pcController = localPC.GetComponent<TorchPCLocalController>();
        Vector3 offsetVec = (2.0f + localPC.collider.bounds.size.y) * Vector3.up;
        _currChargeGaugePct = 0f;        
        // Fraction = elapsed / max. With offsets 0.112 and 0.069 the range is 0.819, so at 50% the
        // truncation is 0.819 × 0.5 + 0.112 = 0.5215. The loop ends before the fraction reaches 1.
        // If max ≤ 0 the loop is skipped and the gauge is hidden at once.
        while( accumTime < maxChargeDuration )
        {
            _currChargeGaugePct = Mathf.Min( accumTime / maxChargeDuration, 1f );
            _chargeGaugeInfo.transform.position = localPC.position + offsetVec;
            _chargeGaugeInfo.TruncateRight( range * _currChargeGaugePct + _chargeGaugeMat_LeftOffset );
            pcController.ShowChargeGaugeButton( _currChargeGaugePct );
            yield return null;
            accumTime += Time.deltaTime;       
        }
        
        _isShowingChargeGauge = false;
        _chargeGaugeInfo.gameObject.SetActiveRecursively( false );
    }

    public void ResetChargeGauge()
    {
        _isShowingChargeGauge = false;
        if( null != _chargeGaugeInfo )
        {
            _chargeGaugeInfo.gameObject.SetActiveRecursively( false );
        }
        StopCoroutine( "Process_ShowChargeGauge" );
    }
    
    /// <summary>
    /// Reuses the bar already mapped to the victim's id, or claims the first inactive bar and maps
    /// it. It then resets the countdown, rebinds the victim and redraws the fill. A mapped victim
    /// whose HP is below 0.01 has its bar released instead. Without TorchCharacterController the id
    /// is 0, HP is 0 and max is 1, so the bar is drawn empty.
    /// </summary>
    public void ShowMobHP(Transform victim)
    {
        uint victimObjectId = 0;
        float victimHP = 0;
        float victimMaxHP = 1;
        TorchCharacterController victimCharCont = victim.GetComponent<TorchCharacterController>();
        if( victimCharCont )
        {
            victimObjectId = victimCharCont.GetObjectId();
            victimHP = victimCharCont._currHP;
            victimMaxHP = victimCharCont._MaxHP;
        }
        
        int mobHpPoolIndex = -1;
        if( _mobTo_HPBarTable.ContainsKey( victimObjectId ) )
        {
            mobHpPoolIndex = (int)_mobTo_HPBarTable[ victimObjectId ];
            if( victimHP < 0.01f )
            {
                ReleaseMobHP( mobHpPoolIndex );
                return;
            }
        }
        else
        {
            int i=0;
            for(; i < _mobHpPool.Count; ++i )
            {
                if( !_mobHpPool[i].mobHp.gameObject.active)
                {
                    break;
                }
            }
            
            // When no bar is free, i equals the old count, which after adding 6 is the index of
            // the first new bar.
            if( i == _mobHpPool.Count )
            {
                AddMobHPBar(6);
            }
            
            mobHpPoolIndex = i;
            
            _mobTo_HPBarTable.Add( victimObjectId, i );
        }
        
        _mobHpPool[mobHpPoolIndex].showDuration = _mobHPShowDuration;
        _mobHpPool[mobHpPoolIndex].mobHp.gameObject.SetActiveRecursively( true );
        _mobHpPool[mobHpPoolIndex].victimMob = victim;
        AutoSpriteControlBase renderer = 
            _mobHpPool[mobHpPoolIndex].mobHp.GetComponent<AutoSpriteControlBase>();
        
        if( null != renderer )
        {
            // With the default offsets the range is 0.91, so 30 of 60 HP keeps 0.91 × 0.5 + 0.06 =
            // 0.515 of the texture.
            float range = 1.0f - (_mobHPBarMat_LeftOffset + _mobHPBarMat_RightOffset);
            renderer.TruncateRight( range * victimHP / victimMaxHP + _mobHPBarMat_LeftOffset );
        }
    }
    
    /// <summary>
    /// Counts active numbers on this victim whose alpha is still at least 1 (not yet fading), so
    /// the new number stacks above them, and takes the first inactive entry. If every entry is
    /// active, the pool grows by 6 and i already points at the first new one.
    /// </summary>
    public void ShowHitDamage(Transform victim, int damage, Color hitColor, bool bCritical, bool isHitDefending, bool isResist)
    {
        int damageSeqIndex = 0;
        int i = 0;
        for (; i < _hitDamagePool.Count; ++i )
        {
            if( _hitDamagePool[i].damage.gameObject.active)
            {
                if( _hitDamagePool[i].victim == victim)
                {
                    if(_hitDamagePool[i].damage.renderer.material.color.a >= 1.0f)
                    {
                        damageSeqIndex++;
                    }
                }
            }
            else
            {
                FadeHitDamage(_hitDamagePool[i], victim, damage, hitColor, bCritical, damageSeqIndex, isHitDefending, isResist);
                return;
            }
        }
        
        AddHitDamageContext(6);
        FadeHitDamage(_hitDamagePool[i], victim, damage, hitColor, bCritical, damageSeqIndex, isHitDefending, isResist);
    }
    
    public void ShowGainedExp(Transform victim, int gainedExp)
    {
        ShowGainedSomething( victim, gainedExp, Color.white, _strExp, true );
    }
    
    public void ShowGainedTime(Transform victim, int gainedTime)
    {
    }
    
    public void ShowGainedPoint(Transform victim, int gainedPoint)
    {
        ShowGainedSomething( victim, gainedPoint, Color.green, string.Empty, false );
    }
    
    public void ShowGainedGold(Transform victim, int gainedGold)
    {
        ShowGainedSomething( victim, gainedGold, Color.yellow, _strGold, false );
    }
    
    /// <summary>
    /// Takes the head of the free list, adding 3 popups if the list is empty, marks it as in use
    /// and hands it to the fade coroutine, which returns it. The exp, gold and point wrappers
    /// differ only in color, prefix and isExp.
    /// </summary>
    public void ShowGainedSomething(Transform victim, int point, Color color, string prefix, bool isExp)
    {
        if( _gainedExpPool.Count == 0 )
        {
            AddGainedExpContext(3);
        }
        
        Transform gainedUI = _gainedExpPool[0];
        _gainedExpPool.RemoveAt(0);
        
        _usingGainedExpPool.Add(gainedUI);
        
        StartCoroutine( FadeGainedExpOrPoint(gainedUI, victim, point, color, prefix, isExp));
    }
        
    /// <summary>
    /// Only transforms with TorchPCSimulatedController get a name, and a PC already in the list is
    /// ignored so repeated calls don't stack labels. The sprite is listed before the SpriteText
    /// check, so LateUpdate positions it even when it has no text.
    /// </summary>
    public void ShowPartyPCName(Transform partyPC, TorchStringTable.LangID landID)
   	{
    	TorchPCSimulatedController netPcController = partyPC.GetComponent<TorchPCSimulatedController>();
        if( null == netPcController )
        {
            return;
        }
        
 		for( int i = 0; i<_partyPCNameList.Count; ++i )
 		{
	        if( _partyPCNameList[i].partyPC == partyPC )
	        {
	            return;
	        }
	    }
	    
	    PartyPCName namePC = new PartyPCName();
	    namePC.partyPC = partyPC;
	    namePC.partyPCNameSprite = Transform.Instantiate(_partyPCNamePrefab, Vector3.zero, Quaternion.identity) as Transform;
	    namePC.partyPCNameSprite.parent = transform;
	    namePC.partyPCNameSprite.localPosition = Vector3.zero;
	    namePC.partyPCNameSprite.localRotation = Quaternion.identity;

	    _partyPCNameList.Add( namePC );
	    
	    SpriteText spriteText = namePC.partyPCNameSprite.GetComponent<SpriteText>();
        if( null == spriteText )
        {
        	return;
        }

        // Uses the font and material for the given language so the owner id renders in that
        // script. Other teams get red text and the local team green.
        spriteText.SetFont( TorchStringTable.Instance.GetFont(landID), TorchStringTable.Instance.GetFontMaterial(landID) );

	    if( !netPcController.IsLocalPCTeam() )
	    {
	    	spriteText.Color = Color.red;
	   	}
	   	else
	   	{
	   		spriteText.Color = Color.green;
	   	}
	   	
	   	spriteText.Text = netPcController._OwnerNetId;
	}
	
	/// <summary>
	/// Runs only if the transform has a TorchCharacterController. It destroys the first matching
	/// name sprite and drops it from the list; a PC without a name is ignored. Detaching first
	/// removes the sprite from this object's children at once, while Destroy itself completes later
	/// in the frame.
	/// </summary>
	public void HidePartyPCName(Transform partyPC)
	{
		TorchCharacterController charController = partyPC.GetComponent<TorchCharacterController>();
        if( null == charController )
        {
            return;
        }
		
		for( int i = 0; i<_partyPCNameList.Count; ++i )
		{
			if( _partyPCNameList[i].partyPC == partyPC )
			{
				_partyPCNameList[i].partyPCNameSprite.parent = null;
				GameObject.Destroy(_partyPCNameList[i].partyPCNameSprite.gameObject);
				_partyPCNameList.RemoveAt(i);
				break;
			}
		}
	}

    /// <summary>
    /// True while a notice is on screen, because ShowNoticeMsg and HideNoticeMsg set _currNoticeMsg
    /// to empty when nothing is shown.
    /// </summary>
    public bool IsDisplayingNoticeMsg()
    {
        return _currNoticeMsg != string.Empty;
    }

    public int GetQueuedNoticeMsgCount()
    {
        return _noticeMsgs.Count;
    }

    /// <summary>
    /// Queues a notice and returns the seconds until it finishes: the time left on the current
    /// notice (floored at 0), plus every queued duration, plus its own. Example: 0.5 s left, one
    /// queued 2 s notice, new 1 s notice gives 0.5 + 1 + 2 = 3.5. With checkDuplicated, text equal
    /// to the current or any queued notice returns 0 and is not queued.
    /// </summary>
    public float ShowNotice(string notice, float duration = 1.0f, bool checkDuplicated = false)
    {
        if (checkDuplicated)
        {
            if (_currNoticeMsg == notice)
            {
                return 0.0f;
            }
        }

        float waitTime = _currNoticeMsg.Length > 0 ? Mathf.Max (0.0f, _remainingDisplayDuration) + duration : duration;
        IEnumerator e = _noticeMsgs.GetEnumerator ();
        while (e.MoveNext ())
        {
            NoticeContext context = e.Current as NoticeContext;
            if (checkDuplicated)
            {
                if (context.noticeMsg == notice)
                {
                    return 0.0f;
                }
            }

            waitTime += context.duration;
        }

        NoticeContext noticeMsg = new NoticeContext();
        noticeMsg.noticeMsg = notice;
        noticeMsg.duration = duration;
        _noticeMsgs.Enqueue(noticeMsg);
        
        return waitTime;
    }
    
    /// <summary>
    /// Builds the line from the localized template and a grade-colored item name. There is no
    /// duplicate check, so each pickup gets its own queued line.
    /// </summary>
    public void ShowItemPickUpMsg(TorchItemDef.ItemData itemData)
    {
        string coloredItemName
            = TorchColorTag.ColoredItemName( itemData.grade, itemData.displayName, 1, false );
        
        string msg = string.Format( TorchStringTable.Instance.GetString("pick_up_item_a"), coloredItemName );
        ShowNotice( msg, _itemPickUpDisplayDuration );
    }
    
    /// <summary>
    /// Claims the first inactive label, adding 6 if none is free (the new index equals the old
    /// count), and binds the item so LateUpdate keeps the label 2 units above it. StartCoroutine
    /// runs Process_Show up to its first yield, so the slot is already active when this returns and
    /// the next call picks another.
    /// </summary>
    public void ShowItemName(Transform item, string itemName)
    {
        int poolIdx = 0;
        for( ; poolIdx < _itemDisplayNamePool.Count; ++poolIdx )
        {
            if( !_itemDisplayNamePool[poolIdx].itemNameText.gameObject.active )
            {
                break;
            }
        }
        
        if( poolIdx == _itemDisplayNamePool.Count )
        {
            AddItemDisplayNames(6);
        }
        
        _itemDisplayNamePool[poolIdx].item = item;
        Transform itemNameText = _itemDisplayNamePool[poolIdx].itemNameText;
        StartCoroutine( Process_Show( itemNameText, itemName )  );
    }
    
    /// <summary>
    /// Activates the label, then after 0.03 s restores the color, scale and rotation that
    /// Process_Disappear may have changed on an earlier use, and sets the text.
    /// </summary>
    IEnumerator Process_Show(Transform itemNameText, string itemName)
    {
        itemNameText.gameObject.SetActiveRecursively( true );
        yield return new WaitForSeconds(0.03f);
        itemNameText.renderer.material.color = Color.white;
        itemNameText.localScale = Vector3.one;
        itemNameText.localRotation = Quaternion.identity;
        SpriteText spriteNameText = itemNameText.GetComponent<SpriteText>();
        if( null != spriteNameText )
        {
            spriteNameText.Text = itemName;
        }
    }
    
    IEnumerator FadeGainedExpOrPoint(Transform expUI, Transform victim, int point, Color color, string prefix, bool isExp)
    {
        // A popup without SpriteText goes straight back to the free list, so it never stays in the
        // in-use list.
        SpriteText expUIText = expUI.GetComponent<SpriteText>();
        if( null == expUIText )
        {
            _usingGainedExpPool.Remove(expUI);
            _gainedExpPool.Add(expUI);
            yield break;
        }
        
        expUI.renderer.material.color = color;
        
        // Text is prefix, space, plus sign and number: an empty prefix with 5 gives " +5". The
        // Text setter is skipped when the string is unchanged.
        string newExpText = prefix + " +" + point.ToString();
        if( newExpText != expUIText.Text )
        {
            expUIText.Text = newExpText;
        }
        
        // Exp popups start at the victim's collider height, or at the mob's custom display offset
        // when one is set, scaled by 1.2. The x2 tag is added only while an exp booster is active
        // in single normal or time-attack mode.
        Vector3 offsetPos = victim.collider.bounds.size.y * Vector3.up;
        if( isExp )
        {
            if( BoosterManager.Instance.IsUsingExpBooster() )
            {
                if( JDConfig.Instance.IsSingleNormal()
                    || JDConfig.Instance.IsSingleTimeAttack() )
                {
                    expUIText.Text += " [#FF8600](x2)";
                }
            }
            
            TorchMobAIController aiController = victim.GetComponent<TorchMobAIController>();
            if( null != aiController && aiController._uiDamageDisplayPos != Vector3.zero )
            {
                offsetPos = aiController._uiDamageDisplayPos;
            }
            
            offsetPos *= 1.2f;
        }
        else
        {
            offsetPos *= 1.2f;
            // (seq % 3) × 0.3 + 0.35 cycles through 0.35, 0.65 and 0.95, so consecutive point or
            // gold popups don't overlap.
            offsetPos.y += (_tempPointSeq++ % 3 * 0.3f + 0.35f);
        }
        
        expUI.position = victim.position + offsetPos;
        
        if( _gainedExpShowDelay > 0)
        {
            yield return new WaitForSeconds(_gainedExpShowDelay);
        }
        
        // The popup's color is kept at full alpha, because the coroutine fades it from this value.
        Color orignalColor = expUI.renderer.material.color;
        orignalColor.a = 1.0f;
        expUI.gameObject.active = true;
        expUI.renderer.material.color = orignalColor;
        // Detached so it keeps its world position as this object moves. From here localPosition is
        // a world position.
        expUI.parent = null;
        expUI.rotation = transform.rotation;
        
        // With the default 1.4 s it holds for 0.28 s. Over the remaining 1.12 s alpha goes from 1
        // to 0.3 and the popup rises by _gainedExpDisapperHeight.
        float moveStartTime = 0.2f * _gainedExpFadeOutStartTime;
        yield return new WaitForSeconds(moveStartTime);
        
        float accumTime = 0;
        Vector3 originalLocalPos = expUI.localPosition;
        float remainedTime = _gainedExpFadeOutStartTime - moveStartTime;
        while( accumTime < remainedTime)
        {
            yield return null;
                        
            accumTime += Time.deltaTime;
            orignalColor.a = Mathf.Lerp(1.0f, 0.3f, accumTime / remainedTime );
            expUI.renderer.material.color = orignalColor; 
            expUI.localPosition = originalLocalPos + Mathf.Lerp(0, _gainedExpDisapperHeight, accumTime / remainedTime) * Vector3.up;
        }
        
        // Returned under this object with its pose reset and hidden, then moved from the in-use
        // list to the free list for ShowGainedSomething.
        expUI.parent = transform;
        expUI.localPosition = Vector3.zero;
        expUI.localRotation = Quaternion.identity;
        expUI.gameObject.active = false;
        
        _usingGainedExpPool.Remove(expUI);
        _gainedExpPool.Add(expUI);
        
        yield break;
    }
    
    /// <summary>
    /// Clears the item first so LateUpdate stops pinning the label over the picked-up item. Over
    /// 0.3 s the label fades to 0.3 alpha, moves toward the owner's position plus half its collider
    /// height (recomputed each frame, so it follows the owner) and shrinks to 0.4 scale. It is then
    /// hidden, which frees the slot.
    /// </summary>
    IEnumerator Process_Disappear(int idx, Transform itemOwner)
    {
        _itemDisplayNamePool[idx].item = null;
        float fadeOutTime = 0.3f;
        Transform itemName = _itemDisplayNamePool[idx].itemNameText;
        float accumTime = 0f;
        Vector3 originalPos = itemName.position;
        Color orignalColor = itemName.renderer.material.color;
        Vector3 oneVec = Vector3.one;
        while( accumTime < fadeOutTime )
        {
            yield return null;
                        
            accumTime += Time.deltaTime;
            float ratio = accumTime / fadeOutTime;
            orignalColor.a = Mathf.Lerp(1.0f, 0.3f, ratio);
            itemName.renderer.material.color = orignalColor; 
            itemName.position = Vector3.Lerp( originalPos, itemOwner.transform.position + itemOwner.collider.bounds.extents.y * Vector3.up, ratio);
            itemName.localScale = Vector3.Lerp( oneVec, 0.4f * oneVec, ratio );
        }
        
        itemName.gameObject.SetActiveRecursively( false );
    }
    
    /// <summary>
    /// Animates only the first label bound to this item; if none is bound, nothing happens.
    /// </summary>
    public void DisappearItemName(Transform item, Transform itemOwner)
    {
        for( int i=0; i<_itemDisplayNamePool.Count; ++i )
        {
            if( _itemDisplayNamePool[i].item == item )
            {
                StartCoroutine( Process_Disappear(i, itemOwner) );  
                break;
            }
        }
    }
        
    /// <summary>
    /// Damage 0 on a character shows a label in a fixed color that replaces hitColor. Resist shows
    /// the resisted text; otherwise a PC that isn't blocking shows dodged, and a blocking PC or
    /// non-PC shows blocked. Other cases show the number, prefixed with the critical label when
    /// bCritical is set.
    /// </summary>
    private void FadeHitDamage(HitDamageInfo dmgInfo, Transform victim, int damage, Color hitColor, bool bCritical, int damageSeqIndex, bool IsBlocking, bool isResist)
    {
        dmgInfo.victim = victim;
        
        Transform hitDamage = dmgInfo.damage;
        hitDamage.rotation = transform.rotation;
        
        SpriteText text = hitDamage.GetComponent<SpriteText>();
        
        if( null == text )
        {
            return;
        }
        
        TorchCharacterController char_cont = victim.GetComponent<TorchCharacterController>();
        if( null != char_cont && damage == 0 )
        {
            hitColor.r = 134f/255f;
            hitColor.g = 128/255f;
            hitColor.b = 255/255f;
            
            if( isResist )
            {
            	text.Text = _strResist;
            }
            else
            {
	            text.Text = char_cont._isPC && !IsBlocking ? _strDodge : _strBlock;
	        }
        }
        else
        {
            text.Text = bCritical ? _strCrit + " " + damage.ToString() : damage.ToString();
        }
        
        // Placed 1 unit above the collider height, or at a mob's custom offset when set, then
        // raised 0.5 per stacked number. The third number on one victim (index 2) sits 1.0 higher.
        Vector3 offsetPos = (victim.collider.bounds.size.y + 1.0f) * Vector3.up;
        TorchMobAIController aiController = victim.GetComponent<TorchMobAIController>();
        if( null != aiController && aiController._uiDamageDisplayPos != Vector3.zero )
        {
            offsetPos = aiController._uiDamageDisplayPos;
        }
        
        hitDamage.position = victim.position + offsetPos + damageSeqIndex * 0.5f * Vector3.up;
        hitDamage.renderer.material.color = hitColor;
        
        FadeOutDamage(hitDamage, bCritical);
    }
    
    /// <summary>
    /// Ignores indices outside the pool. It hides the bar, drops its victim and removes the id
    /// entry that points at this index. The loop stops right after Remove, so the Hashtable
    /// enumerator is not advanced after the table changes.
    /// </summary>
    private void ReleaseMobHP(int poolIndex)
    {
        if( poolIndex < 0 || poolIndex >= _mobHpPool.Count )
        {
            return;
        }
        
        _mobHpPool[poolIndex].victimMob = null;
        _mobHpPool[poolIndex].mobHp.gameObject.SetActiveRecursively( false );
        
        IDictionaryEnumerator e = _mobTo_HPBarTable.GetEnumerator();
        while( e.MoveNext() )
        {
            DictionaryEntry entry = (DictionaryEntry)e.Current;
            if( (int)entry.Value == poolIndex )
            {
                _mobTo_HPBarTable.Remove( entry.Key );
                break;
            }
        }
    }
    
    /// <summary>
    /// Does nothing until JDConfig exists. Otherwise it recycles damage numbers, moves and expires
    /// HP bars, keeps item names and party names above their targets, refreshes indicators and
    /// steps the notice queue.
    /// </summary>
    void LateUpdate()
    {
        if( null == JDConfig.Instance )
        {
            return;
        }
        
        // Process_FadeOutDamage sets alpha to 0 at the end, so every finished number meets this
        // test while _targetAlpha is 0 or more. Recycling puts it back under this object,
        // inactive, with no victim.
        for( int i = 0; i < _hitDamagePool.Count; ++i )
        {
            if(_hitDamagePool[i].damage.gameObject.active &&
                _hitDamagePool[i].damage.renderer.material.color.a <= _targetAlpha)
            {
                _hitDamagePool[i].damage.parent = transform;
                _hitDamagePool[i].damage.gameObject.active = false;
                _hitDamagePool[i].victim = null;
            }
        }

        for( int i=0; i<_mobHpPool.Count; ++i )
        {
            if( _mobHpPool[i].mobHp.gameObject.active )
            {
                // A bar counts down while its victim is set and stays 1.25 × collider height above
                // it. At about zero seconds, or once the victim is cleared, it is released, which
                // frees both the slot and the id mapping.
                if( _mobHpPool[i].showDuration > 0.01f && null != _mobHpPool[i].victimMob )
                {
                    _mobHpPool[i].showDuration -= Time.deltaTime;
                    _mobHpPool[i].mobHp.position = _mobHpPool[i].victimMob.position + 1.25f * _mobHpPool[i].victimMob.collider.bounds.size.y * Vector3.up;
                }
                else
                {
                    ReleaseMobHP( i );
                }
            }
        }
        
        for( int i = 0; i<_itemDisplayNamePool.Count; ++i )
        {
            Transform itemName = _itemDisplayNamePool[i].itemNameText;
            if( itemName.gameObject.active && null != _itemDisplayNamePool[i].item )
            {
                itemName.position = _itemDisplayNamePool[i].item.position + 2.0f * Vector3.up;
            }
        }
        
        // Each party PC needs a collider. Its name stays 1.5 × collider height above it.
        for( int i=0; i<_partyPCNameList.Count; ++i )
        {
	        _partyPCNameList[i].partyPCNameSprite.position 
	        	= _partyPCNameList[i].partyPC.position + 1.5f * _partyPCNameList[i].partyPC.collider.bounds.size.y * Vector3.up;
        }
        
        // Shows enemy arrows for mobs outside PVP and friend arrows for teammates in PVP; never
        // both in one frame.
        DisplayOutOfFrustrumIndicators(!JDConfig.Instance.IsPVP());
        
        // The notice queue pauses during the menu phase. A shown notice counts down and is
        // replaced or hidden at 0 or below. With nothing shown, ShowNoticeMsg runs each frame and
        // picks up anything newly queued.
        if( !JDConfig.Instance._menuPhase )
        {
        	if (_currNoticeMsg.Length > 0)
        	{
        	    _remainingDisplayDuration -= Time.deltaTime;    	        
        	    if (_remainingDisplayDuration <= 0f)
        	    {
        	        ShowNoticeMsg();
        	    }
        	}
        	else
        	{
                ShowNoticeMsg();
            }
        }
    }
    
    /// <summary>
    /// Hides every indicator in the chosen list, then assigns them in order to qualifying
    /// off-screen targets. In enemy mode these are mobs that aren't spawning; in friend mode,
    /// members of the local PC's team. Targets marked dead-reserved are skipped. When targets
    /// outnumber indicators, the list grows by 6.
    /// </summary>
    private void DisplayOutOfFrustrumIndicators(bool isEnemy)
    {
        Transform localPC = ObjectManager.Instance.GetLocalPC();
        if( null == localPC )
        {
            return;
        }
        
        TorchCharacterController.TeamID localTeamID = localPC.GetComponent<TorchPCLocalController>().GetTeamID();
        
        int idx = 0;
        Vector3 viewPos = Vector3.zero;
        
        bool flickeringColor = false;
        if( Time.time - _lastColorFlickeredTime > 0.5f )
        {
            _lastColorFlickeredTime = Time.time;
            flickeringColor = true;
        }
        
        List<Transform> indicators = isEnemy ? _enemyIndicators : _friendIndicators;
        if( indicators.Count == 0 )
        {
            return;
        }

        for( int i=0; i<indicators.Count; ++i )
        {
            indicators[i].gameObject.active = false;
        }
        
        foreach( DictionaryEntry info in ObjectManager.Instance.GetObjectTable())
        {
            Transform target = info.Value as Transform;
            if( null == target )
            {
                continue;
            }
            
            TorchCharacterController targetController = target.GetComponent<TorchCharacterController>();
            if( null == targetController || targetController.IsDeadReserved() )
            {
                continue;
            }
            
            if( isEnemy )
            {
                if( targetController.GetTeamID() != TorchCharacterController.TeamID.e_Mob )
                {
                    continue;
                }
                
                if( target.GetComponent<TorchMobAIController>().aiState == TorchMobAIController.AIState.Spawning )
                {
                    continue;
                }
            }
            else
            {
                if( targetController.GetTeamID() != localTeamID )
                {
                    continue;
                }
            }

            // A target strictly inside 0–1 on both viewport axes is on screen and gets no arrow.
            // For targets behind the camera (z < 0), x and y are negated before the edge is
            // chosen.
            viewPos = Camera.mainCamera.WorldToViewportPoint(target.position);
            if(viewPos.x > 0 && viewPos.x < 1 && viewPos.y > 0 && viewPos.y < 1)
            {
                continue;
            }
            
            if(viewPos.z < 0)
            {
                viewPos.x = -viewPos.x;
                viewPos.y = -viewPos.y;
            }
            
            if( idx == indicators.Count )
            {
                AddOutOfFrustrumIndicator(6, isEnemy);
            }
            
            SimpleSprite simpleSprite = indicators[idx].GetComponent<SimpleSprite>();
            // Arrow rotation: right edge −90°, left edge 90°, otherwise −180° for below and 0° for
            // above. A target past a corner uses the left/right rule.
            float targetAngle = 0;
            if( viewPos.x > 1.0f )
            {
                targetAngle = -90;
            }
            else if( viewPos.x < 0 )
            {
                targetAngle = 90;
            }
            else
            {
                targetAngle = viewPos.y < 0 ? -180 : 0;
            }
            
            // Clamps to 0–1, centers and scales to pixels, then keeps the sprite on screen.
            // Example: width 800, sprite 40, so halfWidth is 380; x 1.3 becomes 1, then 0.5, then
            // 400, then 380.
            viewPos.x =  Mathf.Min(1.0f, Mathf.Max( 0f, viewPos.x));
            viewPos.x -= 0.5f;
            viewPos.x *= Screen.width;
            float halfWidth = 0.5f * (Screen.width - simpleSprite.width);
            viewPos.x = Mathf.Min(halfWidth, Mathf.Max(-halfWidth, viewPos.x));
            
            viewPos.y = Mathf.Min(1.0f, Mathf.Max( 0f, viewPos.y));
            viewPos.y -= 0.5f;
            viewPos.y *= Screen.height;
            float halfHeight =  0.5f * (Screen.height - simpleSprite.height);
            viewPos.y = Mathf.Min(halfHeight, Mathf.Max(-halfHeight, viewPos.y));
            
            // Each successive indicator sits 0.5 further in z (2, 2.5, 3, …), so overlapping
            // arrows have distinct depths.
            viewPos.z = 2.0f + 0.5f * idx;
            
            indicators[idx].gameObject.active = true;
            indicators[idx].localPosition = viewPos;
            indicators[idx].localRotation = Quaternion.Euler(0, 0, targetAngle);

            // For a friend in hit state the arrow toggles between the default color and red, at
            // most every 0.5 s. Otherwise it is set back to the default color.
            if( !isEnemy )
            {
            	if( targetController.IsHitState() )
            	{
            		if( flickeringColor )
            		{
						simpleSprite.Color = simpleSprite.Color == _defaultFriendColor ? Color.red : _defaultFriendColor;
            		}
            	}
            	else
            	{
            		if( simpleSprite.Color != _defaultFriendColor )
            		{
            			simpleSprite.Color = _defaultFriendColor;
            		}
            	}
	        }
            
	        ++idx;
        }
    }
    
    /// <summary>
    /// Moves the next queued notice onto the display line and starts its countdown. With an empty
    /// queue it hides the line and clears the current message.
    /// </summary>
    private void ShowNoticeMsg()
    {
        if (_noticeMsgs.Count > 0)
        {
            NoticeContext context = _noticeMsgs.Dequeue ();
            _currNoticeMsg = context.noticeMsg;
            _remainingDisplayDuration = context.duration;
        
            _itemPickUpDisplay.gameObject.SetActiveRecursively (true);
            SpriteText spriteText = _itemPickUpDisplay.GetComponent<SpriteText> ();
            if (null != spriteText)
            {
                spriteText.Text = _currNoticeMsg;
            }
        }
        else
        {
            _itemPickUpDisplay.gameObject.SetActiveRecursively (false);
            _currNoticeMsg = string.Empty;
        }
    }
    
    /// <summary>
    /// Drops queued and current notices at once. The remaining time is left as it was, but
    /// ShowNotice ignores it because the current message is empty.
    /// </summary>
    public void HideNoticeMsg()
    {
        _noticeMsgs.Clear();
        _itemPickUpDisplay.gameObject.SetActiveRecursively( false );
        _currNoticeMsg = string.Empty;
        
    }
    
    /// <summary>
    /// Activates the number and detaches it from this object so its animation moves it in world
    /// space, then starts the fade.
    /// </summary>
    private void FadeOutDamage(Transform hitDamage, bool bCritical)
    {
        hitDamage.gameObject.active = true;
        hitDamage.parent = null;
        hitDamage.rotation = transform.rotation;
        StartCoroutine(Process_FadeOutDamage(hitDamage, bCritical));
    }
    
    /// <summary>
    /// Plays only the first animation state. Criticals run at 0.65 speed, so a 1.3 s clip lasts 2
    /// s. Without an Animation child it logs a warning and ends.
    /// </summary>
    private IEnumerator Process_FadeOutDamage(Transform hitDamage, bool bCritical)
    {
        Animation hitDamageAnim = hitDamage.GetComponentInChildren<Animation>();
        if( null == hitDamageAnim )
        {
            DebugConsole.LogWarning("you should attach hitdamage anim");
            yield break;
        }
        
        float animDuration = 0;
        float animSpeed = bCritical ? 0.65f : 1f;
        foreach( AnimationState anim in hitDamageAnim )
        {
            anim.speed = animSpeed;
            animDuration = anim.length / animSpeed;
            hitDamageAnim.Play( anim.name );
            break;
        }
        
        Vector3 originalPos = hitDamage.position;
        Color orignalColor = hitDamage.renderer.material.color;
        // Resets the animated child's pose before playing, since the clip moves that child, not
        // the number itself.
        hitDamageAnim.transform.localPosition = Vector3.zero;
        hitDamageAnim.transform.localScale = Vector3.one;
        float accumTime = 0;
        while( accumTime < animDuration)
        {
            yield return null;
                        
            accumTime += Time.deltaTime;
            // 애니메이션만 local position값이 갱신됨.
            hitDamage.position = originalPos + hitDamage.localRotation * hitDamageAnim.transform.localPosition;
            
            // Copies the child's animated scale each frame, shrunk to 0.8 for criticals.
            hitDamage.localScale = bCritical ? 0.8f * hitDamageAnim.transform.localScale : hitDamageAnim.transform.localScale;
            
            if( accumTime > _hitDmgFadeOutStartTime )
            {
                // Example: fade start 1 s on a 2 s clip; at 1.5 s alpha is Lerp(1, 0.1, 0.5) =
                // 0.55 with the default target. If the clip is no longer than the fade start, no
                // fade occurs before the end.
                orignalColor.a = Mathf.Lerp(1.0f, _targetAlpha, (accumTime - _hitDmgFadeOutStartTime)/(animDuration - _hitDmgFadeOutStartTime));
                hitDamage.renderer.material.color = orignalColor;                
            }
        }
        
        // Alpha 0 marks the number for recycling in LateUpdate.
        hitDamageAnim.Stop();
        orignalColor.a = 0;
        hitDamage.renderer.material.color = orignalColor;
    }
    
    /// <summary>
    /// Queues the localized level-up title on a yellow background for 2 s.
    /// </summary>
    public void ShowLevelUpEffect()
    {
        TorchTitleMessage.Instance.Queue( 
            TorchStringTable.Instance.GetString("level_up"), TorchTitleMessage.BackColor.e_Yellow, 2f, true );
    }
    
    /// <summary>
    /// Started by name; the stage-clear title appears 1 s later on blue for 5 s.
    /// </summary>
    public void ShowStageClearEffect()
    {
        StartCoroutine("Process_ShowStageClearEffect");
    }
    
    private IEnumerator Process_ShowStageClearEffect()
    {
        yield return new WaitForSeconds(1);
                
        TorchTitleMessage.Instance.Queue( TorchStringTable.Instance.GetString("stage_clear"),TorchTitleMessage.BackColor.e_Blue, 5 );
    }
    
    /// Like, FriendInvite 같은 modal dialog의 확인/취소 버튼 영역선택을 지원한다.
    public static void ShowLikeModal( Transform dialog, bool isShow = true)
    {
        // When showing, attaches the selection overlay to the dialog 0.1 units forward. An
        // existing child named "_popupsel" is reused; otherwise one is instantiated and given that
        // name so later calls find it. The whole dialog is then shown or hidden recursively;
        // hiding leaves the overlay attached and hidden with it.
        if(isShow)
        {
            if(null == _popupSelPrefab)
            {
                _popupSelPrefab = Resources.Load("UI_dialog_popup_sel") as GameObject;
            }
            
            GameObject popupSel  = null;
            Transform likeComponent = UnityUtil.FindChild(dialog, "_popupsel");
            if(likeComponent != null)
            {
                popupSel = likeComponent.gameObject;
            }
            else 
            {
                popupSel = Transform.Instantiate(_popupSelPrefab) as GameObject;
                popupSel.name = "_popupsel";
            }
            
            popupSel.transform.parent = dialog;
            popupSel.transform.localPosition = Vector3.forward * 0.1f;
            popupSel.transform.localRotation = Quaternion.identity;
            popupSel.SetActiveRecursively(true);
        }
        
        dialog.gameObject.SetActiveRecursively(isShow);        
    }

    
    /// <summary>
    /// Loads the prefab on first use. A null parent falls back to the first UI camera's transform
    /// when there is one. The dialog is placed depth units along the parent's forward axis and then
    /// unparented, so it keeps that world pose without being a child. Returns null if the prefab
    /// has no ModalDialogController.
    /// </summary>
    public static ModalDialogController CreateSimpleModalDialog(Transform parent = null, float depth = -1.0f)
    {    
        if( null == _simpleDialogPrefab )
        {
            _simpleDialogPrefab = Resources.Load( "UI_SimpleModalDialog" ) as GameObject;
        }
        
        if( null == parent 
            && UIManager.instance != null && UIManager.instance.uiCameras.Length > 0 )
        {
            parent = UIManager.instance.uiCameras[0].camera.transform;
        }
            
        GameObject createdDialog = Transform.Instantiate( _simpleDialogPrefab ) as GameObject;
        createdDialog.transform.parent = parent;
        createdDialog.transform.localPosition = Vector3.forward * depth;
        createdDialog.transform.localRotation = Quaternion.identity;
        createdDialog.transform.parent = null;
        
        return createdDialog.GetComponent<ModalDialogController>();
    }
    
    /// <summary>
    /// Same steps as CreateSimpleModalDialog with the large prefab. A null parent still falls back
    /// to the first UI camera.
    /// </summary>
    public static ModalDialogController CreateLargeModalDialog(Transform parent, float depth = -1.0f)
    {    
        if( null == _largeDialogPrefab )
        {
            _largeDialogPrefab = Resources.Load( "UI_LargeModalDialog" ) as GameObject;
        }
        
        if( null == parent 
            && UIManager.instance != null && UIManager.instance.uiCameras.Length > 0 )
        {
            parent = UIManager.instance.uiCameras[0].camera.transform;
        }
            
        GameObject createdDialog = Transform.Instantiate( _largeDialogPrefab ) as GameObject;
        createdDialog.transform.parent = parent;
        createdDialog.transform.localPosition = Vector3.forward * depth;
        createdDialog.transform.localRotation = Quaternion.identity;
        createdDialog.transform.parent = null;
        
        return createdDialog.GetComponent<ModalDialogController>();
    }
}
