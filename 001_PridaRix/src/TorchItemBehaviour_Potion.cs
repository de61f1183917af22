/*
 * Offline, a potion plays a random use sound at the player and restores a percentage of max HP or
 * mana by category, then consumes one through the base Use. Online, it only sends a use request.
 */
using UnityEngine;
using TorchItemDef;

public class TorchItemBehaviour_Potion : TorchItemBehaviour
{
	public AudioClip[] _useSounds;
	
	public override void Use( TorchCharacterController charController ){
		if( Network.Instance._offlineMode == true )
		{
			if( null != _useSounds && _useSounds.Length > 0  ){
				AudioManager.Instance.Play3DSound( _useSounds[UnityEngine.Random.Range(0,_useSounds.Length)], ObjectManager.Instance.GetLocalPC().position, 1.0f, 1.0f, 0.0f );
			}
			
			// Example: a base of 30 with AddPotionPer 0.1 gives 40, restoring 40 percent of the
			// maximum.
			float addVal = _itemData.unionValueMin + PridaRix.ZensaDexData.AddPotionPer * 100.0f; // recover hp/mp %
			if( _itemData.category == TorchItemDef.ItemCategory.HealthPotion ){
				float hp = charController._MaxHP * (addVal/100.0f);
				charController.AddHP( hp );
			}else if( _itemData.category == TorchItemDef.ItemCategory.ManaPotion ){
				float mp = charController._MaxMana * (addVal/100.0f);
				charController.AddMana( mp );
			}
			
			base.Use( charController );
		}
		else
		{
			Network.Instance.SendUseItem (0, _itemData.category, _itemData.id, 1);
		}
	}
}
