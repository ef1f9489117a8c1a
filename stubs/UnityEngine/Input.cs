// Stand-in for the Unity engine (not Unity's code): Input, the key releases that the host sends.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Keyboard input: EngineHost.KeyUp releases a key for the next frame.</summary>
	public static class Input
	{
		private static readonly HashSet<KeyCode> sNextFrame = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> sThisFrame = new HashSet<KeyCode>();

		/// <summary>True during the frame in which the key was released.</summary>
		public static bool GetKeyUp(KeyCode key)
		{
			return sThisFrame.Contains(key);
		}

		internal static void Release(KeyCode key)
		{
			sNextFrame.Add(key);
		}

		internal static void BeginFrame()
		{
			sThisFrame.Clear();
			sThisFrame.UnionWith(sNextFrame);
			sNextFrame.Clear();
		}

		internal static void EndFrame()
		{
			sThisFrame.Clear();
		}

		internal static void Clear()
		{
			sNextFrame.Clear();
			sThisFrame.Clear();
		}
	}
}
