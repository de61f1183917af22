using UnityEngine;

public class RalratiaiOSListener : MonoBehaviour
{
    public Test_ m_test;
    static bool _isNowShowed = false;
	
	// Use this for initialization
	void Start ()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void	OnPurchasesComplete(string strItemID)
	{
		// 구매 완료시 호출
		Debug.Log("[Unity3D] Dana - Call OnPurchasesComplete() strItemID="+strItemID);

        //ralratia billing test
        m_test.iapcount = m_test.iapcount + int.Parse(strItemID);		
        m_test.m_Count.text = "count : " + m_test.iapcount.ToString();
	}
	public void	OnPurchasesError(string strError)
	{
		// strError : 구매 에러 코드
		// 구매 취소
		if(int.Parse(strError) == 2)
		{
		}
	}
	
	/* 7-2 GoExitRalratia :  */
	public void GoExitRalratia(string strError){
		AudioManager.Instance.Pause();	// Pause BGM
		Application.Quit();
	}



	private void OnApllicationQuit(){
		Debug.Log("[Unity] OnApllicationQuit");
	}
		
	
	public void FullBanner1_Close(string CloseID){
		RalratiaManager.Instance.ShowPartialBanner(true);
	}
	

    public void OnProfileShow(string id)
    {
        _isNowShowed = true;
        TorchLogger.Log("[DEBUG] recv ralratia callback - OnProfileShow");
    }

    public void OnProfilePass(string id)
    {
        if (_isNowShowed)
        {
            TorchLogger.Log("[DEBUG] ignore ralratia callback - OnProfilePass");
            return;
        }

        TorchLogger.Log("[DEBUG] recv ralratia callback - OnProfilePass");
        RalratiaManager.Instance.SetInitOK();

    }
    public void OnProfileAccept(string id)
    {
        TorchLogger.Log("[DEBUG] recv ralratia callback - OnProfileAccept");
        RalratiaManager.Instance.SetInitOK();
    }
}
