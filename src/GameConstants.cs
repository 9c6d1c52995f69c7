using UnityEngine;

public static class GameConstants {

	/// <summary>
	/// Adds an AudioSource that plays the given clip to the object and returns it.
	/// </summary>
	public static AudioSource CreateAudioSource (AudioClip clip, GameObject owner) {
		AudioSource source = owner.AddComponent<AudioSource> ();
		source.clip = clip;
		return source;
	}
}
