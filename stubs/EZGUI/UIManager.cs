// Stand-in for the EZ GUI library's UIManager (with the game's top-most control / back key extension) and
// EZCameraSettings: the UI cameras, and a stack of top-most controls whose callback the back key (Escape)
// reaches. Pointer input is not polled: the host taps controls directly (AutoSpriteControlBase.Tap).
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EZCameraSettings
{
	public Camera camera;
}

public class UIManager : MonoBehaviour
{
	public delegate void OnTopMostCtrlChanged(Transform topMostCtrl);

	class TopMostEntry
	{
		public Transform ctrl;
		public bool hadCtrl;
		public OnTopMostCtrlChanged callback;
	}

	// Width / height of the screen the UI was laid out for.
	public static float _defaultAspectRatio = 1.5f;

	static UIManager s_instance;

	public EZCameraSettings[] uiCameras;

	readonly List<TopMostEntry> _topMost = new List<TopMostEntry>();
	bool _topMostEnabled = true;

	public static UIManager instance
	{
		get { return s_instance; }
	}

	void Awake()
	{
		s_instance = this;
		if (uiCameras == null || uiCameras.Length == 0)
		{
			uiCameras = new EZCameraSettings[1];
			uiCameras[0] = new EZCameraSettings();
		}
		for (int i = 0; i < uiCameras.Length; ++i)
		{
			if (uiCameras[i] == null)
				uiCameras[i] = new EZCameraSettings();
			if (uiCameras[i].camera == null)
				uiCameras[i].camera = i == 0 && camera != null ? camera : Camera.main;
		}
	}

	void OnDestroy()
	{
		if (s_instance == this)
			s_instance = null;
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			OnBackKey();
	}

	// The back key goes to the callback of the top-most control (controls destroyed meanwhile are dropped).
	void OnBackKey()
	{
		if (!_topMostEnabled)
			return;
		_topMost.RemoveAll(e => e.hadCtrl && e.ctrl == null);
		if (_topMost.Count == 0)
			return;
		TopMostEntry top = _topMost[_topMost.Count - 1];
		if (top.callback != null)
			top.callback(top.ctrl);
	}

	public void EnableTopMostControl(bool enable)
	{
		_topMostEnabled = enable;
	}

	// Puts the control on top (again, if it was already there) with its callback; a null control is allowed.
	public void SetTopMostCtrl(Transform ctrl, OnTopMostCtrlChanged callback)
	{
		RemoveTopMostCtrl(ctrl);
		TopMostEntry entry = new TopMostEntry();
		entry.ctrl = ctrl;
		entry.hadCtrl = (object)ctrl != null;
		entry.callback = callback;
		_topMost.Add(entry);
	}

	public void RemoveTopMostCtrl(Transform ctrl)
	{
		_topMost.RemoveAll(e => (object)e.ctrl == (object)ctrl);
	}
}
