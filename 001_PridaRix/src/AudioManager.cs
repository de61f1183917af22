/*
 * Provides one persistent sound object that owns a pool of child AudioSource objects for
 * positional effects, and drives background music on a scene object tagged ambientsound. Awake
 * registers the instance and reads the mute flags from the saved settings, and Start then builds
 * the pool, whose size depends on the quality setting. Effect playback takes the first idle child.
 * A music change runs as a coroutine that fades the ambient source down, swaps its clip and fades
 * it back up. It remembers the clip it replaced, so a later stop can restore that clip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PridaRix;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Shared instance, set by Awake or by the Instance getter, which searches the scene and
    /// creates an object if none exists.
    /// </summary>
    static AudioManager _instance = null;     
    
    /// <summary>
    /// When true, Play3DSound returns without playing anything; it starts from the effect-sound
    /// setting.
    /// </summary>
    private bool _isMute = false;	
    /// <summary>
    /// When true, music requests are ignored; MuteBgSound keeps it in step with whether the ambient
    /// source is enabled.
    /// </summary>
    private bool _isMuteBgSound = false;
    
    /// <summary>
    /// Pool size; Start raises it to 24 unless quality is Low, so the inspector value only applies
    /// on the low setting.
    /// </summary>
    public  int  _maxChannelCount = 8;
    public  float _3dSoundMinDist = 5;
    public  float _3dSoundMaxDist = 20;
    
    /// <summary>
    /// Clip that was on the ambient source before the last music change; a stop restores it and
    /// clears this field, and while it is null a stop does nothing.
    /// </summary>
    AudioClip _prevAmbientSound = null;
    AudioSource _levelAmbientSource = null;
    
	private ArrayList listAudioSources = new ArrayList();
	
	static public AudioManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = (AudioManager)FindObjectOfType(typeof(AudioManager));	
		    
				if(_instance == null)
				{
					// AddComponent runs Awake at once, which already assigns _instance; the second
					// search finds the same component.
					GameObject go = new GameObject();
					go.AddComponent("AudioManager");
					go.name = "audioMgr";
			        _instance = (AudioManager)FindObjectOfType(typeof(AudioManager));
				}
			}
			return _instance;
		}
	}
	void Awake()
	{		
		_instance = this;
        
        _isMute = !ZensaDexData.Settings_EffectSound;
        _isMuteBgSound = !ZensaDexData.Settings_BgSound;
		
		// Kept across scene loads so the pool and any running fade coroutine survive level
		// changes.
		DontDestroyOnLoad(gameObject);
	}	
    
    // Use this for initialization
    void Start () 
    {   
        if(TorchQualitySetting.Instance.GetCurrSetting() != TorchQualitySetting.Setting.Low)
        {
            _maxChannelCount = 24;   
        }
        
        for(int i = 0; i < _maxChannelCount; ++i)
        {   
			GameObject gameObject = new GameObject();
			AudioSource audioSourceInst = gameObject.AddComponent("AudioSource") as AudioSource;
			
			gameObject.name = "audioSource_" + i;
            // Parenting under the manager is what makes each source usable, because Play3DSound
            // scans transform children rather than the list.
            gameObject.transform.parent = _instance.transform;
            
            audioSourceInst.playOnAwake = false;
            // With the defaults, a sound plays at full volume within 5 units and rolls off toward
            // 20 units.
            audioSourceInst.minDistance = _3dSoundMinDist;
            audioSourceInst.maxDistance = _3dSoundMaxDist;
			listAudioSources.Add(audioSourceInst);
		}
    }    

    public void PlayBackGroundMusic(AudioClip bgm, float fadeInTime, float volume)
    {
        if(null == bgm)
            return;
        
        if(true == _isMuteBgSound)
            return;
        
        // The source is looked up again on every call because a new level may supply a different
        // tagged object; if none is found, the cached source is kept.
        GameObject bgmSource = GameObject.FindGameObjectWithTag("ambientsound");
        if(null != bgmSource)
            _levelAmbientSource = bgmSource.GetComponent<AudioSource>();
        
        // A disabled source means MuteBgSound has muted the music, so no fade is started.
        if(null == _levelAmbientSource || !_levelAmbientSource.enabled)
            return;
        
        StopAllCoroutines();
        StartCoroutine(ChangeBGM(bgm, fadeInTime, volume));
    }
    
    public void StopBackGroundMusic(float fadeoutTime)
    {
        if(null == _levelAmbientSource || !_levelAmbientSource.enabled)
            return;
        
        if(true == _isMuteBgSound)
            return;
        
        // A null clip makes ChangeBGM restore the clip saved by the previous change, and that
        // restored clip fades in to volume 0.5.
        StopAllCoroutines();
        StartCoroutine(ChangeBGM(null, fadeoutTime, 0.5f));
    }

    IEnumerator ChangeBGM(AudioClip clipToPlay, float changeDuration, float targetVolume)
    {
        bool isStopBGM = (null == clipToPlay);
        
        if(isStopBGM && null == _prevAmbientSound)
        {
            yield break;   
        }

        // Half the duration goes to each fade, and the fade-in reuses the same length; for
        // example, changeDuration 2 gives 1 second down and 1 second up.
        float fadeOutTime = 0.5f * changeDuration;
        float accumTime = 0;
        float originalVolume = _levelAmbientSource.volume;
        
        while(accumTime < fadeOutTime)
        {
            // The tagged object can be destroyed during a fade, for example by a scene change; the
            // saved clip is dropped along with it.
            if(null == _levelAmbientSource)
            {
                _prevAmbientSound = null;
                yield break;   
            }
            
            // Volume falls linearly but is clamped at 40 percent of the starting level. For
            // example, at 0.9 of a 1 second fade the factor is max(0.4, 0.1) = 0.4.
            _levelAmbientSource.volume = originalVolume * Mathf.Max(0.4f, (1 - accumTime/fadeOutTime));
            yield return null;
            accumTime += Time.deltaTime;
        }
        
        if(isStopBGM)
        {
            _levelAmbientSource.clip = _prevAmbientSound;           
            _prevAmbientSound = null;   
        }
        else
        {
            // Only one level is kept, so after two changes in a row a stop returns to the
            // second-to-last clip, not the first.
            _prevAmbientSound = _levelAmbientSource.clip;
            _levelAmbientSource.clip = clipToPlay;
        }
        
        _levelAmbientSource.Play();

        accumTime = 0;
        while(accumTime < fadeOutTime)
        {
            if(null == _levelAmbientSource)
            {
                _prevAmbientSound = null;
                yield break;   
            }
            
            // Fade-in starts at 10 percent of the target instead of zero; with target 0.8 and a 1
            // second half, volume at 0.5 seconds is 0.8 * 0.5 = 0.4.
            _levelAmbientSource.volume = targetVolume * Mathf.Max(0.1f, accumTime/fadeOutTime);
            yield return null;
            accumTime += Time.deltaTime;
        }
        
        // The loop exits before the ratio reaches 1, so the exact target is set here.
        _levelAmbientSource.volume = targetVolume;
        
        
    }    
    
    public void Play3DSound(AudioClip clip, Vector3 position, float volume = 1.0f, float pitch = 1.0f, float offsetTime = 0.0f)
    {
        if(true == _isMute)
            return;

        // Takes the first child that is not playing and skips children without an AudioSource; if
        // every source is busy, the sound is dropped silently.
        int count = transform.childCount;
        for(int i = 0; i < count; ++i)
        {
            AudioSource audio = transform.GetChild(i).GetComponent<AudioSource>();
            if(audio && !audio.isPlaying)
            {
                audio.clip = clip;
                audio.transform.position = position;
                audio.volume = volume;
                audio.pitch = pitch;
                audio.time = offsetTime;
                audio.Play();
                break;
            }
        }
    }
    
    public void Mute3DSound(bool isMute)
    {
        _isMute = isMute;
    }
    
    public void MuteBgSound(bool isMuteBgSound)
    {
        // Toggling the source's enabled flag stops or resumes music at once with no fade, and the
        // music calls check this flag before acting.
        GameObject source = GameObject.FindGameObjectWithTag("ambientsound");
        if(null != source)
        {
            AudioSource audioSource = source.GetComponent<AudioSource>();
            audioSource.enabled = !isMuteBgSound;
        }
        
        _isMuteBgSound = isMuteBgSound;
    }

    public void ApplySettings(){
        // Reapplies the stored flag to the current scene's ambient source, such as a new tagged
        // object after a level load.
        MuteBgSound(_isMuteBgSound);
    }

	public void Pause()
	{
		// Pause mutes both kinds of sound without touching the saved settings; Resume reads those
		// settings back.
		Mute3DSound(true);
        MuteBgSound(true);
	}
	
	public void Resume()
	{
        Mute3DSound(!ZensaDexData.Settings_EffectSound);
        MuteBgSound(!ZensaDexData.Settings_BgSound);
	}
}
