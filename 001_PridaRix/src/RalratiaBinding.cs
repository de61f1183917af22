using System;
using System.Runtime.InteropServices;

using UnityEngine;

public class RalratiaBinding
{
	// for Torch
	/* 1. Basic Function */
	[DllImport ("__Internal")]
	public static extern string _getCurrentLanguage();

	[DllImport ("__Internal")]
	public static extern string _getOsVersion();

	[DllImport ("__Internal")]
	public static extern string _getPhoneModel();

	[DllImport ("__Internal")]
	public static extern string _getVersion();

	[DllImport ("__Internal")]
	public static extern int _sendProfileData(GVCHostType hosttype);

	/* 2. CPI Function */
	[DllImport ("__Internal")]
	public static extern string _sendCPIConnect();

	[DllImport ("__Internal")]
	public static extern string _CPIResume();


	[DllImport ("__Internal")]
	public static extern string _CPISuspend();


	/* 3. General Function */
	[DllImport ("__Internal")]
	public static extern string _getUUID();

	/* 5. PUSH Notification */
	[DllImport ("__Internal")]
	public static extern int _checkDevice();

	[DllImport ("__Internal")]
	public static extern void _registerNotification();

	[DllImport ("__Internal")]
	public static extern void _registerLocalPush(string message, uint seconds, string pushID);

	[DllImport ("__Internal")]
	public static extern void _deleteLocalPush(string pushID);

	[DllImport ("__Internal")]
	public static extern void _deleteAllLocalPush();

	[DllImport ("__Internal")]
	public static extern void _resetNotification();

	/* 7. Support */
	[DllImport ("__Internal")]
	public static extern void _SetGameName(string gameName, string mailAddr);

	/* 8. Review */
	[DllImport ("__Internal")]
	public static extern void _openReview();


	/* ================ RalratiaBaannerPlugin ================== */
	/* 1. GVBanner */
	/* default banner */
	[DllImport ("__Internal")]
	public static extern void _createNewsBanner();

	[DllImport ("__Internal")]
	public static extern void _addBannerAddressID(string addressId, int newstype, int direction);

	[DllImport ("__Internal")]
	public static extern void _initBannerConnet();

	[DllImport ("__Internal")]
	public static extern void _loadBannerID(string id);

	[DllImport ("__Internal")]
	public static extern void _showBannerID(string id);

	[DllImport ("__Internal")]
	public static extern void _freeBannerID(string id);

	[DllImport ("__Internal")]
	public static extern bool _existBannerID(string id);

	/* ================ RalratiaBaannerPlugin ================== */
	/* 2. GVPurchases */
	[DllImport ("__Internal")]
	public static extern void _initPurchases();

	[DllImport ("__Internal")]
	public static extern void _addPurchasesItem(int itemSeq, string itemID);

	[DllImport ("__Internal")]
	public static extern void _requestProductData(int iItem);

	/* ================ RalratiaLivePlugin ================== */
	/* 3. RalratiaLive */
	[DllImport ("__Internal")]
	public static extern void _InitRalratiaLive(float posx, float posy, string IconFileName);
	
	[DllImport ("__Internal")]
	public static extern void _showLive(bool bShow);

	[DllImport ("__Internal")]
	public static extern void _goRalratiaLive();

	[DllImport ("__Internal")]
	public static extern bool _IsLogined();
	
	[DllImport ("__Internal")]
	public static extern void _requestLogin();
	
	[DllImport ("__Internal")]
	public static extern bool _isDlg();
	
	[DllImport ("__Internal")]
	public static extern bool _isLiveDlg();
	
	[DllImport ("__Internal")]
	public static extern string _getLiveID();
	
	[DllImport ("__Internal")]
	public static extern string _getlivePassword();


	[DllImport ("__Internal")]
	public static extern void _exitGame();
	
	[DllImport ("__Internal")]
	public static extern void _dbt_show();
	
	[DllImport ("__Internal")]
	public static extern void _dbt_hide();

	/* ================ FacebookPlugin ================== */
	[DllImport ("__Internal")]
	public static extern void _openRalratiaFacebook(int code);	

	/* ================ UnityCPlugin ================== */
	[DllImport("__Internal")]
	public static extern void _NSLog (string log);

	public enum GVAppType{
		Portrait =0,
		Landscape,
	};

	public enum GVCHostType{
		AWC_Host=0,
		IDC_Host,
	};

	public enum GVDirection{
		Up =0, //banner animation From Up
		Down, //banner animation From Down
	};
	
	
	public static void exitGame(){
		_exitGame();
	}

	// for Torch
	public static String getCurrentLanguage(){
		String ret = null;
		return ret;
	}
	
	/* 1-2. get OS version : 디바이스의 OS ver 값을 참조시에만 사용*/
	public static String getOsVersion(){
		String ret =null;
		return ret;
	}
	
	/* 1-3. get PhoneModel : 디바이스의 Model값을 참조시에만 사용*/
	public static String getPhoneModel(){
		String ret =null;
		return ret;
	}
	
	/* 1-4 get Version get Version 클라이언트 버전코드를 저장한다.(채널 및 OS에 상관없이 동일한 번호)*/
	public static String getVersion(){
		String ret =null;
		return ret;
	}
	
	/* 1-5 sendProfileData : Profile web page를 띤운다.*/
	public static void sendProfileData(GVCHostType type){
		_sendProfileData(type);
	}
	
	/* 2. CPI Function */
	/* 2-1 sendCPIConnect :  App 시작시 CPI 설치 조회 */
	public static void sendCPIConnect(){
		_sendCPIConnect();
	}
	
	/* 2-2 4.1.2 CPI Resume : App resume시 호출해 줍니다.*/
	public static void CPIResume(){
	}
	
	/* 2-3 CPISuspend :   App suspend시 호출해 줍니다.*/
	public static void CPISuspend(){
	}
	
	
	/* 3. General Function */
	/* 3-1 checkDevice : 단말기 시스템 체크 Simulator 구동 체크*/
	public static int checkDevice(){
		return 0;
	}

	/* 3-2 getUUID : Device UUID 값*/
	public static String getUUID(){
		return SystemInfo.deviceUniqueIdentifier;
	}
	
	
	/* 5. PUSH Notification */
	/* 5-1 registerNotification : Notification 등록 for IOS*/
	public static void registerNotification(){
	}
	
	/* 5-2 registerLocalPush : local push 등록*/
	public static void registerLocalPush(String message,uint seconds, string pushID){
	}
	
	/* 5-3 deleteLocalPush : deleteLocalPush*/
	public static void deleteLocalPush(string pushID){
	}
	/* 5-4 deleteAllLocalPush : deleteAllLocalPush*/
	public static void deleteAllLocalPush(){
	}
	
	/* 5-4 resetNotification : 배지의 값을 0으로 반환*/
	public static void resetNotification(){
	}
	
	
	/* 7. Support */
	/* 7-1 SetGameName : 게임별 Ralratia Support 메일 주소 설정*/
	public static void SetGameName(String gameName, String mailaddr){
	}

	/* 8-1 openReview :   */
	public static void openReview(){
		_openReview();
	}


	/* 4. GvBanner UI form animation */
	/* 4-1 createNewsBanner :  */
	public static void createNewsBanner(){
		_createNewsBanner();
	}
	
	/* 4-2 addBannerAddressID :  */
	public static void addBannerAddressID(string addressid, int newstype, int direction){
		_addBannerAddressID(addressid, newstype, direction);
	}
	
	/* 4-3 initBannerConnet :  */
	public static void initBannerConnet(){
		_initBannerConnet();
	}
	
	/* 4-4 loadBannerID :  */
	public static void loadBannerID(string id){
		_loadBannerID(id);
	}
	
	/* 4-5 showBannerID :  */
	public static void showBannerID(string id){
		_showBannerID(id);
	}
	
	/* 4-6 freeBannerID :  */
	public static void freeBannerID(string id){
	}
	
	/* 4-7 existBannerID :  */
	public static bool existBannerID(string id){
		return _existBannerID(id);
	}
	


	/* 5-1 initPurchases : item Buy */
	public static void initPurchases(){
		_initPurchases();
	}
	
	/* 5-2 addPurchasesItem :  */
	public static void addPurchasesItem(int iItemSeq, String strItemID){
		_addPurchasesItem(iItemSeq, strItemID);
	}
	
	/* 5-3 requestProductData :  */
	public static void requestProductData(int iItem){
		_requestProductData(iItem);
	}


	/* 7-1 InitRalratiaLive :  */
	public static void InitRalratiaLive(float x, float y, string IconeName){
	}
	
	/* 7-1 showLive :  */
	public static void ShowLive(bool bshow){
		_showLive(bshow);
	}
	
	/* 7-1 GoRalratiaLive :  */
	public static void GoRalratiaLive(){
	}
	
	/* 7-1 isLogined :  */
	public static bool IsLogined(){
		return false;
	}
	
	/* 7-1 requestLogin :  */
	public static void RequestLogin(){
		_requestLogin();
	}
	
	/* 7-1 isDlg :  */
	public static bool IsDlg(){
		return false;
	}

	/* 7-1 isLiveDlg :  */
	public static bool IsLiveDlg(){
		return false;
	}
	
	public static string GetLiveID(){
		return null;
	}
	
	/* 7-1 getlivePassword :  */
	public static string GetLivePassword(){
		return null;
	}

	/* 8-1 DBT_SHOW :   */
	public static void DBT_SHOW(){
		_dbt_show();
	}
	
	/* 8-1 DBT_HIDE :   */
	public static void DBT_HIDE(){
		_dbt_hide();
	}

}
