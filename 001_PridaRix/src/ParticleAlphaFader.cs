/*
 * Fades a material's alpha linearly to zero after a delay, writing each frame to _TintColor or
 * _Color as _isTintColor selects.
 */
using UnityEngine;

public class ParticleAlphaFader : MonoBehaviour
{
	public float	_initialDelay;
	
	float			_accumTime;

	Color			_color;
	string			_colorParameterName;
	
	public bool		_isTintColor = true;
	
	public float	_fadeSpeed = 0.1f;
	
	public float	_beginAlpha = 0.5f;
	
	void Start ()
	{
		_accumTime = 0.0f;
		
		_colorParameterName = _isTintColor ? "_TintColor" : "_Color";

		_color = renderer.material.GetColor(_colorParameterName);
	}
	
	void Update ()
	{
		_accumTime += Time.deltaTime;
		
		if (_accumTime >= _initialDelay)
		{
			// _beginAlpha is used up as the running alpha; starting at 0.5 with speed 0.1, it
			// reaches 0 five seconds after the delay.
			_beginAlpha -= Time.deltaTime * _fadeSpeed;
			
			_color.a = Mathf.Max(0.0f, _beginAlpha);
			
			renderer.material.SetColor(_colorParameterName, _color);
		}

	}

}
