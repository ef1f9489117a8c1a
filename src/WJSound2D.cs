using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 2D sound effects: one AudioSource per sound id on one object that is kept across scenes; clips
/// come from Resources "Sound/&lt;Name&gt;". Mute silences what plays now and what plays later.
/// </summary>
public class WJSound2D : MonoBehaviour
{
	private static WJSound2D sInstance = null;
	private static WJSound2D Instance
	{
		get {
			if (sInstance == null) {
				GameObject go = new GameObject ("WJSound2D");
				DontDestroyOnLoad (go);
				sInstance = go.AddComponent<WJSound2D> ();
			}
			return sInstance;
		}
	}

	private static bool sMute = false;
	public static bool Mute
	{
		get {
			return sMute;
		}
		set {
			sMute = value;
			if (sInstance != null) {
				foreach (AudioSource source in sInstance.mSources.Values) {
					source.mute = sMute;
				}
			}
		}
	}

	private Dictionary<string, AudioSource> mSources = new Dictionary<string, AudioSource> ();

	/// <summary>
	/// Plays the clip under the id after delay seconds; playing an id again restarts it.
	/// </summary>
	public static void PlayEffect(string id, string clipName, bool loop, float volume, float delay)
	{
		AudioSource source;
		if (!Instance.mSources.TryGetValue (id, out source)) {
			source = Instance.gameObject.AddComponent<AudioSource> ();
			Instance.mSources.Add (id, source);
		}
		source.clip = Resources.Load<AudioClip> ("Sound/" + clipName);
		source.loop = loop;
		source.volume = volume;
		source.mute = sMute;
		if (delay > 0f) {
			source.PlayDelayed (delay);
		} else {
			source.Play ();
		}
	}

	public static bool IsPlaying(string id)
	{
		AudioSource source;
		return sInstance != null && sInstance.mSources.TryGetValue (id, out source) && source.isPlaying;
	}

	public static void StopEffect(string id)
	{
		AudioSource source;
		if (sInstance != null && sInstance.mSources.TryGetValue (id, out source)) {
			source.Stop ();
		}
	}

	public static void StopAllEffect()
	{
		if (sInstance != null) {
			foreach (AudioSource source in sInstance.mSources.Values) {
				source.Stop ();
			}
		}
	}
}
