/*
 * Picks one of three icons by sliding the button material's texture offset across a strip split
 * into thirds, by class type 1 to 3; any other value leaves the offset unchanged.
 */
using UnityEngine;

public class ClassIconSelector : MonoBehaviour {
	public void Show(uint classType) {
		UIButton icon = transform.GetComponent<UIButton>();
		if (null == icon) {
			return;
		}

		Material mat = icon.renderer.material;
		switch (classType) {
		case 1:
			mat.SetTextureOffset("_MainTex", new Vector2(0.3333333f, 0.0f));
			break;
		case 2:
			mat.SetTextureOffset("_MainTex", new Vector2(0.0f, 0.0f));
			break;
		case 3:
			mat.SetTextureOffset("_MainTex", new Vector2(0.6666667f, 0.0f));
			break;
		}
		
	}
}
