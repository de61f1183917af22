// Stand-in for the EZ GUI library's sprite classes (SpriteRoot, SpriteBase, AutoSpriteBase, SimpleSprite):
// plain data (size, colour, material, camera, truncation, hidden flag), nothing is drawn.
using UnityEngine;

public abstract class SpriteRoot : MonoBehaviour
{
	public enum ANCHOR_METHOD
	{
		MIDDLE_RIGHT
	}

	public float width;
	public float height;
	public Color color = Color.white;
	public Camera renderCamera;
	public ANCHOR_METHOD anchor;
	public Material material;

	// Fractions of the sprite left visible by the Truncate* calls (1 = whole).
	public float truncateRight = 1f;
	public float truncateLeft = 1f;
	public float truncateTop = 1f;

	[SerializeField]
	protected bool m_hidden;

	public Color Color
	{
		get { return color; }
		set { SetColor(value); }
	}

	public virtual Camera RenderCamera
	{
		get { return renderCamera; }
		set { renderCamera = value; }
	}

	public virtual void SetColor(Color c)
	{
		color = c;
	}

	public void SetSize(float width, float height)
	{
		this.width = width;
		this.height = height;
	}

	public void SetAnchor(ANCHOR_METHOD a)
	{
		anchor = a;
	}

	public void SetMaterial(Material mat)
	{
		material = mat;
	}

	public virtual void Hide(bool tf)
	{
		m_hidden = tf;
	}

	public bool IsHidden()
	{
		return m_hidden;
	}

	public void TruncateRight(float pct)
	{
		truncateRight = Mathf.Clamp01(pct);
	}

	public void TruncateLeft(float pct)
	{
		truncateLeft = Mathf.Clamp01(pct);
	}

	public void TruncateTop(float pct)
	{
		truncateTop = Mathf.Clamp01(pct);
	}
}

public abstract class SpriteBase : SpriteRoot
{
}

public abstract class AutoSpriteBase : SpriteBase
{
}

public class SimpleSprite : SpriteRoot
{
}
