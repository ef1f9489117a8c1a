// Stand-in for the Unity engine (not Unity's code): AudioClip and AudioSource. Nothing is heard; play time is kept.
using System;

namespace UnityEngine
{
	/// <summary>A sound; the art is missing, so each clip is a blank second.</summary>
	public class AudioClip : Object
	{
		/// <summary>Length in seconds.</summary>
		public float length
		{
			get { return 1f; }
		}
	}

	/// <summary>Plays a clip: it is playing from its start for the clip's length, for ever when looping, until Stop.</summary>
	public class AudioSource : Behaviour
	{
		float mVolume = 1f;
		bool mStarted;
		float mStartTime;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		/// <summary>Silences the source; it still plays.</summary>
		public bool mute { get; set; }

		/// <summary>From 0 to 1.</summary>
		public float volume
		{
			get { return mVolume; }
			set { mVolume = Mathf.Clamp01(value); }
		}

		/// <summary>Starts the clip from its beginning now.</summary>
		public void Play()
		{
			PlayDelayed(0f);
		}

		/// <summary>Starts the clip after delay seconds; it counts as playing from now.</summary>
		public void PlayDelayed(float delay)
		{
			mStarted = true;
			mStartTime = Time.time + Math.Max(0f, delay);
		}

		public void Stop()
		{
			mStarted = false;
		}

		public bool isPlaying
		{
			get
			{
				if (!mStarted || clip == null)
					return false;
				return loop || Time.time < mStartTime + clip.length;
			}
		}
	}
}
