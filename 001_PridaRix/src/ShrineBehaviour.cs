/*
 * A shrine that a player character can use once the base Use accepts it. It fully restores that
 * character's health or mana, depending on _shrineType, and hides its water mesh after the opening
 * clip's length.
 */
using UnityEngine;
using System.Collections;
using obritia.Game;

public class ShrineBehaviour : BgObjBehaviour 
{
	[System.Serializable]
	public enum eShrineType 
	{
		Health		= 0,
		Mana		= 1,
	}

	public eShrineType			_shrineType = eShrineType.Health;
	public SkinnedMeshRenderer	_shrineWaterRenderer;

	public override bool Use(Transform pcChar)
	{
		if (base.Use(pcChar) == false) return false;

		TorchCharacterController tcc = pcChar.GetComponent<TorchCharacterController>();
		// Only player characters are accepted, but the base Use has already run by this point.
		if (null == tcc || tcc._isPC == false) return false;
		
		StartCoroutine("Process_Disappear");
		
		// 체력, 마나 회복
		if (_shrineType == eShrineType.Health)
			tcc.AddHP(float.MaxValue);
		else if (_shrineType == eShrineType.Mana)
			tcc.AddMana(float.MaxValue);
		
		return true;
	}

	IEnumerator Process_Disappear()
	{
		// Waits for the length of _openingClip's animation state.
		yield return new WaitForSeconds(animation[_openingClip.name].length);
		_shrineWaterRenderer.enabled = false;
	}
}
