/*
 * Persistent manager that loads localized loading-screen tips and spawns a loading page which
 * tracks a scene-load operation. Awake keeps it across scene loads, loads the page prefab and
 * reads the tips. StartLoading shows the page if needed, hands the operation to it and clears
 * pending title messages.
 */
using UnityEngine;
using System.Collections.Generic;

public class TorchLoadingManager : MonoBehaviour
{
	GameObject		_lodingPagePrefab;
	GameObject		_page		= null;
	public TextAsset		_assetTips;
	
	List<string>	_tips			= new List<string>();
	List<string>	_resurrectTips	= new List<string>();
	
	// instance pointer
	static TorchLoadingManager _instance = null;
	public static TorchLoadingManager Instance { get { return _instance; }}
	
	void Awake()
	{
		_instance =	this;
		
		// for DontDestroyOnLoad(gameObject)
		DontDestroyOnLoad( transform.gameObject );
		DontDestroyOnLoad( this );
		
		// load
		_lodingPagePrefab = Resources.Load( "UI_LoadingPage" ) as GameObject;
		
		LoadTips();
	}
	
	public void LoadTips()
	{
		// load tips
		_tips.Clear();
		_resurrectTips.Clear();
		PridaRix.CSVTableReader reader = new PridaRix.CSVTableReader( _assetTips.text);
		List<List<object>> tips = reader.GetTable( "Tips" );
		
		TorchStringTable.LangID langId = TorchStringTable.GetLangId();
		foreach( List<object> line in tips ) {
			// Column 0 marks a row as a resurrect tip when nonzero; the tip text is taken from the
			// column whose index equals the current language id.
			int isResurrectTip	= int.Parse( string.Format( "{0}", line[0] ) );
			string tip			= string.Format( "{0}", line[ (int)langId ] );
			if ( isResurrectTip != 0 ) {
				_resurrectTips.Add( tip );
			} else {
				_tips.Add( tip );
			}
		}	
	}
	
	public void ShowLoadingPage()
	{
		// Unity reports a destroyed page as null, so a new page can be shown once the previous one
		// has finished and destroyed itself.
		if ( null != _page ) {
			return;
		}

		_page			= Instantiate( _lodingPagePrefab ) as GameObject;
		
		// Literal backslash-n sequences in the table text become real line breaks.
		string tip = TorchStringTable.Instance.GetString( "tip", true ) + ": " + _tips[Random.Range( 0, _tips.Count )].Replace( "\\n", "\n" );
		
		TorchLoadingPage loadingPage	= _page.GetComponent<TorchLoadingPage>();
		loadingPage.Show( tip );
		 
	}
	
	public bool StartLoading( AsyncOperation op )
	{
		if ( null == _page ) {
			ShowLoadingPage();
		}
		
		TorchLoadingPage loadingPage	= _page.GetComponent<TorchLoadingPage>();
		
		loadingPage.Monitor( op );
		
		if(null != TorchTitleMessage.Instance) {
			TorchTitleMessage.Instance.Clear();
		}
		
		return true;
	}
	
	public string GetRandomResurrectTip()
	{
		if ( _resurrectTips.Count == 0 ) {
			return string.Empty;
		}
		
		return _resurrectTips[ Random.Range( 0, _resurrectTips.Count ) ];
	}
}
