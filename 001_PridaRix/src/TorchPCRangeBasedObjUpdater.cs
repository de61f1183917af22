/*
 * Turns background effect objects on and off by their horizontal distance from this object.
 * StartRangeUpdate collects objects tagged as background effects and forces their lights, and the
 * tagged deco lights, to vertex rendering, switched off on low quality. It then starts a coroutine
 * that checks the distances again each period. Loading the menu or start scene stops the coroutine
 * and empties the list.
 */
using UnityEngine;
using System.Collections;

public class TorchPCRangeBasedObjUpdater : MonoBehaviour
{
	public float _updateBgParticlePeriod = 2f;
	/// <summary>
	/// This value is compared with squared distance, so 1000 means about 31.6 units.
	/// </summary>
	public float _updateBgParticleRangeSqr = 1000f;

	private ArrayList _listBackGroundParticles = new ArrayList();

	void Start()
	{
	}

	void OnLevelWasLoaded(int level)
	{
		if (Application.loadedLevelName == "JawDropper_Menu" || Application.loadedLevelName == "JawDropper_Start")
		{
			base.StopCoroutine("Process_UpdateBgParticles");
			_listBackGroundParticles.Clear();
		}
	}

	public void StartRangeUpdate()
	{
		MakeBgLightAsForceVertex();
		RangeUpdateBgParticles();
	}

	private void MakeBgLightAsForceVertex()
	{
		bool isLowLevel = TorchQualitySetting.Instance.GetCurrSetting() == TorchQualitySetting.Quality.Low;
		GameObject[] tagged = GameObject.FindGameObjectsWithTag("bg_lightdeco");
		for (int i = 0; i < tagged.Length; ++i)
		{
			Light lt = tagged[i].GetComponent< Light >();
			if (null != lt)
			{
				lt.renderMode = LightRenderMode.ForceVertex;
				lt.enabled = !isLowLevel;
			}
		}
	}
	
	private void RangeUpdateBgParticles()
	{
		bool isLowLevel = TorchQualitySetting.Instance.GetCurrSetting() == TorchQualitySetting.Quality.Low;
		GameObject[] bgParticles = GameObject.FindGameObjectsWithTag("BgEffects");
		for (int i = 0; i < bgParticles.Length; ++i)
		{
			// For light deco
			Light[] lts = bgParticles[i].GetComponentsInChildren<Light>();
			foreach (Light lt in lts)
			{
				lt.renderMode = LightRenderMode.ForceVertex;
				lt.enabled = !isLowLevel;
			}
			
			_listBackGroundParticles.Add(bgParticles[i]);
		}

		// Any running loop is stopped first, so repeated calls keep only one coroutine going.
		base.StopCoroutine("Process_UpdateBgParticles");
		base.StartCoroutine("Process_UpdateBgParticles");
	}

	private IEnumerator Process_UpdateBgParticles()
	{
		float accumTime = 0f;
		
		Update_BgParticles();
		
		while (true)
		{
			yield return null;
			
			accumTime += Time.deltaTime;
			if (accumTime > _updateBgParticlePeriod)
			{
				Update_BgParticles();
				accumTime = 0f;
			}
		}
	}
	
	private void Update_BgParticles()
	{
		for (int i = 0; i < _listBackGroundParticles.Count; ++i)
		{
			GameObject bgParticle = (GameObject)_listBackGroundParticles[i];

			Vector3 deltPos = this.transform.position - bgParticle.transform.position;
			// Height is ignored, so only distance on the ground plane counts.
			deltPos.y = 0f;
			if (deltPos.sqrMagnitude < _updateBgParticleRangeSqr)
			{
				bgParticle.SetActiveRecursively(true);
			}
			else
			{
				bgParticle.SetActiveRecursively(false);
			}
		}
	}
}
