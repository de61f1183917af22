/*
 * Plays a sprite-sheet animation by moving the material's texture offset across a tilesX by tilesY
 * grid for duration seconds, and then destroys the object. Start first shifts and turns the
 * object, then runs the coroutine, which sets the tile scale once and changes the offset every
 * frame.
 */
using UnityEngine;
using System.Collections;

public class AnimateTextureHandler : MonoBehaviour
{
    public float duration;
    public int tilesX;
    public int tilesY;

	public Vector3 spawnOffset = Vector3.zero;
	public float spawnEulerRotY = 90f;
	
	Vector2 currTextureOffset = Vector2.zero;
	
	// Called when the script is enabled.
	void Start()
	{
		// spawnOffset is in the object's local frame, so it is rotated before it is added.
		transform.position += transform.rotation * spawnOffset;
		transform.rotation = Quaternion.Euler(0f, spawnEulerRotY, 0f) * transform.rotation;
		
		StartCoroutine("Animate_Texture");
	}
	
	// Animates the texture.
	IEnumerator Animate_Texture()
	{
		float accumTime = 0f;

		float stepOffsetX	= 1f / tilesX;
		float stepOffsetY	= 1f / tilesY;
		// Each tile is shown for this many seconds. For example, tilesX=4, tilesY=2 and duration=2
		// give 2*0.25*0.5 = 0.25s per tile, so all eight tiles fit in the duration.
		float animateStep   = duration * stepOffsetX * stepOffsetY;
		
		float textureSetTime	= 0f;
		
		int currTileX = 0;
		int currTileY = tilesY - 1;	// 위부터 시작.
		
		transform.renderer.material.mainTextureScale = new Vector2(stepOffsetX, stepOffsetY);
		
		currTextureOffset.x	= 0f;
		currTextureOffset.y = currTileY * stepOffsetY;			
			
		while ( accumTime < duration )
		{	
			transform.renderer.material.mainTextureOffset = currTextureOffset;
			
			yield return null;
			
			accumTime += Time.deltaTime;
			
			if (accumTime - textureSetTime > animateStep)
			{
				if (currTileX == tilesX - 1)
				{
					currTileX = 0;
					// At the end of a row the column wraps to 0 and the row moves down, clamped at
					// 0.
					currTileY = Mathf.Max(currTileY - 1, 0);
				}
				else
				{
					currTileX++;
				}
				
				currTextureOffset.x	= currTileX * stepOffsetX;
				currTextureOffset.y = currTileY * stepOffsetY;
				textureSetTime = accumTime;
			}
		}
		
		Destroy(transform.gameObject);
	}
}
