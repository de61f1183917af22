/*
 * Runs Google Play in-app purchases from start to finish. A purchase is started, the result is
 * checked with the game's server, the item is granted, and the store purchase is consumed. The
 * state machine lives in the shared `_tr` transaction. Store callbacks and `SetVerificationResult`
 * change its state, and the `Process_IAP` coroutine polls that state every 0.1 seconds to choose
 * the next step. Each purchase the store reports is copied into a list and written to an encrypted
 * file before it is verified. Purchases that were left unfinished can then be resumed through
 * `FinishUncompletedPurchaseTransaction`. `Awake` must run before `Flush`, because the file path
 * is only set while the saved data is loaded.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using PridaRix;
using obritia.Shop;

public class IAPManager : MonoBehaviour {

	/// <summary>
	/// Store listing for one SKU, filled from the inventory query result. All fields are copied
	/// from `GoogleSkuInfo` as returned, including the price string.
	/// </summary>
	public class Product {
		public string _id;
		public string _name;
		public string _desc;
		public string _price;
	}

	 /// <summary>
	 /// Outcome of the most recent store callback. `_errorString` holds that callback's message, or
	 /// a localized text shown in error popups.
	 /// </summary>
	 [HideInInspector]
	public bool _isSuccess = false;
	[HideInInspector]
	public string _errorString = string.Empty;
	
	private bool _canPurchase = false;
	/// <summary>
	/// Product details keyed by product id. This is filled only by `queryInventorySucceededEvent`,
	/// and `GetProduct` returns null until then.
	/// </summary>
	private Dictionary<string, Product> _map = new Dictionary<string, Product>();
	/// <summary>
	/// Product ids gathered by `AddProductId`, which `QueryInventory` sends to the store.
	/// Duplicates are not filtered out.
	/// </summary>
	private List<string> skus_ = new List<string>();
	/// <summary>
	/// The purchase in progress. Its `_state` is what `Process_IAP` polls, and it is written by the
	/// store callbacks and by `SetVerificationResult`.
	/// </summary>
	public Transaction _tr = new Transaction();
	private bool _inited = false;

	/// <summary>
	/// Purchases not yet fully handled, kept in the same order as they are persisted to `tr.jd`.
	/// </summary>
	private SavedTransactions _saveTrs = null;
	private MessageSerializer _serializer = new MessageSerializer();
	private string _transactionDataFilePath;
	/// <summary>
	/// Set when `_saveTrs` changes. `Flush` writes to disk only while this is true.
	/// </summary>
	private bool _dirty = false;

	private static IAPManager _instance = null;
	private bool _inIapProcess = false;
	/// <summary>
	/// Uses the instance set in `Awake`, falling back to a scene search if none is set yet.
	/// </summary>
	public static IAPManager Instance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType(typeof(IAPManager)) as IAPManager;
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// Starts with an empty list at version 1. If the file is missing or cannot be decrypted, the
	/// read returns null and that empty list is kept. If deserializing throws, the method logs and
	/// returns early, and the empty list is kept as well.
	/// </summary>
	void Awake() {
		_instance = this;
		DontDestroyOnLoad(transform.gameObject);
		DontDestroyOnLoad(this);

		_saveTrs = new SavedTransactions();
		_saveTrs.ver = 1;
		MemoryStream ms = readTrDataToMemoryStream();
		if(ms != null) {
			SavedTransactions savedTrs = null;
			try {
				savedTrs = _serializer.Deserialize(ms, null, typeof(SavedTransactions)) as SavedTransactions;
			}
			catch(Exception) {
				TorchLogger.Log("IAPManager: saved transaction file is corrupted!!");
				return;
			}
			_saveTrs = savedTrs;
		}
	}
	
	/// <summary>
	/// Starts billing setup. `IsInited` becomes true only when the billing supported or not
	/// supported callback arrives.
	/// </summary>
	public void Init() {
		string base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init( base64EncodedPublicKey );
		this.ClearTransaction();
	}
	
	public bool IsInited() {
	    return _inited;   
    }

	public bool CanPurchase()	{
		return _canPurchase;
	}
	
	public void AddProductId(string productId) {
		skus_.Add(productId);
	}
	
	public void QueryInventory()	{
		GoogleIAB.queryInventory( skus_.ToArray() );
	}
	
	// IAP //////////////////////////////////////////////////////////////////////
	public Transaction.State GetTransactionState() {
		return _tr._state;
	}

	/// <summary>
	/// Copies the fields one by one, so a later `ClearTransaction` on `_tr` does not blank the
	/// entry that was stored.
	/// </summary>
	private Transaction CloneTransaction(Transaction tr) {
		return new Transaction {
			_developerPayload = tr._developerPayload,
			_orderId = tr._orderId,
			_productId = tr._productId,
			_originalJson = tr._originalJson,
			_signature = tr._signature,
			_state = tr._state,
		};
	}
	/// <summary>
	/// Ignores a transaction whose product id and order id are both already in the list. For
	/// example, an inventory query that reports the same order twice stores it once. Otherwise it
	/// stores a copy and writes the file right away.
	/// </summary>
	public void SaveTransaction() {
		foreach(Transaction tr in _saveTrs.trs) {
			if(tr._productId == _tr._productId && tr._orderId == _tr._orderId) {
				TorchLogger.Log(string.Format("[IAP] already saved transaction. productId - {0}, orderId - {1}", _tr._productId, _tr._orderId));
				return;
			}
		}

		_saveTrs.trs.Add(CloneTransaction(_tr));
		_dirty = true;
		TorchLogger.Log(string.Format("transaction saved. productId - {0}, orderId - {1}", _tr._productId, _tr._orderId));
		Flush();
	}
	
	/// <summary>
	/// Returns the oldest saved entry, or null when the list is empty.
	/// </summary>
	public Transaction GetSavedTransaction() {
		if(_saveTrs.trs.Count == 0) {
			return null;
		}
		return _saveTrs.trs[0];
	}

	public List<Transaction> GetSavedTransactions() {
		return _saveTrs.trs;
	}

	/// <summary>
	/// Matches on product id and order id, removing at most the first match. It marks the list
	/// dirty and rewrites the file even when nothing matched.
	/// </summary>
	public void RemoveSavedTransaction(string productId, string orderId, string trId) {
		Transaction foundTr = null;
		foreach(Transaction tr in _saveTrs.trs) {
			if(tr._productId == productId && tr._orderId == orderId) {
				foundTr = tr;
				TorchLogger.Log(string.Format("[IAP] saved-transaction is removed. productId - {0}, orderId - {1}", _tr._productId, _tr._orderId));
				break;
			}
		}

		if(foundTr != null) {
			_saveTrs.trs.Remove(foundTr);
		}
		_dirty = true;
		Flush();
	}
	
	/// <summary>
	/// Removes by reference and does not set `_dirty`. The file keeps the entry until a later
	/// change sets `_dirty` and triggers a `Flush`.
	/// </summary>
	public void RemoveSavedTransaction(Transaction savedTr) {
		_saveTrs.trs.Remove(savedTr);
	}

	/// <summary>
	/// Serializes the whole list, then encrypts it with the install id as key.
	/// </summary>
	public void Flush() {
		if(!_dirty) {
			return;
		}
		
		MemoryStream ms = new MemoryStream();
		_serializer.Serialize(ms, _saveTrs);

		byte[] encrBytes = AESCrypto.EncryptString(ms.ToArray(), PridaRix.ZensaDexData.GetInstallId());
		// `File.OpenWrite` does not truncate an existing file. Deleting it first keeps bytes from
		// a longer older file from being left after the new data.
		if (File.Exists(_transactionDataFilePath)) {
			File.Delete(_transactionDataFilePath);
		}

		FileStream fs = File.OpenWrite(_transactionDataFilePath);
		fs.Write(encrBytes, 0, encrBytes.Length);
		TorchLogger.Log(string.Format("SaveTransaction: write tr.jd [size={0}]", fs.Length));
		fs.Close();

		_dirty = false;
	}
	
	/// <summary>
	/// Resets the shared transaction to `Invalid` with empty fields, ready for the next purchase.
	/// </summary>
	public void ClearTransaction() {
		_tr._state = Transaction.State.Invalid;
		_tr._orderId = string.Empty;
		_tr._productId = string.Empty;
		_tr._signature = string.Empty;
		_tr._developerPayload = string.Empty;
		_tr._originalJson = string.Empty;
	}
	
	/// <summary>
	/// The id passed as `trid` goes to the store as the developer payload. Resuming a purchase
	/// later reads it back from `_developerPayload`.
	/// </summary>
	public void PurchaseProduct(string productId, string trid) {
		GoogleIAB.purchaseProduct(productId, trid);
		// `Process_IAP` waits while the state stays `OrderStarted`. The purchase callbacks end
		// that wait by setting `Verificationg` or `OrderFailed`.
		_tr._state = Transaction.State.OrderStarted;
	}
	
	public void ConsumePurchase()	{
		GoogleIAB.consumeProduct(_tr._productId);
		_tr._state = Transaction.State.Consuming;
	}
	
	/// <summary>
	/// Accepts a result only for the product and order currently in `_tr`. Any other pair marks
	/// verification as failed.
	/// </summary>
	public void SetVerificationResult(string productId, string orderId, string trId, bool success, uint statusCode, uint addGem, uint addGold) {
		if(_tr._productId != productId || _tr._orderId != orderId) {
			_tr._state = Transaction.State.VerificationFailed;
			TorchLogger.LogError(string.Format("[IAP_LOG] fatal error!! recv invalid verification result. - {0}, {1} / {2}, {3}",
					_tr._productId, productId, _tr._orderId, orderId));
			return;
		}

		// A success grants gems when `addGem` is above zero, and otherwise gold. For example,
		// `addGem` 0 with `addGold` 500 adds 500 gold. The saved entry is removed only after the
		// player data is flushed.
		if (success) {
			if (addGem > 0) {
				ZensaDexData.Gem += addGem;
			}
			else {
				ZensaDexData.Gold += addGold;
			}
			GoldGemBPController.Instance.UpdateUI();
			ZensaDexData.Flush();
			_tr._state = Transaction.State.Verified;
			RemoveSavedTransaction(productId, orderId, trId);
		}
		else if (statusCode > 0) {
			_errorString = string.Format(TorchStringTable.Instance.GetString("not_expected_error", true), statusCode);
			_tr._state = Transaction.State.HackDetected;
			RemoveSavedTransaction(productId, orderId, trId);
		}
		else {
			_tr._state = Transaction.State.VerificationFailed;
		}
	}
	
	public Product GetProduct(string productId)	{
		if(_map.ContainsKey(productId)) {
			return _map[productId];
		}
		return null;
	}

	public bool CheckHackDevice() {
		return false;
	}

	/// <summary>
	/// Runs the full flow for a new purchase. It returns without starting anything if the product
	/// id or name is null.
	/// </summary>
	public void StartPurchaseTransaction(string productId, string trid, string productName) {
		if(productId == null || productName == null) {
			return;
		}
		StartCoroutine(Process_IAP(productId, trid, productName, null));
	}

	/// <summary>
	/// Resumes a stored purchase, skipping the store step. The payload saved with it is used again
	/// as the transaction id.
	/// </summary>
	public void FinishUncompletedPurchaseTransaction(Transaction savedTr, string productName) {
		if(savedTr == null) {
			return;
		}

		StartCoroutine(Process_IAP(savedTr._productId, savedTr._developerPayload, productName, savedTr));
	}
	
	/// <summary>
	/// Tells the player the purchase was kept to finish later. It resets the shared transaction and
	/// hides the spinner; the saved entry stays in the list.
	/// </summary>
	void showPurchaseIncompleted() {
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 2.0f);
		dialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
		dialog._textMessage.Text = TorchStringTable.Instance.GetString("purchase_save_transaction");
		dialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
		dialog._flag = ModalDialogController.MB_OK;

		Instance.ClearTransaction();
		TorchSpinner.Instance.ShowSpinner(false);
		dialog.Show(true);
	}

	void showPurchaseErrorPopup(string message) {
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 2.0f);
		dialog._btnBackground.Text = TorchStringTable.Instance.GetString("error");
		dialog._textMessage.Text = message;
		dialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
		dialog._flag = ModalDialogController.MB_OK;

		Instance.ClearTransaction();
		TorchSpinner.Instance.ShowSpinner(false);
		dialog.Show(true);
	}

	public bool IsInProcess_IAP() {
		return _inIapProcess;
	}
	
	/// <summary>
	/// Drives one purchase through order, server verification and consume. Each stage waits on
	/// `_tr`'s state and shows a dialog on failure. `_inIapProcess` is cleared on every exit.
	/// </summary>
	IEnumerator Process_IAP(string productId, string trid, string productName, Transaction savedTr) {
		_inIapProcess = true;

		if(savedTr == null) {
			Instance.PurchaseProduct(productId, trid);

			// 인앱결제 진행
			while(Instance.GetTransactionState() == Transaction.State.OrderStarted) {
				yield return new WaitForSeconds(0.1f);
			}

			// 인앱결제 실패
			if(Instance.GetTransactionState() == Transaction.State.OrderFailed) {
				TorchLogger.LogError("[IAP_LOG] purchase failed - error " + Instance._errorString);
				
				showPurchaseErrorPopup(Instance._errorString);
				_inIapProcess = false;
				yield break;
			}

			// 인앱결제 취소
			if(Instance.GetTransactionState() == Transaction.State.OrderCanceled) {
				// A cancel only resets state and hides the spinner, with no dialog shown.
				TorchLogger.LogError("[IAP_LOG] purchase canceled - error " + Instance._errorString);
				
				Instance.ClearTransaction();
				TorchSpinner.Instance.ShowSpinner(false);
				_inIapProcess = false;
				yield break;
			}

			// 인앱결제 성공
			TorchLogger.Log("[IAP_LOG] purchase OK. start verification...");
		}
		else {
			// 저장된 트랜잭션
			Instance._tr = savedTr;
		}

		// 검증서버에 상품 지급 요청
		int retryCount = 1;
		for(int i = 0; i < retryCount; i++) {
			// If the request cannot be sent, the transaction stays saved. A new purchase shows the
			// "kept for later" dialog, while a resumed one only logs.
			if(!ShopClient.Instance.SendPurchaseVerification(Instance._tr)) {
				if(savedTr == null) {
					showPurchaseIncompleted();
				}
				else {
					TorchLogger.Log(string.Format("[IAP] re-verification failed. productId - {0}, orderId - {1}", savedTr._productId, savedTr._orderId));
				}
				_inIapProcess = false;
				yield break;
			}

			// 미션(상품) 지급 응답 기다림. 현재 10초만 대기
			float elapsed = 0;
			// Keeps polling until whatever calls `SetVerificationResult` moves the state on. After
			// each poll it adds `Time.deltaTime` to `elapsed`, and gives up once the sum passes
			// 10.
			while(Instance.GetTransactionState() == Transaction.State.Verificationg) {
				yield return new WaitForSeconds(0.1f);
				elapsed += Time.deltaTime;
				if(elapsed > 10f) {
					showPurchaseIncompleted();
					_inIapProcess = false;
					yield break;
				}
			}

			// 서버검증 실패 - 통신 실패 등의 이유
			if(Instance.GetTransactionState() == Transaction.State.VerificationFailed) {
				TorchLogger.LogError("[IAP_LOG] verification failed - error " + Instance._errorString);
				
				showPurchaseIncompleted();
				_inIapProcess = false;
				yield break;
			}

			// 해킹 감지됨
			if(Instance.GetTransactionState() == Transaction.State.HackDetected) {
				TorchLogger.LogError("[IAP_LOG] verification hacked - error " + Instance._errorString);
				
				showPurchaseErrorPopup(Instance._errorString);

				Instance.ClearTransaction();
				_inIapProcess = false;
				yield break;
			}

			// 서버검증 완료 - 미션(상품) 지급됨
			if(Instance.GetTransactionState() == Transaction.State.Verified) {
				break;
			}

			yield return new WaitForSeconds(1f);
		}

		// Consuming comes after verification, so the item is granted before the store purchase is
		// used up.
		Instance.ConsumePurchase();
		TorchLogger.Log("[IAP_LOG][Android] start consume...");

		while(Instance.GetTransactionState() == Transaction.State.Consuming) {
			yield return new WaitForSeconds(0.1f);
		}

		// On a consume failure, the error is reported to the server. The saved entry is still
		// removed, because verification had already granted the item.
		if(Instance.GetTransactionState() == Transaction.State.ConsumeFailed) {
			TorchLogger.LogError("[IAP_LOG] consume failed - error " + Instance._errorString);

			ShopClient.Instance.SendLogReq(1, Instance._errorString);
			RemoveSavedTransaction(_tr._productId, _tr._orderId, _tr._developerPayload);
			showPurchaseErrorPopup(Instance._errorString);
			_inIapProcess = false;
			yield break;
		}
		
		RemoveSavedTransaction(_tr._productId, _tr._orderId, _tr._developerPayload);
		TorchLogger.Log("[IAP_LOG] consume OK, transaction success.");

		TorchSpinner.Instance.ShowSpinner(false);
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 0.5f);
		dialog._btnBackground.Text = TorchStringTable.Instance.GetString("buy");
		dialog._textMessage.Text = string.Format(TorchStringTable.Instance.GetString("buy_complete_a"), productName);
		dialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
		dialog._flag = ModalDialogController.MB_OK;
		dialog.Show(true);

		Instance.ClearTransaction();
		_inIapProcess = false;
	}

	/// <summary>
	/// Also sets the file path that `Flush` later writes to. The file is read whole, then decrypted
	/// with the install id, and `decrSize` gives how many decrypted bytes are valid. Any exception,
	/// including a missing file, is logged and returns null.
	/// </summary>
	private MemoryStream readTrDataToMemoryStream()
	{
		_transactionDataFilePath = Application.persistentDataPath + "/tr.jd";
	
		MemoryStream sourceStream = new MemoryStream();
		try
		{
			FileStream fileStream = File.OpenRead(_transactionDataFilePath);
			sourceStream.SetLength(fileStream.Length);
			fileStream.Read(sourceStream.GetBuffer(), 0, (int) fileStream.Length);
			sourceStream.Position = 0;
			TorchLogger.Log(string.Format("readTrDataToMemoryStream: load tr.jd [file size={0}][ms size={1}][ms_buf size={2}]", fileStream.Length, sourceStream.Length, sourceStream.GetBuffer().Length));
			fileStream.Close();

			int decrSize = 0;
			byte[] decrBytes = AESCrypto.DecryptString(sourceStream.ToArray(), PridaRix.ZensaDexData.GetInstallId(), ref decrSize);
			sourceStream = new MemoryStream();
			sourceStream.Write(decrBytes, 0, decrSize);
			sourceStream.Position = 0;
			return sourceStream;
		}
		catch (Exception ex)
		{
			TorchLogger.Log (string.Format ("readTrDataToMemoryStream: exception {0}", ex.Message));
			return null;
		}
	}	
	// EVENTS //////////////////////////////////////////////////////////////////////	
	void OnEnable() {
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	void OnDisable() {
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	/// <summary>
	/// Billing is ready, so purchases are allowed and init is done.
	/// </summary>
	void billingSupportedEvent() {
		TorchLogger.Log( "billingSupportedEvent" );
		_canPurchase = true;
		_isSuccess = true;
		_errorString = string.Empty;
		_inited = true;
	}
	
	/// <summary>
	/// Init still counts as done here, but `CanPurchase` stays false.
	/// </summary>
	void billingNotSupportedEvent( string error )	{
		TorchLogger.Log( "billingNotSupportedEvent: " + error );
		_canPurchase = false;
		_isSuccess = false;
		_errorString = error;
		_inited = true;
	}
	
	/// <summary>
	/// Adds only SKUs not already in `_map`, so the first info seen for an id is kept. Each
	/// unconsumed purchase is loaded into `_tr` and saved. After the loop, `_tr` holds the last one
	/// with state `Verificationg`.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus ) {
		TorchLogger.Log( "queryInventorySucceededEvent" );
		
		foreach(GoogleSkuInfo googleSkuInfo in skus) {
			if(_map.ContainsKey (googleSkuInfo.productId)) {
				continue;
			}

			Product product = new Product();
			product._id = googleSkuInfo.productId;
			product._name = googleSkuInfo.title;
			product._desc = googleSkuInfo.description;
			product._price = googleSkuInfo.price;
			_map.Add (googleSkuInfo.productId, product);
		}
		
		foreach( GooglePurchase googlePurchase in purchases ) {
			_tr._state = Transaction.State.Verificationg;
			_tr._productId = googlePurchase.productId;
			_tr._orderId = googlePurchase.orderId;
			_tr._developerPayload = googlePurchase.developerPayload;
			_tr._signature = googlePurchase.signature;
			_tr._originalJson = googlePurchase.originalJson;
			SaveTransaction();
		}

		_isSuccess = true;
		_errorString = string.Empty;
	}
	
	void queryInventoryFailedEvent( string error ) {
		TorchLogger.Log( "queryInventoryFailedEvent: " + error );
		_isSuccess = false;
		_errorString = error;
	}
	
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature ) {
		TorchLogger.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}
	
	/// <summary>
	/// Saves the purchase to disk before verification begins, so it can be resumed if verification
	/// or consume does not finish.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase ) {
		TorchLogger.Log( "purchaseSucceededEvent: " + purchase );
		_tr._state = Transaction.State.Verificationg;
		_tr._productId = purchase.productId;
		_tr._orderId = purchase.orderId;
		_tr._developerPayload = purchase.developerPayload;
		_tr._signature = purchase.signature;
		_tr._originalJson = purchase.originalJson;
		SaveTransaction();

		_isSuccess = true;
		_errorString = string.Empty;
	}
	
	/// <summary>
	/// Sets `OrderFailed`, which ends the coroutine's order wait. A store message ending in
	/// "already been purchased." is replaced with a localized string.
	/// </summary>
	void purchaseFailedEvent( string error ) {
		TorchLogger.Log( "purchaseFailedEvent: " + error );
		_tr._state = Transaction.State.OrderFailed;
		_isSuccess = false;
		_errorString = error;
		if(error.EndsWith("already been purchased.")) {
			_errorString = TorchStringTable.Instance.GetString("already_purchased_product");
		}
	}
	
	/// <summary>
	/// Moves the state past `Consuming`, letting `Process_IAP` finish with the success dialog.
	/// </summary>
	void consumePurchaseSucceededEvent( GooglePurchase purchase ) {
		TorchLogger.Log( "consumePurchaseSucceededEvent: " + purchase );
		_tr._state = Transaction.State.ConsumeSucceeded;
		_isSuccess = true;
		_errorString = string.Empty;
	}
	
	void consumePurchaseFailedEvent( string error ) {
		TorchLogger.Log( "consumePurchaseFailedEvent: " + error );
		_tr._state = Transaction.State.ConsumeFailed;
		_isSuccess = false;
		_errorString = error;
	}
}
