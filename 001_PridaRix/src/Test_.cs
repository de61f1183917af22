using UnityEngine;

public class Test_ : MonoBehaviour
{
	[SerializeField]
	public GUIText m_Text;
	private bool m_bShow = true;

	//ralratia billing test
	public int iapcount = 0;
	public GUIText m_Count;
	
	// Use this for initialization
	void Start ()
	{
		// banner  init
		RalratiaBinding.createNewsBanner();
		RalratiaBinding.addBannerAddressID("1158", 1, -1);
		RalratiaBinding.addBannerAddressID("1159", 1, -1);	
		RalratiaBinding.addBannerAddressID("1157", 2, 1);
		RalratiaBinding.initBannerConnet();


		// CPI Init
		RalratiaBinding.sendCPIConnect();

		// UUID
		Debug.Log("Dana - Start ResetNotification()");
		m_Text.text = RalratiaBinding.getUUID();


		// purchases init
		RalratiaBinding.initPurchases();
		RalratiaBinding.addPurchasesItem(1,"SPIAP_1");
		RalratiaBinding.addPurchasesItem(2,"SPIAP_2");
		RalratiaBinding.addPurchasesItem(3,"SPIAP_3");

		// check device
		Debug.Log("CheckDevice:" + RalratiaBinding.checkDevice());

		Debug.Log("Dana - Start()");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void	CheckFullBannerClose(string bannerID)
	{
		Debug.Log("CheckFullBannerClose() : " + bannerID);
	
		if(RalratiaBinding.existBannerID("1157")){
				RalratiaBinding.loadBannerID("1157");
				RalratiaBinding.showBannerID("1157");
		}		
	}
	
	void OnGUI()
	{
		if(!m_bShow) return;
		
		if(GUI.Button(new Rect(0,20,100,40),"full Banner 1")){
			RalratiaBinding.loadBannerID("1158");
			RalratiaBinding.showBannerID("1158");
		}
		if(GUI.Button(new Rect(120,20,100,40),"full Banner 2")){
			RalratiaBinding.loadBannerID("1159");
			RalratiaBinding.showBannerID("1159");
		}
		if(GUI.Button(new Rect(240,20,100,40),"Normal Banner")){
			RalratiaBinding.loadBannerID("1157");
			RalratiaBinding.showBannerID("1157");
		}
		if(GUI.Button(new Rect(360,20,100,40),"Open Review")){
			RalratiaBinding.openReview();
		}

		if(GUI.Button(new Rect(0,80,100,40),"Item Buy - 1")){
			RalratiaBinding.requestProductData(0);
		}
		if(GUI.Button(new Rect(120,80,100,40),"Item Buy - 2")){
			RalratiaBinding.requestProductData(1);
		}
		if(GUI.Button(new Rect(240,80,100,40),"Item Buy - 3")){
			RalratiaBinding.requestProductData(2);
		}
		
		if(GUI.Button(new Rect(360,80,100,40),"Show RalratiaLive")){
			RalratiaBinding.ShowLive(true);
		}

		if(GUI.Button(new Rect(0,200,100,40),"Exit game")){
			m_bShow = false;
			RalratiaBinding.exitGame();
		}
		
		if(GUI.Button(new Rect(0,140,100,40),"request Ralratia")){
			RalratiaBinding.RequestLogin();
		}
		
		if(GUI.Button(new Rect(120,140,100,40),"DBT Show")){
			RalratiaBinding.DBT_SHOW();
		}
		
		if(GUI.Button(new Rect(240,140,100,40),"DBT Hide")){
			RalratiaBinding.DBT_HIDE();
		}

		if (GUI.Button(new Rect(360, 140, 100, 40), "Profile"))
		{
			RalratiaBinding.sendProfileData(RalratiaBinding.GVCHostType.AWC_Host);
		}
	}
}
