// Stand-in for the Unity engine (not Unity's code): AssetBundle, a file of objects in the placeholder
// .prefab form (each root object one asset).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>A loaded bundle file; its assets are its root objects, found by name.</summary>
	public class AssetBundle : Object
	{
		private List<GameObject> mAssets = new List<GameObject>();

		/// <summary>The bundle in that file, or null (with an error logged) when it is missing or not readable.</summary>
		public static AssetBundle LoadFromFile(string path)
		{
			AssetBundle bundle = new AssetBundle();
			try
			{
				bundle.mAssets = Resources.ReadObjects(File.ReadAllText(path), path);
			}
			catch (Exception e)
			{
				Debug.LogError("Unable to open archive file: " + path + " (" + e.Message + ")");
				return null;
			}
			bundle.name = Path.GetFileName(path);
			return bundle;
		}

		/// <summary>The root object of that name (or its component of that type), or null.</summary>
		public Object LoadAsset(string name, Type type)
		{
			foreach (GameObject asset in mAssets)
			{
				if (asset.name != name)
				{
					continue;
				}
				if (type == null || type.IsInstanceOfType(asset))
				{
					return asset;
				}
				if (typeof(Component).IsAssignableFrom(type))
				{
					return asset.GetComponent(type);
				}
			}
			return null;
		}

		/// <summary>Unloads the bundle; with true its assets are destroyed too (copies made with Instantiate stay).</summary>
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects)
			{
				foreach (GameObject asset in mAssets)
				{
					DestroyNow(asset);
				}
			}
			mAssets.Clear();
			mDestroyed = true;
		}
	}
}
