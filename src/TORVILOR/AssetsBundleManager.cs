/*
 * Loads scene, model and UI atlas asset bundles from per-type folders in persistent storage and
 * caches them until the next update or clear. Static methods route to a lazily created singleton
 * on a hidden object kept across scene loads; its Awake adds an AssetsBundleUpdater and one cache
 * dictionary per bundle type. The update and clear paths first unload every cached bundle and
 * destroy loaded atlases, then hand off to the updater or delete the folder, so later loads read
 * the new files.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

namespace TORVILOR
{
	public sealed class AssetsBundleManager : MonoBehaviour
	{
		public enum AssetBundleType
		{
			Model,
			Scene,
			UI,
			Quantity
		}

		static AssetsBundleManager sInstance = null;
		static AssetsBundleManager Instance
		{
			get
			{
				if (sInstance == null)
				{
					// AddComponent runs Awake at once, so the caches and updater exist before the
					// call that caused creation continues.
					sInstance = new GameObject().AddComponent<AssetsBundleManager>();
				}
				return sInstance;
			}
		}

		public static void ClearCache()
		{
			Instance._ClearCache();
		}

		public static void UpdateBundleFromStreamingAssets(EventAssetsBundleDownload processCallback,
														   EventAssetsBundlePredownload predownloadCallback,
														   EventAssetsBundleUpdateFinish onFinishCallback)
		{
			Instance._UpdateBundleFromStreamingAssets(processCallback,
													  predownloadCallback,
													  onFinishCallback);
		}

		public static void UpdateBundleFromWebService(
			EventAssetsBundleDownload processCallback,
			EventAssetsBundlePredownload predownloadCallback,
			EventAssetsBundleUpdateFinish onFinishCallback,
			EventAssetsBundleDownloadProgress onDownloadProgressCallback,
			string ipAddress = "127.0.0.1")
		{
			Instance._UpdateBundleFromWebService(processCallback,
												 predownloadCallback,
												 ipAddress,
												 onFinishCallback,
												 onDownloadProgressCallback);
		}

		public static void ForceReplaceBundleFromStreamingAssets()
		{
			Instance._ForceReplaceBundleFromStreamingAssets();
		}

		public static void UnloadAllBundles()
		{
			Instance.UnloadBundles();
		}

		public static bool LoadScene(string sceneBundleName)
		{
			return Instance._LoadScene(sceneBundleName);
		}

		public static GameObject LoadModel(string modelBundleName, string objectName)
		{
			return Instance._LoadModel(modelBundleName, objectName);
		}

		public static UIAtlas LoadUIAtlas(string atlasName)
		{
			return Instance._LoadUIAtlas(atlasName);
		}

		void _ClearCache()
		{
			// Bundles are unloaded before their files go; reading AssetsBundleRootPath recreates
			// the folder if absent, so the recursive delete finds it, and the next load recreates
			// the type subfolders.
			UnloadBundles();
			//删除前面缓存的东西目录
			Directory.Delete(AssetsBundlePathSetting.AssetsBundleRootPath, true);
		}
		void _UpdateBundleFromStreamingAssets(EventAssetsBundleDownload processCallback,
											  EventAssetsBundlePredownload predownloadCallback,
											  EventAssetsBundleUpdateFinish onFinishCallback)
		{
			UnloadBundles();
			mAssetsBundleUpdater.UpdateBundleFromStreamingAssets(processCallback,
																 predownloadCallback,
																 onFinishCallback);
		}
		void _UpdateBundleFromWebService(EventAssetsBundleDownload processCallback,
										 EventAssetsBundlePredownload predownloadCallback,
										 string ipAddress, 
										 EventAssetsBundleUpdateFinish onFinishCallback,
										 EventAssetsBundleDownloadProgress onDownloadProgressCallback)
		{
			UnloadBundles();
			mAssetsBundleUpdater.UpdateBundleFromWebService(ipAddress,
															processCallback,
															predownloadCallback,
															onFinishCallback,
															onDownloadProgressCallback);
		}
		void _ForceReplaceBundleFromStreamingAssets()
		{
			UnloadBundles();
			mAssetsBundleUpdater.ForceReplaceBundleFromStreamingAssets();
		}

		bool _LoadScene(string bundleName)
		{
			return LoadBundle(AssetBundleType.Scene, bundleName) != null;
		}

		GameObject _LoadModel(string bundleName, string objectName)
		{
			AssetBundle bundle = LoadBundle(AssetBundleType.Model, bundleName);
			if (bundle)
			{
				UnityEngine.Object model = bundle.LoadAsset(objectName, typeof(GameObject));
				if (model != null)
				{
					// A new copy is made on every call; nothing here keeps or destroys it.
					return GameObject.Instantiate(model) as GameObject;
				}
			}
			return null;
		}

		UIAtlas _LoadUIAtlas(string atlasName)
		{
			// Atlases are cached as the component on an instantiated object kept across scene
			// loads, so repeat calls return the same UIAtlas until UnloadBundles destroys it.
			if (mAtlasDic.ContainsKey(atlasName))
			{
				return mAtlasDic[atlasName];
			}
			else
			{
				AssetBundle bundle = LoadBundle(AssetBundleType.UI, atlasName);
				if (bundle)
				{
					// The asset inside the bundle must have the same name as the bundle.
					UnityEngine.Object obj = bundle.LoadAsset(atlasName, typeof(GameObject));
					if (obj != null)
					{
						GameObject atlas = GameObject.Instantiate(obj) as GameObject;
						if (atlas)
						{
							GameObject.DontDestroyOnLoad(atlas);
							mAtlasDic.Add(atlasName, atlas.GetComponent<UIAtlas>());
							return mAtlasDic[atlasName];
						}
					}
				}
			}
			return null;
		}

		void UnloadBundles()
		{
			foreach (KeyValuePair<AssetBundleType, Dictionary<string, AssetBundle>> pair in mAssetBundles)
			{
				foreach (KeyValuePair<string, AssetBundle> pair1 in pair.Value)
				{
					// Unload(true) also unloads objects already loaded from the bundle, so
					// anything still using them loses them.
					pair1.Value.Unload(true);
				}
				pair.Value.Clear();
			}

			foreach (KeyValuePair<string, UIAtlas> pair in mAtlasDic)
			{
				GameObject.Destroy(pair.Value.gameObject);
			}
			mAtlasDic.Clear();
		}

		AssetsBundleUpdater mAssetsBundleUpdater = null;
		Dictionary<AssetBundleType, Dictionary<string, AssetBundle>> mAssetBundles = new Dictionary<AssetBundleType, Dictionary<string, AssetBundle>>();
		Dictionary<string, UIAtlas> mAtlasDic = new Dictionary<string, UIAtlas>();

		AssetBundle LoadBundle(AssetBundleType type, string bundleName)
		{
			// The cache is per type, so the same name can be held once as a model and once as a
			// scene.
			Dictionary<string, AssetBundle> assetBundles = mAssetBundles[type];

			if (assetBundles.ContainsKey(bundleName))
			{
				return assetBundles[bundleName];
			}
			else
			{
				string assetBundlePath = string.Empty;
				switch (type)
				{
					case AssetBundleType.Scene:
						{
							assetBundlePath = AssetsBundlePathSetting.ScenePath + "/" + bundleName + ".assetbundle";
						}
						break;
					case AssetBundleType.UI:
						{
							assetBundlePath = AssetsBundlePathSetting.UIPath + "/" + bundleName + ".assetbundle";
						}
						break;
					case AssetBundleType.Model:
						{
							assetBundlePath = AssetsBundlePathSetting.ModelPath + "/" + bundleName + ".assetbundle";
						}
						break;
				}

				// For example Model with hero gives ModelPath/hero.assetbundle; a missing file or
				// failed load returns null without caching, so the next call tries again.
				if (File.Exists(assetBundlePath))
				{
					AssetBundle bundle = AssetBundle.LoadFromFile(assetBundlePath);
					if (bundle)
					{
						assetBundles.Add(bundleName, bundle);
						return bundle;
					}
				}
			}
			return null;
		}

		void Awake()
		{
			gameObject.name = "_Assets_Bundle_Manager";
			gameObject.hideFlags = HideFlags.HideInHierarchy;
			//创建资源管理器自 己的资源更新器
			mAssetsBundleUpdater = gameObject.AddComponent<AssetsBundleUpdater>();
			GameObject.DontDestroyOnLoad(gameObject);

			// Builds one dictionary for each type below Quantity, which only marks the count and
			// gets none of its own.
			for (int i = 0; i < (int)AssetBundleType.Quantity; i++)
			{
				mAssetBundles.Add((AssetBundleType)i, new Dictionary<string, AssetBundle>());
			}
		}

		void OnDestroy()
		{
			// Clearing the reference lets the next static call create a fresh manager.
			sInstance = null;
		}
	}
}
