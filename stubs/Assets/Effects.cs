// Stand-in for the bought effect assets (MeleeWeaponTrail, MobileRadialBlur, MobileBloom, Xffect's
// XffectComponent): they only draw, so they keep their settings as plain data.
using UnityEngine;

public class MeleeWeaponTrail : MonoBehaviour
{
	public Transform _base;
	public Transform _tip;

	bool _emit;
	bool _use;

	public bool Emit
	{
		set { _emit = value; }
	}

	public bool Use
	{
		set { _use = value; }
	}

	// Builds the trail mesh in the asset; no mesh here.
	public void Initialize()
	{
	}

	// Drops the trail points drawn so far; none are kept here.
	public void Clear()
	{
	}
}

public class MobileRadialBlur : MonoBehaviour
{
	public Transform target;
	public Vector3 centerOffset;
	public float sampleDist;
	public float sampleStrength;
	public float duration;

	public void StartRadialBlur(float duration, Transform target, Vector3 centerOffset, float sampleDist, float sampleStrength)
	{
		this.duration = duration;
		this.target = target;
		this.centerOffset = centerOffset;
		this.sampleDist = sampleDist;
		this.sampleStrength = sampleStrength;
	}
}

public class MobileBloom : MonoBehaviour
{
	public float intensity;
	public float threshhold;
	public bool bloomActive;

	public void SetActivateBloom(bool activate)
	{
		bloomActive = activate;
	}
}

public class XffectComponent : MonoBehaviour
{
	public Vector2 scale = Vector2.one;
	public float fadeOutTime = -1f;

	public void SetScale(Vector2 scale, string eflName)
	{
		this.scale = scale;
	}

	public void StopSmoothly(float fadeTime)
	{
		fadeOutTime = fadeTime;
	}
}
