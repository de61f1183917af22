/*
 * Applies this scene's fog and ambient colours to RenderSettings in Start and, when
 * _customFarClipPlane is above 0.1, sets the main camera's far clip plane.
 */
using UnityEngine;

public class TorchLightSetting : MonoBehaviour
{
	public bool _allowPixelLightForVeryHigh = false;
	/// <summary>
	/// One entry per race with a directional light intensity and colour.
	/// </summary>
	public CharClassLightSetting[] _charClassLightSetting;
	
	[System.Serializable]
	public class CharClassLightSetting
	{
		public TorchRaceContext.eRaceID _charClass;
		public float _dirLightIntensity;
		public Color _dirLightColor;
	}
	
	// Environment Setting
	public Color _fogColor = new Color(0.5058824f, 0.16862746f, 0.16862746f,1); 
	public float _fogStartDistance = 20;
	public float _fogEndDistance = 80;
	public Color _ambientColor = new Color(0.14117648f, 0.023529412f, 0.023529412f, 1);
	
	// Light Setting
	public float _bgSpotLightIntensity = 6.08f;
	public Color _bgSpotLightColor = new Color(1,0.89411765f,0.92941177f,1);
	public float _bgSpotLightRange = 10;
	public float _bgSpotPixelLightIntensity = 6.08f;
	public float _bgSpotPixelLightLightRange = 10;
	
	public float _charDirLightIntensity = 1.09f;
	public Color _charDirLightColor = new Color(1, 0.827451f, 0.84705883f, 1);



	public float _bgFarDirLightIntensity = 1.6f;
	public Color _bgFarDirLightColor = new Color(1,0.827451f,0.9137255f, 1);
	
	public float _lowEndLightIntensity = 1.0f;
	public float _lowEndLightRange = 20;


	
	// Bloom Setting
	public float _bloomIntensity = 0.3f;
	public float _bloomThreshold = 0.22f;
	
	/// <summary>
	/// The default -1 leaves the camera's own far clip; any value of 0.1 or below is ignored.
	/// </summary>
	public float _customFarClipPlane = -1;
	
	// Use this for initialization
	void Start ()
	{
		RenderSettings.fogColor = _fogColor;
		RenderSettings.fogStartDistance = _fogStartDistance;
		RenderSettings.fogEndDistance = _fogEndDistance;
		RenderSettings.ambientLight = _ambientColor;

		if(_customFarClipPlane > 0.1f)
		{
			Camera.mainCamera.farClipPlane = _customFarClipPlane;
		}

	}
}
