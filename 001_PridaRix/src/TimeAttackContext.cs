/*
 * Keeps the countdown for a timed level and shows it on the UI timer button. A coroutine, started
 * and stopped by name, counts the remaining time down in tenth-second steps; StartTimeAttack,
 * ResumeTimer, SyncTime and AddBonusTime restart it from a new value, and StopTimer halts it.
 * ExtendTimeLimitBy queues earned time while a flying effect plays, and each
 * OnFinishTimeGainEffect call adds the oldest queued amount, so those calls must pair one for one
 * with enqueues. The instance is set in Awake or found lazily.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class TimeAttackContext : MonoBehaviour
{
	private static TimeAttackContext	_instance	= null;

	private UIRootController	_uiController;

	/// <summary>
	/// First in, first out: each ExtendTimeLimitBy adds one amount and each finished gain effect
	/// removes one; Dequeue on an empty queue throws.
	/// </summary>
	public Queue<float>		_timeToAddQueue	= new Queue<float>();

	private Color				_timeGainedColor	= new Color( 1.0f, 0.18f, 0.7529f );
	private float				_timeGainEffectLifeTime = 1.2f;
	private float	_totalTimeLimit		= 120;
	private float	_timeLimitAtStart	= 60;

	private float	_currAccumTime	= 0;

	private SpriteText	_timeDisplayText;

	/// <summary>
	/// Counts gain effects started since the last timer pulse finished; it staggers the value
	/// handed to each new effect.
	/// </summary>
	private int		_randomIntervalSeed	= 0;

	private int		_totalMobCount		= 0;
	private int		_deathCount			= 0;
	private bool	_isTimerStopped		= false;

	private	int		_curWave		= 1;
	
	private int		_towerLevel		= 1;


	public	static	int				IncMobLevel	= 5;

	public static TimeAttackContext Instance
	{
		get
		{
			if ( null == _instance )
				_instance	= FindObjectOfType( typeof( TimeAttackContext ) ) as TimeAttackContext;

			if ( null == _instance )
				return null;

			return _instance;
		}
	}


	public int Wave
	{
		get { return _curWave; }
		set { _curWave = value; }
	}

	public int DeathCount
	{
		get { return _deathCount; }
		set { _deathCount = value; }
	}

	public int ResurrectDelay
	{
		// Grows linearly with deaths: 2 deaths give 10.
		get { return  5 * _deathCount; }
	}

	public int ResurrectGold
	{
		// Grows with the square of deaths: 3 deaths give 3 * 3 * 100 = 900.
		get { return _deathCount * _deathCount * 100; }
	}

	public int TowerLevel
	{
		get { return _towerLevel; }
		set { _towerLevel = value; }
	}


	void Awake()
	{
		_instance	= this;

		Camera uiCamera	= UIManager.instance.uiCameras[0].camera;
		if ( null == uiCamera )
		{
			TorchLogger.LogError("invalid ui camera setting");
			return;
		}
		_uiController	= uiCamera.GetComponent<UIRootController>();

		_curWave		= 1;
		_deathCount		= 0;
		
		_towerLevel		= (int) PridaRix.ZensaDexData.GetSelectedCharData().towerLevel + 1;	// the floor after the last cleared one
	}

	void OnEnable()
	{
	}

	public bool IsTimeExpired()
	{
		// Uses the same 0.01 threshold as the countdown loop's exit test, so both agree on when
		// time has run out.
		return ( _currAccumTime < 0.01f ) ? true : false;
	}

	public void ExtendTimeLimitBy( float addedTime, Vector3 position )
	{
		Transform valueGainedObj	= Instantiate( _uiController._timeGainedEffectPrefab, position, Quaternion.identity ) as Transform;
		ValueGainedEffectHandler valueGainedEffect	= valueGainedObj.GetComponent<ValueGainedEffectHandler>();
		if ( null != valueGainedEffect )
		{
			// As the seed counts up, the second value cycles 0.6, 0.75, 0.9, 1.05 and then
			// repeats, so effects from one burst are not all handed the same value.
			valueGainedEffect.SetUITarget( _uiController._btnTimer.transform, 0.6f + (_randomIntervalSeed % 4) * 0.15f, 0.3f );
		}
		_randomIntervalSeed++;

		_timeToAddQueue.Enqueue( addedTime );
	}

	public void OnFinishTimeGainEffect()
	{
		// While stopped, the queued amount stays in the queue and is not added.
		if ( true == _isTimerStopped )
			return;

		// The running countdown rereads this field every step, so the added time takes effect
		// without restarting the coroutine.
		_currAccumTime	+= _timeToAddQueue.Dequeue();
		if ( null == _timeDisplayText )
			_timeDisplayText	= _uiController._btnTimer.transform.GetComponentInChildren<SpriteText>();

		UpdateTimeUI();

		GameObject timerObject	= _uiController._btnTimer.gameObject;

		// Stops a pulse still in progress so each gain restarts the scale from 2.5 times size.
		EZAnimator.instance.Stop( timerObject ); 
		AnimateScale.Do( timerObject, EZAnimation.ANIM_MODE.FromTo, 2.5f * Vector3.one, Vector3.one, EZAnimation.cubicOut, 0.5f, 0.0f, null, OnFinishTimeGainScale );
		FadeText.Do( _timeDisplayText, EZAnimation.ANIM_MODE.FromTo, _timeGainedColor, Color.white, EZAnimation.cubicOut, 0.5f, 0.0f, null, null );

	}
	
	void OnFinishTimeGainScale( EZAnimation anim )
	{
		// Resets the stagger once a pulse completes, so the next burst starts again from the first
		// interval.
		_randomIntervalSeed	= 0;
	}


	public void StartTimeAttack( float totalTimeLimit, float timeLimitAtStart )
	{
		_totalTimeLimit		= totalTimeLimit;
		_timeLimitAtStart	= timeLimitAtStart;

		// Started by name so that StopCoroutine with the same string can halt it; the total and
		// starting limits also feed GetGainedTimePerMob.
		StartCoroutine( "Process_CheckTimeOut", timeLimitAtStart );
	}

	public void StopTimer()
	{
		StopCoroutine( "Process_CheckTimeOut" );

		_isTimerStopped	= true;
	}

	public void ResumeTimer()
	{
		// Restarts from the remaining time; the coroutine clears _isTimerStopped when it begins.
		StartCoroutine( "Process_CheckTimeOut", _currAccumTime );
	}

	public float GetRestTime()
	{
		return _currAccumTime;
	}

	void UpdateTimeUI()
	{
		// Rounds to the nearest second: 89.6 becomes 90, shown as 1:30; 65.2 becomes 65, shown as
		// 1:05.
		int totalSeconds = (int) ( _currAccumTime + 0.5f );
		int seconds	= totalSeconds % 60;
		string secondsFormat	= ( seconds < 10 ) ? "{0}:0{1}" : "{0}:{1}";
		_uiController._btnTimer.Text	= string.Format( secondsFormat, totalSeconds / 60, seconds );

		if ( _currAccumTime < 30.0f )
		{
			// Below 30 seconds the colour follows the parity of the remaining time in eighths of a
			// second: at 12.3 s, flip = (int)(98.4 + 0.5) = 98, which is even, so red.
			int flip = (int) ( 8.0f * _currAccumTime + 0.5f );

			_uiController._btnTimer.spriteText.SetColor( ( flip % 2 == 0 ) ? Color.red : Color.white );
		}
	}

	IEnumerator Process_CheckTimeOut( float timeLimit )
	{
		// Set before any waiting, so GetRestTime reports the new value even while the player
		// controller is still initializing.
		_currAccumTime	= timeLimit;

		_uiController._btnTimer.gameObject.SetActiveRecursively( true );

		_isTimerStopped		= false;

		TorchPCLocalController localPCController	= ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
		if ( null != localPCController )
		{
			// Counting is held until the local player controller has finished initializing;
			// without that component it starts at once.
			while ( false == localPCController.Inited )
				yield return null;
		}

		_uiController._btnTimer.spriteText.SetColor( Color.white );

		while ( _currAccumTime > 0.01f )
		{
			UpdateTimeUI();

			float startTime	= Time.time;
			yield return new WaitForSeconds(0.1f);
			// Measures the time that actually passed, since WaitForSeconds resumes on the first
			// frame after the delay and can run long on a slow frame.
			float elapsedTime	= Time.time - startTime;

			// Clamped at zero so the display never shows negative time.
			_currAccumTime	= Mathf.Max( _currAccumTime - elapsedTime, 0 );
		}

		// One last refresh so the display shows 0:00 after the loop ends.
		UpdateTimeUI();
	}





	// Network
	public void SyncTime( float restTime )
	{
		// Stopping first keeps a single countdown running, now from the given remaining time.
		StopCoroutine( "Process_CheckTimeOut" );
		StartCoroutine( "Process_CheckTimeOut", restTime );
	}

	public void AddBonusTime( float bonusTime )
	{
		StopCoroutine( "Process_CheckTimeOut" );
		StartCoroutine( "Process_CheckTimeOut", _currAccumTime + bonusTime );
	}

	public void SetTotalMobCount( int count )
	{
		_totalMobCount	= count;
	}

	public float GetGainedTimePerMob()
	{
		if ( 0 == _totalMobCount )
			return 0;

		// Spreads the extra time evenly over the level's enemies: with 120 total, 60 at start and
		// 30 mobs, each one gives (120 - 60) / 30 = 2 seconds. With zero mobs it returns 0 instead
		// of dividing by zero.
		return ( _totalTimeLimit - _timeLimitAtStart ) / _totalMobCount;
	}
}
