using UnityEngine;

public class UnityUtil {
	// depth-first search of the whole tree below parent; null when no child has that name.
	public static Transform FindChild(Transform parent, string name) {
		if (parent == null) {
			return null;
		}
		for (int i = 0; i < parent.childCount; i++) {
			Transform child = parent.GetChild(i);
			if (child.name == name) {
				return child;
			}
			Transform found = FindChild(child, name);
			if (found != null) {
				return found;
			}
		}
		return null;
	}

	// shows or hides every child of parent (with their children), parent itself stays as it is.
	public static void ShowChildren(Transform parent, bool isShow) {
		for (int i = 0; i < parent.childCount; i++) {
			parent.GetChild(i).gameObject.SetActiveRecursively(isShow);
		}
	}
}
