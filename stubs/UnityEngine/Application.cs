// Stand-in for the Unity engine (not Unity's code): Application, Screen, Debug, Handheld, SystemLanguage, KeyCode, HideFlags, LayerMask.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>The app's folders and URL opening.</summary>
	public static class Application
	{
		/// <summary>Folder for data kept between runs (EngineHost.SetFolders sets it).</summary>
		public static string persistentDataPath { get; internal set; } = Path.Combine(AppContext.BaseDirectory, "PersistentData");

		/// <summary>Folder of the files shipped with the app (EngineHost.SetFolders sets it).</summary>
		public static string streamingAssetsPath { get; internal set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

		/// <summary>The phone would open the URL: prints it and records it in the device stand-in's calls.</summary>
		public static void OpenURL(string url)
		{
			wj.utils.UBridge.Record("openURL " + url);
		}
	}

	/// <summary>The screen size in pixels (EngineHost.SetScreen sets it; a portrait phone by default).</summary>
	public static class Screen
	{
		public static int width { get; internal set; } = 720;
		public static int height { get; internal set; } = 1280;
	}

	/// <summary>Logging: prints to standard output.</summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(Message(message));
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("[warning] " + Message(message));
		}

		public static void LogError(object message)
		{
			Console.WriteLine("[error] " + Message(message));
		}

		static string Message(object message)
		{
			return message == null ? "Null" : message.ToString();
		}
	}

	/// <summary>Phone hardware.</summary>
	public static class Handheld
	{
		/// <summary>Prints and records "vibrate" in the device stand-in's calls.</summary>
		public static void Vibrate()
		{
			wj.utils.UBridge.Record("vibrate");
		}
	}

	/// <summary>Languages (the ones the game names, with the engine's values).</summary>
	public enum SystemLanguage
	{
		Chinese = 6,
		English = 10,
	}

	/// <summary>Keys (the ones the game names, with the engine's values).</summary>
	public enum KeyCode
	{
		None = 0,
		Escape = 27,
	}

	/// <summary>Object visibility flags (the ones the game names).</summary>
	[Flags]
	public enum HideFlags
	{
		None = 0,
		HideInHierarchy = 1,
	}

	/// <summary>Layers by name.</summary>
	public struct LayerMask
	{
		static readonly Dictionary<string, int> sLayers = new Dictionary<string, int>
		{
			{ "Default", 0 },
			{ "TransparentFX", 1 },
			{ "Ignore Raycast", 2 },
			{ "Water", 4 },
			{ "UI", 5 },
		};
		static int sNextUserLayer = 8;

		/// <summary>
		/// The built-in layers have their engine numbers; any other name is a user layer, given the next
		/// free number from 8 the first time it is asked for (a project defines its layers; this one
		/// defines them when they are first used). -1 for an empty name or when all 32 layers are taken.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			int layer;
			if (string.IsNullOrEmpty(layerName))
				return -1;
			if (sLayers.TryGetValue(layerName, out layer))
				return layer;
			if (sNextUserLayer > 31)
				return -1;
			layer = sNextUserLayer++;
			sLayers.Add(layerName, layer);
			return layer;
		}
	}
}
