/*
 * Keeps itself alive across scene loads, seeds Unity's random generator from the clock, then loads
 * the menu scene.
 */
using System;
using UnityEngine;

public class ConfigSceneHandler : MonoBehaviour
{
	// Use this for initialization

	void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
		DontDestroyOnLoad(this);
	}

	void Start()
	{
		UnityEngine.Random.seed = (int)DateTime.Now.Ticks;

		Application.LoadLevelAsync("JawDropper_Menu");
		enabled = false;
	}
}
