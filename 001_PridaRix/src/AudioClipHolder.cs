/*
 * Lets a game object carry an audio clip assigned in the inspector.
 */
using UnityEngine;

public class AudioClipHolder : MonoBehaviour {
	public AudioClip _clip;
}
