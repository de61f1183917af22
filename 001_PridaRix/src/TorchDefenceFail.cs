/*
 * When triggered, sets active to false on the game object of each TorchTrigger returned by
 * FindObjectsOfType and each ActivateTrigger returned by FindSceneObjectsOfType.
 */
using UnityEngine;
using System;

public class TorchDefenceFail : MonoBehaviour
{
	public void OnTriggered(object triggerObject)
	{
		// disable
		{
			UnityEngine.Object[] objs = FindObjectsOfType(typeof(TorchTrigger));
			
			foreach( UnityEngine.Object obj in objs )
			{
				TorchTrigger trigger = obj as TorchTrigger;
				
				trigger.gameObject.active = false;
			}
		}
		{
			UnityEngine.Object[] objs = FindSceneObjectsOfType(typeof(ActivateTrigger));
			
			foreach( UnityEngine.Object obj in objs )
			{
				ActivateTrigger trigger = obj as ActivateTrigger;
				
				trigger.gameObject.active = false;
			}
		}
	}
}
