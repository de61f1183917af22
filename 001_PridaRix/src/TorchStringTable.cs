/*
 * Keeps the localized string table and the per-language font assets for the chosen language, in a
 * singleton that persists across scenes. The language is resolved once, from saved settings or
 * else from the system language, and written back to settings. The table is filled from
 * TorchLocalizedStringTable when the component wakes and rebuilt by SetLangId. Lookups of missing
 * keys return a marker string instead of failing.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class TorchStringTable : MonoBehaviour {
	/// <summary>
	/// Holds only the current language's strings; buildLookUpTable clears and refills it.
	/// </summary>
	private Dictionary<string,string> Table = new Dictionary<string,string>();
	private bool _inited = false;

	[Serializable]
	public class FontContext {
		public TextAsset _font;
		public Material _fontMat;
		public Material _fontMatDrawAlways;
	}

	public FontContext _koreanFont;
	public FontContext _englishFont;
	public FontContext _japaneseFont;
	public FontContext _chineseSimplifiedFont;
	public FontContext _chineseTraditionalFont;

	[HideInInspector]
	public FontContext _currFontContext;

	[Serializable]
	public enum LangID {
		e_None = 0,
		e_Korean,
		e_English,
		e_Japanese,
		e_Chinese_Simplified,
		e_Chinese_Traditional
	}

	///////////////////////////////////////////////
	private static TorchStringTable _instance = null;
	/// <summary>
	/// Finds an existing component on first use but never creates one, so it returns null when no
	/// TorchStringTable exists yet.
	/// </summary>
	public static TorchStringTable Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(TorchStringTable)) as TorchStringTable;
				if (_instance == null) {
					return null;
				}
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// Static so the resolved language survives scene loads and is shared with static callers;
	/// e_None means it is not resolved yet.
	/// </summary>
	private static LangID _langId = LangID.e_None;
	void Awake () {
		// Assigned before Init so that Instance refers to this component instead of searching.
		_instance = this;
		
		DontDestroyOnLoad(this);
		DontDestroyOnLoad(this.transform.gameObject);
		///////////////////////////////////////////////

		Instance.Init();
	}

	public void Init() {              
		PridaRix.ZensaDexData.GetInstallId();      
		
		buildLookUpTable();
		_inited = true;
	}
	
	public bool IsInited() {
		return _inited;
	}
	
	private void buildLookUpTable() {
		Table.Clear();
		LangID id = GetLangId();
		// Languages without their own case here, including e_Chinese_Simplified and e_None, use
		// the English fonts and strings.
		switch (id) {
		case LangID.e_Korean:
			_currFontContext = _koreanFont;
			TorchLocalizedStringTable.BuildStringTable_e_Korean(Table);
			break;
		case LangID.e_Japanese:
			_currFontContext = _japaneseFont;
			TorchLocalizedStringTable.BuildStringTable_e_Japanese(Table);
			break;
		case LangID.e_Chinese_Traditional:
			_currFontContext = _chineseTraditionalFont;
			TorchLocalizedStringTable.BuildStringTable_e_Chinese_Traditional(Table);
			break;
		case LangID.e_English:
		default:
			_currFontContext = _englishFont;
			TorchLocalizedStringTable.BuildStringTable_e_English(Table);
			break;
		}
	}
	
	public static LangID GetLangId() {
		// Resolved only once per run; later calls return the cached value.
		if (LangID.e_None == _langId) {
			_langId = (LangID)PridaRix.ZensaDexData.Settings_Lang;
			if (LangID.e_None == _langId) {
				// default value
				_langId = LangID.e_English;

				// Only Korean, Japanese and Chinese system languages override the English default,
				// and the result is saved so later runs read it from settings.
				switch (Application.systemLanguage) {
				case SystemLanguage.Korean:
					_langId = LangID.e_Korean;
					break;
				case SystemLanguage.Japanese:
					_langId = LangID.e_Japanese;
					break;
				case SystemLanguage.Chinese:
					string lang = UnityToAndroid.getLanguage();
					if (lang == "zh_CN" || lang == "zh-Hans") {
						_langId = LangID.e_English;
					}
					else {
						_langId = LangID.e_Chinese_Traditional;
					}
					TorchLogger.Log("[DEBUG] currentLanguage = " + lang);
					break;
				}
				// set default value to jdgamedata.
				PridaRix.ZensaDexData.Settings_Lang = (int)_langId;
				PridaRix.ZensaDexData.FlushSettings();
			}
		}
		return _langId;
	}
	
	public static void SetLangId(LangID langId) {
		// Setting the current language again does nothing, so no rebuild or save happens.
		if (_langId != langId) {
			_langId = langId;
			
			Instance.buildLookUpTable();
			
			// write to jdgamedata.
			PridaRix.ZensaDexData.Settings_Lang = (int)_langId;
			PridaRix.ZensaDexData.FlushSettings();
		}
	}
	
	public string GetString(string key, bool parseMultiLine = true) {
		string value = string.Empty;
		// A missing key yields "[NO_KEY] " plus the key, so gaps show on screen instead of
		// throwing.
		if (Table.TryGetValue(key, out value) == false) {
			return "[NO_KEY] " + key;
		}
		// Turns the two-character sequence backslash-n stored in the table into a real line break.
		return parseMultiLine ? value.Replace("\\n", "\n") : value;
	}

	public TextAsset GetFont(LangID langId) {
		switch (langId) {
		case LangID.e_Korean:				return _koreanFont._font;
		case LangID.e_Japanese:				return _japaneseFont._font;
		case LangID.e_English:				return _englishFont._font;
		case LangID.e_Chinese_Traditional:	return _chineseTraditionalFont._font;
		case LangID.e_Chinese_Simplified:	return _chineseSimplifiedFont._font;
		}
		// e_None and any other unlisted value fall back to the English font; the material getters
		// below do the same.
		return _englishFont._font;
	}
	
	public Material GetFontMaterial(LangID langId) {
		switch (langId) {
		case LangID.e_Korean:				return _koreanFont._fontMat;
		case LangID.e_Japanese:				return _japaneseFont._fontMat;
		case LangID.e_English:				return _englishFont._fontMat;
		case LangID.e_Chinese_Traditional:	return _chineseTraditionalFont._fontMat;
		case LangID.e_Chinese_Simplified:	return _chineseSimplifiedFont._fontMat;
		}
		return _englishFont._fontMat;
	}

	public Material GetFontMaterial_DrawAlways(LangID langId) {
		switch (langId) {
		case LangID.e_Korean:				return _koreanFont._fontMatDrawAlways;
		case LangID.e_Japanese:				return _japaneseFont._fontMatDrawAlways;
		case LangID.e_English:				return _englishFont._fontMatDrawAlways;
		case LangID.e_Chinese_Traditional:	return _chineseTraditionalFont._fontMatDrawAlways;
		case LangID.e_Chinese_Simplified:	return _chineseSimplifiedFont._fontMatDrawAlways;
		}
		return _englishFont._fontMatDrawAlways;
	}

	public TextAsset GetDefaultFont() {
		return GetFont(GetLangId());
	}

	public Material GetDefaultFontMaterial() {
		return GetFontMaterial(GetLangId());
	}

	public Material GetDefaultFontMaterial_DrawAlways() {
		return GetFontMaterial_DrawAlways(GetLangId());
	}
}
