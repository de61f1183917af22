using UnityEngine;
using System.Collections.Generic;

// loads the textures of an object's renderers up front, so the first use in play does not stall
public class AssetGPUPreLoader : MonoBehaviour
{
	private List<Texture>	_preloadedTextures = new List<Texture>();

	public void PreLoadObject( GameObject obj )
	{
		if( null == obj )
			return;

		Renderer[] renderers = obj.GetComponentsInChildren<Renderer>();
		foreach( Renderer r in renderers )
		{
			foreach( Material mat in r.sharedMaterials )
			{
				if( null != mat && null != mat.mainTexture && !_preloadedTextures.Contains( mat.mainTexture ) )
					_preloadedTextures.Add( mat.mainTexture );
			}
		}
	}
}
