/*
 * Shows or hides the child named "UI_NewAnim" on each enable to match the skill, inventory or chat
 * dirty flag picked by the inspector switches. While that child stays active, a coroutine keeps
 * pulsing its scale.
 */
using UnityEngine;
using System.Collections;

public class InvenSkillNewMark : MonoBehaviour
{
	public bool _checkInven = false;
	public bool _checkSkill = false;
	public bool _checkChatting = false;
	
	Transform _markObj = null;
	
	void OnEnable()
	{
		_markObj = UnityUtil.FindChild( transform, "UI_NewAnim" );
		
		if( null != _markObj )
		{
			// Each check overwrites the visibility set by the one before it, so with several
			// switches on, the last enabled one decides: chat over inventory over skill.
			if( _checkSkill )
			{
				_markObj.gameObject.SetActiveRecursively( PridaRix.ZensaDexData.DirtySkill );
			}
			
			if( _checkInven )
			{
				_markObj.gameObject.SetActiveRecursively( PridaRix.ZensaDexData.DirtyInven );
			}
			
			if( _checkChatting &&
				null != MenuManager.Instance )
			{
				ChatController dialog = MenuManager.Instance._chatDialog.GetComponent<ChatController>();
				_markObj.gameObject.SetActiveRecursively( dialog.Dirty );
			}
			
			if( _markObj.gameObject.active )
			{
				base.StartCoroutine(	"Process_Scaler"	);
			}
		}
	}
	
	IEnumerator Process_Scaler()
	{
		// The loop ends once the mark is hidden or destroyed. Each cycle waits 2 s, grows the mark
		// from 1 to 1.5 over 0.3 s, and 0.1 s later starts shrinking it back to 1.
		while( null != _markObj && _markObj.gameObject.active )
		{
			yield return new WaitForSeconds(2);
			
			AnimateScale.Do( _markObj.gameObject, EZAnimation.ANIM_MODE.FromTo, Vector3.one, Vector3.one * 1.5f, EZAnimation.cubicOut, 0.3f , 0.0f );
			
			yield return new WaitForSeconds(0.1f);
			
			AnimateScale.Do( _markObj.gameObject, EZAnimation.ANIM_MODE.FromTo, Vector3.one * 1.5f, Vector3.one, EZAnimation.cubicOut, 0.3f , 0.0f );
		}
	}
}
