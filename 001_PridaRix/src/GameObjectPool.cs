using UnityEngine;
using System.Collections.Generic;

// keeps deactivated copies of a prefab to reuse them instead of Instantiate/Destroy
public class GameObjectPool
{
	private Transform			_prefab;
	private Transform			_parent;
	private bool				_setActiveRecursively;
	private List<GameObject>	_availableObjs;
	private List<GameObject>	_allObjs;

	public int numAvailable
	{
		get
		{
			_availableObjs.RemoveAll( delegate( GameObject obj ) { return null == obj; } );
			return _availableObjs.Count;
		}
	}

	public GameObjectPool( Transform prefab, uint initialCapacity, Transform parent, bool setActiveRecursively )
	{
		_prefab					= prefab;
		_parent					= parent;
		_setActiveRecursively	= setActiveRecursively;
		_availableObjs			= new List<GameObject>( (int)initialCapacity );
		_allObjs				= new List<GameObject>( (int)initialCapacity );
	}

	// an available object, or a new one when none is left
	public GameObject Spawn( Vector3 position, Quaternion rotation )
	{
		GameObject obj = null;
		while( _availableObjs.Count > 0 && null == obj )
		{
			obj = _availableObjs[_availableObjs.Count - 1];
			_availableObjs.RemoveAt( _availableObjs.Count - 1 );
		}

		if( null == obj )
		{
			Transform newObj = Object.Instantiate( _prefab, position, rotation ) as Transform;
			if( null == newObj )
				return null;

			obj = newObj.gameObject;
			_allObjs.Add( obj );
		}
		else
		{
			obj.transform.position = position;
			obj.transform.rotation = rotation;
			SetActive( obj, true );
		}

		if( null != _parent )
			obj.transform.parent = _parent;

		return obj;
	}

	// false when the object does not come from this pool
	public bool Destroy( GameObject obj )
	{
		if( null == obj || !_allObjs.Contains( obj ) )
			return false;

		if( !_availableObjs.Contains( obj ) )
		{
			SetActive( obj, false );
			_availableObjs.Add( obj );
		}

		return true;
	}

	void SetActive( GameObject obj, bool active )
	{
		if( _setActiveRecursively )
			obj.SetActiveRecursively( active );
		else
			obj.active = active;
	}
}
