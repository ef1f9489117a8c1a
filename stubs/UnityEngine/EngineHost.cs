// Stand-in for the Unity engine (not Unity's code): EngineHost, the host hooks. These are not Unity
// API: they let a host program (the example, the tests) do the engine's and the player's part: set the
// screen and folders, register scene builders, run frames, send pointer and key input, reset the world.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	/// <summary>Host hooks, not Unity API: drives the stand-in engine.</summary>
	public static class EngineHost
	{
		/// <summary>The length of one frame: the loop runs at 60 frames a second.</summary>
		internal const float FrameSeconds = 1f / 60f;

		private static readonly int sDefaultScreenWidth;
		private static readonly int sDefaultScreenHeight;

		private static readonly Dictionary<string, Action> sScenes = new Dictionary<string, Action>();
		private static readonly List<Action> sNextFrame = new List<Action>();
		private static string sPendingScene;
		private static long sFrames;

		/// <summary>Exceptions thrown by game code that the engine caught (and logged) to go on, as Unity does.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		/// <summary>The Resources folder Resources.Load reads (default: Resources beside the program).</summary>
		public static string ResourcesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

		static EngineHost()
		{
			// Runs before any use of EngineHost, so before SetScreen: the screen's size is still its default.
			sDefaultScreenWidth = Screen.width;
			sDefaultScreenHeight = Screen.height;
		}

		#region Setup

		/// <summary>The screen size in pixels.</summary>
		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		/// <summary>
		/// Application.persistentDataPath and streamingAssetsPath; creates the persistent folder and reads the
		/// PlayerPrefs kept there.
		/// </summary>
		public static void SetFolders(string persistentDataPath, string streamingAssetsPath)
		{
			Directory.CreateDirectory(persistentDataPath);
			Application.persistentDataPath = persistentDataPath;
			Application.streamingAssetsPath = streamingAssetsPath;
			PlayerPrefs.Reload();
		}

		/// <summary>The builder that makes a scene's root objects when SceneManager.LoadScene(name) loads it.</summary>
		public static void RegisterScene(string name, Action builder)
		{
			sScenes[name] = builder;
		}

		#endregion

		#region Frames

		/// <summary>
		/// One frame: the clock advances by 1/60 s; the actions queued for this frame; Start of new scripts;
		/// Update; the Invokes that are due; LateUpdate; the destroys that are due; a requested scene load.
		/// </summary>
		public static void Frame()
		{
			sFrames++;
			Time.time = (float)(sFrames / 60.0);
			Time.deltaTime = FrameSeconds;
			Input.BeginFrame();
			Action[] actions = sNextFrame.ToArray();
			sNextFrame.Clear();
			foreach (Action action in actions)
			{
				Guard(action);
			}
			MonoBehaviour.RunStarts();
			MonoBehaviour.RunUpdates("Update");
			MonoBehaviour.RunDueInvokes();
			MonoBehaviour.RunUpdates("LateUpdate");
			Input.EndFrame();
			Object.DestroyDue();
			if (sPendingScene != null)
			{
				LoadPendingScene();
			}
		}

		/// <summary>Frames until that many seconds have passed.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds * 60.0 - 0.001);
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
		}

		/// <summary>Runs the action at the start of the next frame.</summary>
		internal static void NextFrame(Action action)
		{
			sNextFrame.Add(action);
		}

		internal static void RequestScene(string name)
		{
			if (!sScenes.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			sPendingScene = name;
		}

		private static void LoadPendingScene()
		{
			string name = sPendingScene;
			sPendingScene = null;
			foreach (GameObject root in GameObject.sRoots.ToArray())
			{
				if (!root.mDontDestroyOnLoad)
				{
					Object.DestroyNow(root);
				}
			}
			Guard(sScenes[name]);
		}

		/// <summary>Logs the exception and keeps it in Exceptions.</summary>
		internal static void Report(Exception e)
		{
			Exceptions.Add(e);
			Debug.LogError(e.ToString());
		}

		private static void Guard(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Report(e);
			}
		}

		#endregion

		#region Input

		/// <summary>Pointer down on the named active object (found like GameObject.Find); false if nothing handles it.</summary>
		public static bool PointerDown(string name)
		{
			return Send<IPointerDownHandler>(name, Vector2.zero, (handler, data) => handler.OnPointerDown(data));
		}

		/// <summary>Pointer up on the named active object; false if nothing handles it.</summary>
		public static bool PointerUp(string name)
		{
			return Send<IPointerUpHandler>(name, Vector2.zero, (handler, data) => handler.OnPointerUp(data));
		}

		/// <summary>A click on the named active object; false if nothing handles it.</summary>
		public static bool Click(string name)
		{
			return Send<IPointerClickHandler>(name, Vector2.zero, (handler, data) => handler.OnPointerClick(data));
		}

		/// <summary>
		/// A drag of dx pixels on the named active object: begin drag (delta 0), ten drags of dx/10 a frame each,
		/// end drag (delta dx/10). False if nothing handles it.
		/// </summary>
		public static bool Drag(string name, float dx)
		{
			Vector2 step = new Vector2(dx / 10f, 0f);
			bool handled = Send<IBeginDragHandler>(name, Vector2.zero, (handler, data) => handler.OnBeginDrag(data));
			for (int i = 0; i < 10; i++)
			{
				handled |= Send<IDragHandler>(name, step, (handler, data) => handler.OnDrag(data));
				Frame();
			}
			handled |= Send<IEndDragHandler>(name, step, (handler, data) => handler.OnEndDrag(data));
			return handled;
		}

		/// <summary>The key is released: Input.GetKeyUp answers true for it during the next frame.</summary>
		public static void KeyUp(KeyCode key)
		{
			Input.Release(key);
		}

		/// <summary>
		/// Sends the event to every enabled component of the named active object that handles it, with
		/// pointerPress that object and position the screen centre.
		/// </summary>
		private static bool Send<T>(string name, Vector2 delta, Action<T, PointerEventData> send) where T : class
		{
			GameObject target = GameObject.Find(name);
			if (target == null)
			{
				return false;
			}
			PointerEventData data = new PointerEventData((EventSystem)null);
			data.pointerPress = target;
			data.position = new Vector2(Screen.width / 2f, Screen.height / 2f);
			data.delta = delta;
			bool handled = false;
			foreach (Component component in target.mComponents.ToArray())
			{
				T handler = component as T;
				Behaviour behaviour = component as Behaviour;
				if (handler == null || (behaviour != null && !behaviour.enabled))
				{
					continue;
				}
				handled = true;
				Guard(() => send(handler, data));
			}
			return handled;
		}

		#endregion

		#region World

		/// <summary>Every live scene object (DontDestroyOnLoad ones too, inactive ones too): each root, then the objects below it.</summary>
		public static IEnumerable<GameObject> SceneObjects
		{
			get { return GameObject.SceneObjects(); }
		}

		/// <summary>
		/// A fresh world between tests: every object destroyed at once (OnDestroy runs); pending invokes, destroys,
		/// scene loads, next-frame actions, key presses, registered scenes, loaded resources and caught exceptions
		/// cleared; the clock at 0; the screen at its default size; the device stand-in reset. PlayerPrefs stay
		/// (they live in their file).
		/// </summary>
		public static void Reset()
		{
			// Again while OnDestroy calls make new objects (a few rounds at most).
			for (int round = 0; round < 10 && GameObject.sRoots.Count > 0; round++)
			{
				foreach (GameObject root in GameObject.sRoots.ToArray())
				{
					Object.DestroyNow(root);
				}
			}
			GameObject.sRoots.Clear();
			MonoBehaviour.sLive.Clear();
			MonoBehaviour.ClearInvokes();
			Object.ClearPendingDestroys();
			Resources.ClearCache();
			Input.Clear();
			sNextFrame.Clear();
			sPendingScene = null;
			sScenes.Clear();
			sFrames = 0;
			Time.time = 0f;
			Time.deltaTime = FrameSeconds;
			SetScreen(sDefaultScreenWidth, sDefaultScreenHeight);
			wj.utils.UBridge.Reset();
			Exceptions.Clear();
		}

		#endregion
	}
}
