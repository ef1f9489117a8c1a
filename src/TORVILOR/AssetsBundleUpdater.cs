using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace TORVILOR
{
	/// <summary>
	/// Told each time a bundle is installed: its manifest path, how many are installed so far and
	/// how many will be.
	/// </summary>
	public delegate void EventAssetsBundleDownload(string bundlePath, int finishedCount, int totalCount);

	/// <summary>
	/// Told before anything is copied: how many bundles differ from the installed ones and their
	/// total size in bytes.
	/// </summary>
	public delegate void EventAssetsBundlePredownload(int bundleCount, long totalSize);

	/// <summary>
	/// Told once at the end: whether every bundle and the new manifest were installed.
	/// </summary>
	public delegate void EventAssetsBundleUpdateFinish(bool success);

	/// <summary>
	/// Told while a bundle downloads: the bytes received so far and the bundle's length (-1 when
	/// the server does not say).
	/// </summary>
	public delegate void EventAssetsBundleDownloadProgress(string bundlePath, long receivedBytes, long totalBytes);

	/// <summary>
	/// Brings the installed bundles in line with a source manifest: the bundles whose hash differs
	/// are copied under AssetsBundleRootPath by their manifest path, and the new manifest is
	/// written last, so a failed update leaves the installed manifest as it was. The work runs
	/// to its end inside the call.
	/// </summary>
	public class AssetsBundleUpdater : MonoBehaviour
	{
		const string ManifestFileName = "ConfigData.assetbundle";

		static HttpClient sHttpClient = null;

		public void UpdateBundleFromStreamingAssets(EventAssetsBundleDownload processCallback,
													EventAssetsBundlePredownload predownloadCallback,
													EventAssetsBundleUpdateFinish onFinishCallback)
		{
			UpdateBundles(ReadFromStreamingAssets, false, processCallback, predownloadCallback, onFinishCallback, null);
		}

		public void UpdateBundleFromWebService(string ipAddress,
											   EventAssetsBundleDownload processCallback,
											   EventAssetsBundlePredownload predownloadCallback,
											   EventAssetsBundleUpdateFinish onFinishCallback,
											   EventAssetsBundleDownloadProgress onDownloadProgressCallback)
		{
			// ipAddress may carry a port, such as "127.0.0.1:8080".
			string url = "http://" + ipAddress + "/AssetsBundle/";
			UpdateBundles((path, onProgress) => Download(url + path, path, onProgress), false,
						  processCallback, predownloadCallback, onFinishCallback, onDownloadProgressCallback);
		}

		public void ForceReplaceBundleFromStreamingAssets()
		{
			UpdateBundles(ReadFromStreamingAssets, true, null, null, null, null);
		}

		void UpdateBundles(Func<string, EventAssetsBundleDownloadProgress, byte[]> read,
						   bool replaceAll,
						   EventAssetsBundleDownload processCallback,
						   EventAssetsBundlePredownload predownloadCallback,
						   EventAssetsBundleUpdateFinish onFinishCallback,
						   EventAssetsBundleDownloadProgress onDownloadProgressCallback)
		{
			bool success = false;
			try
			{
				string manifestText = Encoding.UTF8.GetString(read(ManifestFileName, null));
				AssetsBundleManifest manifest = new AssetsBundleManifest();
				manifest.FromJson(manifestText);
				AssetsBundleManifest installed = replaceAll ? new AssetsBundleManifest() : ReadInstalledManifest();

				List<string> changed = new List<string>();
				long totalSize = 0;
				foreach (KeyValuePair<string, AssetsBundleManifest.BundleInfo> pair in manifest.ResHashValues)
				{
					AssetsBundleManifest.BundleInfo old;
					if (!installed.ResHashValues.TryGetValue(pair.Key, out old) || old.hash != pair.Value.hash
						|| !File.Exists(InstalledPath(pair.Key)))
					{
						changed.Add(pair.Key);
						totalSize += pair.Value.size;
					}
				}
				if (predownloadCallback != null)
				{
					predownloadCallback(changed.Count, totalSize);
				}

				for (int i = 0; i < changed.Count; i++)
				{
					byte[] bytes = read(changed[i], onDownloadProgressCallback);
					string target = InstalledPath(changed[i]);
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					File.WriteAllBytes(target, bytes);
					if (processCallback != null)
					{
						processCallback(changed[i], i + 1, changed.Count);
					}
				}

				// Last, so that the installed manifest only ever names bundles that are in place.
				File.WriteAllText(AssetsBundlePathSetting.ConfigDataFilePath, manifestText);
				success = true;
			}
			catch (Exception e)
			{
				Debug.LogError("AssetsBundleUpdater: update failed: " + e.Message);
			}

			if (onFinishCallback != null)
			{
				onFinishCallback(success);
			}
		}

		static AssetsBundleManifest ReadInstalledManifest()
		{
			AssetsBundleManifest installed = new AssetsBundleManifest();
			if (File.Exists(AssetsBundlePathSetting.ConfigDataFilePath))
			{
				installed.FromJson(File.ReadAllText(AssetsBundlePathSetting.ConfigDataFilePath));
			}
			return installed;
		}

		/// <summary>
		/// Where a bundle of the manifest lives, e.g. "Model/Hero.assetbundle".
		/// </summary>
		static string InstalledPath(string bundlePath)
		{
			return AssetsBundlePathSetting.AssetsBundleRootPath + "/" + bundlePath;
		}

		static byte[] ReadFromStreamingAssets(string path, EventAssetsBundleDownloadProgress onProgress)
		{
			return File.ReadAllBytes(Application.streamingAssetsPath + "/AssetsBundle/" + path);
		}

		static byte[] Download(string url, string path, EventAssetsBundleDownloadProgress onProgress)
		{
			if (sHttpClient == null)
			{
				sHttpClient = new HttpClient();
			}
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
			using (HttpResponseMessage response = sHttpClient.Send(request, HttpCompletionOption.ResponseHeadersRead))
			{
				response.EnsureSuccessStatusCode();
				long total = response.Content.Headers.ContentLength ?? -1;
				using (Stream stream = response.Content.ReadAsStream())
				using (MemoryStream received = new MemoryStream())
				{
					byte[] buffer = new byte[8192];
					int count;
					while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
					{
						received.Write(buffer, 0, count);
						if (onProgress != null)
						{
							onProgress(path, received.Length, total);
						}
					}
					return received.ToArray();
				}
			}
		}
	}
}
