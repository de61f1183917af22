using UnityEngine;
using PridaRix;

// the graphic quality chosen in the settings (saved as "graphic"); Low turns effects off
public class TorchQualitySetting
{
	public enum Quality
	{
		Low,
		Medium,
		High,
		VeryHigh,
	}

	// other names of Quality.Low in the scripts
	public static class Setting
	{
		public const Quality Low = Quality.Low;
	}

	public static class QualitySetting
	{
		public const Quality e_LowQuality = Quality.Low;
	}

	private static TorchQualitySetting	_instance = null;
	public static TorchQualitySetting Instance
	{
		get
		{
			if( null == _instance )
				_instance = new TorchQualitySetting();
			return _instance;
		}
	}

	private bool		_isLoaded		= false;
	private Quality		_currQuality	= Quality.High;

	public Quality GetCurrSetting()
	{
		if( !_isLoaded )
		{
			_isLoaded = true;
			_currQuality = ZensaDexData.Settings_GraphicQuality;
		}
		return _currQuality;
	}

	public bool IsHighQuality()
	{
		return GetCurrSetting() >= Quality.High;
	}

	public void SetQuality( Quality quality )
	{
		_isLoaded = true;
		_currQuality = quality;
	}

	// the quality used before the player chooses one
	public Quality CheckQuality()
	{
		return Quality.High;
	}
}
