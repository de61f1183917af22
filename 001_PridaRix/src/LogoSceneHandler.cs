/*
 * Runs the opening logo and title sequence and hands off to the start scene. Awake keeps the logo
 * objects alive across loads, widens them for the screen's aspect ratio and hides them. Start
 * initialises RalratiaManager and launches Process_ShowLogo. That coroutine shows each logo in
 * turn, loads the start scene additively, and waits for the string table and MenuManager. It then
 * opens the full banner and wires the game logo tap to OnStartGame. Meanwhile, Update places the
 * logos in front of the UI camera once one exists and fills the loading bar from the load
 * progress.
 */
using System.Collections;
using System.Collections.Generic;
using PridaRix;

using UnityEngine;

public class LogoSceneHandler : MonoBehaviour
{
	public UIButton	_publisherLogo;
	public UIButton	_booleanLogo;
	public UIButton _gameLogo;
	public UIButton _langBI;
	public UIButton _btnPrivacyPolicy;
	public UIButton _imgLoading;
	public UIButton _imgLoadingBg;
	public SpriteText _textVersion;
	/// <summary>
	/// Destroyed by Process_ShowLogo as soon as RalratiaManager reports it is initialised.
	/// </summary>
	public GameObject _uiManager;

	/// <summary>
	/// Stays null until Update finds a UIManager; that null check limits the logo placement to a
	/// single pass.
	/// </summary>
	public Transform _uiCamera;
	public SpriteText _textTouchScreen;
	public Material _matBI_English;
	public Material _matBI_Korean;
	public Material _matBI_Japanese;
	public Material _matBI_Chinese_Simplified;
	public Material _matBI_Chinese_Traditional;

	/// <summary>
	/// Additive load of the start scene; Update reads its progress to size the loading bar.
	/// </summary>
	AsyncOperation _op;

	/// <summary>
	/// Set when the full banner is requested and cleared when Escape closes it, so Escape closes
	/// the banner at most once before falling through to the exit dialog.
	/// </summary>
	bool _fullBanner1Show;

	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);		
		DontDestroyOnLoad(this);
		// These objects outlive scene loads, so OnDestroy has to destroy them explicitly.
		DontDestroyOnLoad(_gameLogo.gameObject);
		DontDestroyOnLoad(_publisherLogo.gameObject);
		DontDestroyOnLoad(_booleanLogo.gameObject);
		DontDestroyOnLoad(_langBI.gameObject);

		// If the camera aspect is 1.2 times the default, the three widths below each grow by 20%.
		float aspectRatio = Camera.mainCamera.aspect / UIManager._defaultAspectRatio;
		_publisherLogo.width *= aspectRatio;
		_booleanLogo.width *= aspectRatio;
		_langBI.width *= aspectRatio;

		// All logos start hidden; Process_ShowLogo switches them on one at a time.
		_publisherLogo.gameObject.SetActiveRecursively(false);
		_booleanLogo.gameObject.SetActiveRecursively(false);
		_gameLogo.gameObject.SetActiveRecursively(false);
		_langBI.gameObject.SetActiveRecursively(false);
	}

	// Use this for initialization
	void Start () 
	{
		// Unparented so they no longer follow their original parent; Update positions them against
		// the UI camera later.
		_publisherLogo.transform.parent = null;
		_booleanLogo.transform.parent = null;
		_gameLogo.transform.parent = null;

		RalratiaManager.Instance.Init();
		StartCoroutine("Process_ShowLogo");
	}

	void changeTitleImgByLangId()
	{
		PridaRix.ZensaDexData.GetInstallId();

		TorchStringTable.LangID langId = TorchStringTable.GetLangId();

		// Any language not listed here, including an unrecognised one, gets the English artwork.
		if(langId == TorchStringTable.LangID.e_Korean) {
			_langBI.SetMaterial(_matBI_Korean);
		} else if(langId == TorchStringTable.LangID.e_Japanese) {
			_langBI.SetMaterial(_matBI_Japanese);
		} else if(langId == TorchStringTable.LangID.e_Chinese_Simplified) {
			_langBI.SetMaterial(_matBI_Chinese_Simplified);
		} else if(langId == TorchStringTable.LangID.e_Chinese_Traditional) {
			_langBI.SetMaterial(_matBI_Chinese_Traditional);
		} else {
			// english is default
			_langBI.SetMaterial(_matBI_English);
		}
	}

	void showPrivacyButton()
	{
		TorchStringTable.LangID langId = TorchStringTable.GetLangId();

		// if device language is en only, show privacy policy button
		// english only
		if(RalratiaManager.Instance.GetDeviceLanguage().Substring(0, 2) == "en") {
			_btnPrivacyPolicy.gameObject.SetActiveRecursively(true);
		}
		else if(TorchStringTable.LangID.e_English == langId) {
			_btnPrivacyPolicy.gameObject.SetActiveRecursively(true);
		} else {
			_btnPrivacyPolicy.gameObject.SetActiveRecursively(false);
		}
	}
	
	IEnumerator Process_ShowLogo()
	{
		// Polled every frame, so nothing is shown until initialisation finishes.
		while(RalratiaManager.Instance.IsInited() == false) {
			yield return null;
		}

		_publisherLogo.gameObject.SetActiveRecursively(true);

		GameObject.Destroy(_uiManager);
		_uiManager = null;

		// Publisher logo stays 0.8 s, then the second logo 1.5 s, before the game logo appears.
		yield return new WaitForSeconds(0.8f);
		_publisherLogo.gameObject.SetActiveRecursively(false);
		_booleanLogo.gameObject.SetActiveRecursively(true);

		TorchLogger.Log("[DEBUG] here wait 2.5 seconds.");
		yield return new WaitForSeconds(1.5f);
		changeTitleImgByLangId();

		_booleanLogo.gameObject.SetActiveRecursively(false);
		_gameLogo.gameObject.SetActiveRecursively(true);

		_btnPrivacyPolicy.gameObject.SetActiveRecursively(false);

		// Empties the bar; Update then stretches it with the load progress, from 0 up to 1.
		_imgLoading.TruncateRight(0f);
		_imgLoadingBg.gameObject.active = true;

		_textVersion.Text = "v 1.2.0";
		// if device lang is en, show the privacy policy button
		showPrivacyButton();

		// Additive, so this scene's persistent logos and this handler stay loaded alongside the
		// start scene.
		_op = Application.LoadLevelAdditiveAsync("JawDropper_Start");

		// wait until setup torch string table
		while(null == TorchStringTable.Instance) {
			yield return null;
		}

		_textTouchScreen.gameObject.active = true;
		// Shown blank until the localised text is available after the loads finish.
		_textTouchScreen.Text = string.Empty;
		
		while(_op.isDone == false) {
			yield return new WaitForSeconds(0.1f);
		}
		
		// MenuManager must exist before the tap is wired, because Escape then calls its exit
		// dialog.
		while(null == MenuManager.Instance) {
			yield return new WaitForSeconds(0.1f);
		}

		// Turned back on in OnStartGame when the player taps.
		UIManager.instance.EnableTopMostControl(false);

		// set start trigger, and wait end of full banner 1
		RalratiaManager.Instance.ShowFullBanner_1(true);
		_fullBanner1Show = true;
		// Started by name so OnStartGame can stop it with StopCoroutine.
		StartCoroutine("Process_ShowPartialBanner");

		_textTouchScreen.GetComponentInChildren<SpriteText>().SetFont(
			TorchStringTable.Instance.GetDefaultFont(), 
			TorchStringTable.Instance.GetDefaultFontMaterial());
		_textTouchScreen.Text = TorchStringTable.Instance.GetString("touch_screen", true);
		
		// Until this wiring, UpdateInput's check fails and Escape cannot open the exit dialog.
		_gameLogo.methodToInvoke = "OnStartGame";
		_gameLogo.scriptWithMethodToInvoke = this;

		_imgLoading.gameObject.SetActiveRecursively(false);

		// Endless blink, 0.5 s off then 0.5 s on; the loop has no exit of its own.
		while(true) {
			_textTouchScreen.gameObject.active = false;
			yield return new WaitForSeconds(0.5f);
			_textTouchScreen.gameObject.active = true;
			yield return new WaitForSeconds(0.5f);
		}
	}

	IEnumerator Process_ShowPartialBanner()
	{
		// The partial banner appears no sooner than 2 s, and only after full banner 1 is gone.
		yield return new WaitForSeconds(2f);
		while(RalratiaManager.Instance.IsShowFullBanner_1() == true) {
			yield return null;
		}

		RalratiaManager.Instance.ShowPartialBanner(true);
		yield break;
	}

	void OnStartGame()
	{
		// Stops a partial banner that has not appeared yet; both banners are then hidden.
		StopCoroutine("Process_ShowPartialBanner");
		UIManager.instance.EnableTopMostControl(true);

		RalratiaManager.Instance.ShowPartialBanner(false);
		RalratiaManager.Instance.ShowFullBanner_1(false);

		// Login starts only once; a completed login leaves the tap with no further effect here.
		if(!AccountManager.Instance.IsLoginCompleted()) {
			AccountManager.Instance.StartLogin(transform);
		}
	}

	void OnDestroy()
	{
		// The logos were marked to survive loads and detached, so they would otherwise remain
		// after this handler.
		Destroy(_gameLogo.gameObject);
		Destroy(_publisherLogo.gameObject);
		Destroy(_booleanLogo.gameObject);
		Destroy(_langBI.gameObject);
	}

	void Update()
	{
		UpdateInput();
		// Runs once, on the first frame with a UIManager and no cached camera.
		if(null == _uiCamera && null != UIManager.instance)
		{
			Camera mainCam = UIManager.instance.uiCameras[0].camera;
			_uiCamera = mainCam.transform;
			
			_publisherLogo.transform.parent = _uiCamera;
			_publisherLogo.transform.localRotation = Quaternion.identity;
			// Places each logo 4 units straight ahead of the UI camera, facing along its view.
			// Clearing the parent afterwards keeps that world pose without following the camera.
			_publisherLogo.transform.localPosition = Vector3.forward*4;
			_publisherLogo.RenderCamera = mainCam;
			_publisherLogo.transform.parent = null;

			_booleanLogo.transform.parent = _uiCamera;
			_booleanLogo.transform.localRotation = Quaternion.identity;
			_booleanLogo.transform.localPosition = Vector3.forward*4;
			_booleanLogo.RenderCamera = mainCam;
			_booleanLogo.transform.parent = null;
			
			_gameLogo.transform.parent = _uiCamera;
			_gameLogo.transform.localRotation = Quaternion.identity;
			_gameLogo.transform.localPosition = Vector3.forward*4;
			_gameLogo.RenderCamera = mainCam;

			_btnPrivacyPolicy.RenderCamera = mainCam;

			_imgLoading.RenderCamera = mainCam;
			_imgLoadingBg.RenderCamera = mainCam;
			_textVersion.RenderCamera = mainCam;

			_gameLogo.transform.parent = null;
		}

		// Only while the bar is visible; Process_ShowLogo hides it once the load and setup are
		// done.
		if(_op != null && _imgLoading.gameObject.active == true) {
			_imgLoading.TruncateRight(_op.progress);
		}
	}

	void UpdateInput()
	{
		if(Input.GetKeyDown(KeyCode.Escape)) {
			TorchLogger.Log("[LogoScene] recv back button");

			// Escape first closes the full banner if both flags agree; otherwise it asks to exit
			// once the tap is wired.
			if(RalratiaManager.Instance.IsShowFullBanner_1() && _fullBanner1Show) {
				RalratiaManager.Instance.ShowFullBanner_1(false);
				_fullBanner1Show = false;
				TorchLogger.Log("[LogoScene] full banner 1 is closed.");
			} else {
				if(null != _gameLogo.scriptWithMethodToInvoke && _gameLogo.methodToInvoke.Length > 0) {
					MenuManager.Instance.ShowExitConfirmDialog();
				}
			}
		}
	}

	void OnExitGame(ModalDialogController dialog)
	{
		// quit the application
		AudioManager.Instance.Pause();
		Application.Quit();
	}

	void OnBtnPrivacy()
	{
		// Opens the privacy policy page externally.
		string url = "http://publisher.example/news.php?m=policy";
		Application.OpenURL(url);
	}
}
