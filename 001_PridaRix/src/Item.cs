/*
 * Drives a dropped item from spawn to pickup and use. SetDroppedItemMesh starts a coroutine that
 * hides the item, plays a random drop animation on the dropper, lands the item on the ground and
 * re-enables its trigger collider. OnTriggerEnter then lets the local player pick it up, locally
 * when offline or by a server request otherwise. Subclasses override Use, DisplayItemName,
 * SetRandomOption and DestroyItem.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

using TorchItemDef;


/////////////////////////////////////////////////////////////////////////
/////////////////////////////////////////////////////////////////////////
// class item base

public class TorchItemBehaviour : MonoBehaviour 
{
	[System.Serializable]
	public class ItemClientContext{
		public ItemType itemId;			//item id for identifying item itself.. important
		public AudioClip itemFlySound;	//sound occurred when item flying
		public AudioClip itemDropSound;
		/// <summary>
		/// Playback speed of the chosen drop animation, so it also shortens or lengthens the
		/// flight.
		/// </summary>
		public float itemDropSpeed;
	}
	
	//item attributes
	public ItemClientContext _clientContext = new ItemClientContext();
	/// <summary>
	/// Degrees per second around the local x axis, applied in Update only while the item is
	/// falling.
	/// </summary>
	public float _dropSpinSpeed = 2400.0f;
	
	public ItemData _itemData;						// ref to read only common data
	
    /// <summary>
    /// Static: set once by the first item to run Start and shared by every item.
    /// </summary>
    protected static UIRootController _uiController = null;
    public Transform _itemDropper;	
	
	//individual variable
	private Vector3 _itemDropFailSafePos = Vector3.zero;
	private bool _isDroppingToGround = false;
    /// <summary>
    /// Stays -1 until the server assigns an id; no pickup request is sent while it is negative.
    /// </summary>
    private int _serverItemId = -1;
	private Transform _itemOwner;
	private bool _publicItem;
	
	
	/// <summary>
	/// Without a config instance the component disables itself and skips loading its item data.
	/// </summary>
	void Awake(){
        if( null == JDConfig.Instance ){
            enabled = false;
            return;
        }
		//load this item data using item id
		_itemData = TorchItemManager.Instance.GetItemData( _clientContext.itemId );
	}
	
	protected virtual void Start() {
        if( null == _uiController ){
            Camera curCam = UIManager.instance.uiCameras[0].camera;
            if( null == curCam ){
                DebugConsole.LogError("invalid ui camera setting");
                return;
            }
            _uiController = curCam.GetComponent<UIRootController>();
		}
	}
	
	/////////////////////////////////////////////////////////////////////////
	// api control func
	public void SetDropFailSafePos( Vector3 pos ){
		_itemDropFailSafePos = pos;
	}

	
    public void SetServerItemId( int serverItemId, bool publicItem ){ _serverItemId = serverItemId; _publicItem = publicItem; } // server offline mode해제시 딜레이중에 유저가 드랍된 아이템을 확인했을때 게임이 멈추는 버그해결용
    public int GetServerItemId() { return _serverItemId; }	

	public void SetOwner( Transform ownerChar ){
		_itemOwner = ownerChar;
		transform.parent = ownerChar;
	}
	
	public void SetDroppedItemMesh( Quaternion localRot, int spawnIndex ){		
		StartCoroutine( ProcessSpawn(localRot, spawnIndex ) );
	}
	
	IEnumerator ProcessSpawn( Quaternion localRot, int spawnIndex ){
		// turnoff visualization until arrival of item to ground
		transform.collider.enabled = false;
		ParticleRenderer particleRenderer = transform.GetComponentInChildren<ParticleRenderer>();
		if( null != particleRenderer )
			particleRenderer.enabled = false;
		Light shiningLight = transform.GetComponentInChildren<Light>();
		if( null != shiningLight)
			shiningLight.enabled = false;
		MeshRenderer renderer = transform.GetComponentInChildren<MeshRenderer>();
		if( null != renderer )
			renderer.enabled = false;
		
		// anim
		if( spawnIndex != 0 )
			yield return new WaitForSeconds( spawnIndex * 0.15f );
		
		if( null != renderer )
			renderer.enabled = true;
		
		PlaySound( _clientContext.itemFlySound, 1.5f );
		// Without a dropper the item stays visible, but its collider, particles and light remain
		// off.
		if( null == _itemDropper ){
			DebugConsole.LogWarning( "you should attach item dropper" );
			yield break;
		}
			
		// select random animation
		int animIndex = UnityEngine.Random.Range(0, _itemDropper.animation.GetClipCount() );
		int index = 0;
		float animDuration = 0.0f;
		float animSpeed =_clientContext.itemDropSpeed;
		foreach( AnimationState anim in _itemDropper.animation ){
			if( index == animIndex ){
				anim.speed = animSpeed;
				animDuration = anim.length / animSpeed;
				_itemDropper.animation.Play(anim.name);
				break;	
			}
			++index;
		}
		
		Quaternion originalRot = localRot;
		_isDroppingToGround = true;
		Vector3 originalPos = transform.position;
		float accumTime = 0.0f;
		while( accumTime < animDuration ){
			yield return null;
			accumTime += Time.deltaTime;
			// The dropper's animated local position is applied each frame as an offset from the
			// start point.
			transform.position = originalPos + _itemDropper.localPosition;
		}
				
		_itemDropper.animation.Stop();
		PlaySound( _clientContext.itemDropSound, 1.0f );
		
		// Find ground
		RaycastHit hit;
		// Casts down from 2 units above for up to 10 units against background layers. The item
		// sits 0.1 above the hit, or 0.1 above the fail-safe point on a miss.
		if( Physics.Raycast( transform.position + 2.0f*Vector3.up, Vector3.down, out hit, 10.0f, TorchCharacterController.bgLayerMask ) ){				
			transform.position = hit.point + 0.1f*Vector3.up;
		}else{
			transform.position = _itemDropFailSafePos + 0.1f*Vector3.up;
		}
		transform.localRotation = originalRot;		
		_isDroppingToGround = false;
		

		if( null != particleRenderer )
			particleRenderer.enabled = true;
		if( null != shiningLight )
			shiningLight.enabled = true;
		
		// Show item name only dropped client 
		DisplayItemName();
		
		yield return new WaitForSeconds( 0.15f );
		transform.collider.enabled = true;
	}
            
	public virtual void DisplayItemName(){}
	
	/// <summary>
	/// Order matters: the item is parented first, Use runs while it still exists, and DestroyItem
	/// runs last to unparent it and return it to its pool or destroy it. Gold shows no pickup
	/// message.
	/// </summary>
	public void PickedUp( Transform pickUpChar ){
		SetOwner( pickUpChar );
		transform.collider.enabled = false;
		_uiController.DisappearItemName( transform, pickUpChar );
		if( (pickUpChar == ObjectManager.Instance.GetLocalPC() ) && (_itemData.category != ItemCategory.Gold ) )
			_uiController.ShowItemPickUpMsg( _itemData );
		
		if( _itemData.useImmediate ){
			this.Use( pickUpChar.GetComponent<TorchCharacterController>() );
		}
			
		DestroyItem();
	}
	
	protected void PlaySound( AudioClip sound, float volumeScale ){
		if( null == sound )
			return;
		AudioManager.Instance.Play3DSound( sound, transform.position, volumeScale, UnityEngine.Random.Range(0.98f, 1.02f), 0.0f );
	}
	
	/////////////////////////////////////////////////////////////////////////
	// UnityEngine callback
	private void OnTriggerEnter( Collider other ){		
		// only player can pick up item
		Transform localPC = ObjectManager.Instance.GetLocalPC();
		if( other.gameObject.transform != localPC )
			return;
		
		TorchPCLocalController pcController = localPC.GetComponent<TorchPCLocalController>();
		if( pcController as TorchPCLocalController ){
			if( true == Network.Instance._offlineMode ) // 20일 2.6버전 업데이트. offline mode 에서도 self본인에게 간 형체가 있는 인벤용 아이템에게만 인벤아이템 생성패킷응답옴 이건클라에서 처리
				pcController.PickUpItem( this, 0 );
			else
			{
				if( GetServerItemId() >= 0 )
				{
					// send to server
					Network.Instance.SendPickUpItemReq( (uint)GetServerItemId(), _itemData.id );
					// Disabled after sending so further trigger contacts do not repeat the
					// request.
					collider.enabled=false;
				}
			}
		}
	}	
	
	// Right click using tem, 아이템 우클릭시 나오게됨
	public virtual void Use( TorchCharacterController charController ){
		// A positive stack loses one and the UI icon updates. When the count reads zero, including
		// a count already zero on entry, a local PC removes the item.
		obritia.Game.JDSaveData_v1.PerItemInfo itemInfo = PridaRix.ZensaDexData.GetSelCharItem( _clientContext.itemId );
		if( null == itemInfo )
			return;
		
		if( itemInfo.stackCount > 0 ){
			itemInfo.stackCount -=1;
			PridaRix.ZensaDexData.SetDirty();
			
			// 캐릭터 상태 아이콘 업데이트
			charController.Update_ItemUI( (TorchItemDef.ItemType)itemInfo.itemType, (int)itemInfo.stackCount, true );
		}
		
		if( itemInfo.stackCount == 0 ){
			TorchPCLocalController PC = charController as TorchPCLocalController;
			if( PC as TorchPCLocalController ){
				PC.RemoveItem( (TorchItemDef.ItemType)itemInfo.itemType );
			}
		}
		
		// always flush after using item.
		if( JDConfig.Instance._inGameSaveAlways == true )
			PridaRix.ZensaDexData.Flush();
	}
	
	public virtual void DestroyItem(){
		if( _itemOwner ){
			transform.parent = null;
			_itemOwner = null;
		}
		
	    // Pooled items go back to the pool registered for their type; items without one are
	    // destroyed.
	    GameObjectPool pool = TorchItemManager.Instance.GetItemPool(_itemData.id);
		
	    if( null != pool )
	        pool.Destroy( this.gameObject );
	    else
	        GameObject.Destroy(this.gameObject);			
		
	}
	
	public virtual void SetRandomOption(){}
	
	// api func
	/////////////////////////////////////////////////////////////////////////
	
	/////////////////////////////////////////////////////////////////////////
	// message from Unity
	void Update () {
		if( _isDroppingToGround ){
			transform.Rotate( _dropSpinSpeed*Time.deltaTime, 0.0f, 0.0f, Space.Self );
		}
	}
}
