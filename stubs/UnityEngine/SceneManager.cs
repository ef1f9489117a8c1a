// Stand-in for the Unity engine (not Unity's code): SceneManager and Scene. Scenes are not files here:
// the host registers a builder for each scene name (EngineHost.RegisterScene).
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	/// <summary>A loaded scene.</summary>
	public struct Scene
	{
		/// <summary>The scene's root objects (not the DontDestroyOnLoad ones).</summary>
		public GameObject[] GetRootGameObjects()
		{
			List<GameObject> roots = new List<GameObject>();
			foreach (GameObject root in GameObject.sRoots)
			{
				if (!root.mDontDestroyOnLoad)
				{
					roots.Add(root);
				}
			}
			return roots.ToArray();
		}
	}

	/// <summary>Loads scenes by name.</summary>
	public static class SceneManager
	{
		/// <summary>
		/// At the end of this frame, as in Unity, every object not kept by DontDestroyOnLoad is destroyed
		/// (OnDestroy runs), then the builder registered under that name makes the scene's objects.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			EngineHost.RequestScene(sceneName);
		}

		public static Scene GetActiveScene()
		{
			return new Scene();
		}
	}
}
