/*
 * Each LateUpdate, moves this object to the parent's position plus an offset, optionally rotated
 * by the parent's rotation.
 */
using UnityEngine;

public class FollowParent : MonoBehaviour {
	public Transform	_parent;
	public Vector3		_offset;
	public bool			_applyParentRotation	= true;
	
	void LateUpdate () 
	{
		if( null != _parent )
		{
			if( _applyParentRotation ) transform.position = _parent.position + _parent.rotation * _offset;
			else 						transform.position = _parent.position + _offset;
		}
	}
}
