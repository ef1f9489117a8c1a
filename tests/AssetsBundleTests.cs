/*
 * Exercises bundle updates end to end. Each test gets its own temporary persistent and
 * StreamingAssets folders and writes bundle texts plus a manifest holding their MD5 hashes and
 * byte sizes. It then runs an update whose callbacks record into the instance fields, and checks
 * both those fields and the files installed under the persistent folder. The web tests serve the
 * same texts from a local HTTP listener on a background thread. Later steps within a test depend
 * on what earlier updates installed, so their order matters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using TORVILOR;
using UnityEngine;
using Xunit;

/// <summary>
/// Bundle updates from a StreamingAssets folder and from a web service, and loads from what they
/// installed. Bundle files are in the engine stand-in's .prefab text form.
/// </summary>
[Collection("engine")]
public class AssetsBundleTests : IDisposable
{
	/// <summary>
	/// Only the hero bundle differs between V1 and V2, so an update from V1 to V2 should touch
	/// exactly one bundle.
	/// </summary>
	const string HeroV1 = "Hero: BoxCollider\n";
	const string HeroV2 = "Hero: BoxCollider\n  Sword: MeshRenderer\n";
	const string Atlas = "Game: UIAtlas\n";
	const string Level = "Ground: BoxCollider\n";

	readonly string mPersistent;
	readonly string mStreaming;

	// What the last update told its callbacks.
	readonly List<string> mDownloaded = new List<string>();
	/// <summary>
	/// -1 means the pre-download callback never ran, which the missing-manifest test checks.
	/// </summary>
	int mPredownloadCount = -1;
	long mPredownloadSize = -1;
	readonly List<bool> mFinished = new List<bool>();
	readonly Dictionary<string, long> mProgressBytes = new Dictionary<string, long>();

	public AssetsBundleTests()
	{
		// xUnit builds a new instance for every test, so a fresh GUID folder keeps tests from
		// seeing each other's installs; only the streaming folder is created, leaving the
		// persistent one for the update to make.
		string root = Path.Combine(Path.GetTempPath(), "bundletest-" + Guid.NewGuid().ToString("N"));
		mPersistent = Path.Combine(root, "persistent");
		mStreaming = Path.Combine(root, "streaming");
		Directory.CreateDirectory(mStreaming);
		EngineHost.Reset();
		EngineHost.SetFolders(mPersistent, mStreaming);
	}

	public void Dispose()
	{
		EngineHost.Reset();
		// The parent of the persistent folder is the per-test root, so this removes both folders
		// recursively.
		Directory.Delete(Path.GetDirectoryName(mPersistent), true);
	}

	static string Hash(string text)
	{
		// Convert.ToHexString gives uppercase hex of the UTF-8 bytes.
		return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text)));
	}

	/// <summary>The manifest JSON for these bundles (manifest path to content).</summary>
	static string ManifestFor(Dictionary<string, string> bundles)
	{
		AssetsBundleManifest manifest = new AssetsBundleManifest();
		foreach (KeyValuePair<string, string> pair in bundles)
		{
			// Size is the UTF-8 byte count; for these ASCII texts it equals string.Length, which
			// the size assertions use.
			manifest.ResHashValues.Add(pair.Key, new AssetsBundleManifest.BundleInfo(Hash(pair.Value), Encoding.UTF8.GetByteCount(pair.Value)));
		}
		return manifest.ToJson();
	}

	/// <summary>Writes the bundles and their manifest into StreamingAssets/AssetsBundle.</summary>
	void WriteStreamingAssets(Dictionary<string, string> bundles)
	{
		string folder = Path.Combine(mStreaming, "AssetsBundle");
		foreach (KeyValuePair<string, string> pair in bundles)
		{
			string file = Path.Combine(folder, pair.Key);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllText(file, pair.Value);
		}
		// Writing the manifest last under the same folder matches the name the installed copy is
		// read from.
		File.WriteAllText(Path.Combine(folder, "ConfigData.assetbundle"), ManifestFor(bundles));
	}

	static Dictionary<string, string> Bundles(string hero)
	{
		return new Dictionary<string, string>
		{
			{ "Model/hero.assetbundle", hero },
			{ "UI/Game.assetbundle", Atlas },
			{ "Scene/Level.assetbundle", Level },
		};
	}

	string Installed(string bundlePath)
	{
		return Path.Combine(mPersistent, "AssetsBundle", bundlePath);
	}

	string InstalledManifest()
	{
		return File.ReadAllText(Installed("ConfigData.assetbundle"));
	}

	void ForgetCallbacks()
	{
		mDownloaded.Clear();
		mFinished.Clear();
		mPredownloadCount = -1;
		mPredownloadSize = -1;
		mProgressBytes.Clear();
	}

	void UpdateFromStreamingAssets()
	{
		// The assertions after each update read the fields at once, so they rely on the update
		// finishing and calling back before it returns.
		ForgetCallbacks();
		AssetsBundleManager.UpdateBundleFromStreamingAssets(
			(path, finished, total) => mDownloaded.Add(path),
			(count, size) => { mPredownloadCount = count; mPredownloadSize = size; },
			success => mFinished.Add(success));
	}

	void UpdateFromWebService(int port)
	{
		ForgetCallbacks();
		AssetsBundleManager.UpdateBundleFromWebService(
			(path, finished, total) => mDownloaded.Add(path),
			(count, size) => { mPredownloadCount = count; mPredownloadSize = size; },
			success => mFinished.Add(success),
			(path, received, total) => mProgressBytes[path] = received,
			"127.0.0.1:" + port);
	}

	[Fact]
	public void UpdateFromStreamingAssetsCopiesOnlyChangedBundles()
	{
		WriteStreamingAssets(Bundles(HeroV1));
		UpdateFromStreamingAssets();
		Assert.Equal(3, mPredownloadCount);
		// HeroV1 is 18 bytes, Atlas 14 and Level 20, so the expected total is 52.
		Assert.Equal(HeroV1.Length + Atlas.Length + Level.Length, mPredownloadSize);
		Assert.Equal(3, mDownloaded.Count);
		Assert.Equal(new[] { true }, mFinished);
		Assert.Equal(HeroV1, File.ReadAllText(Installed("Model/hero.assetbundle")));
		Assert.Equal(ManifestFor(Bundles(HeroV1)), InstalledManifest());

		// A mark in an unchanged installed bundle shows it was not copied again.
		File.AppendAllText(Installed("Scene/Level.assetbundle"), "# kept\n");
		WriteStreamingAssets(Bundles(HeroV2));
		UpdateFromStreamingAssets();
		Assert.Equal(1, mPredownloadCount);
		// HeroV2 is 18 + 22 = 40 bytes; the other two bundles keep their hashes and are not
		// counted.
		Assert.Equal(HeroV2.Length, mPredownloadSize);
		Assert.Equal(new[] { "Model/hero.assetbundle" }, mDownloaded);
		Assert.Equal(new[] { true }, mFinished);
		Assert.Equal(HeroV2, File.ReadAllText(Installed("Model/hero.assetbundle")));
		Assert.EndsWith("# kept\n", File.ReadAllText(Installed("Scene/Level.assetbundle")));
		Assert.Equal(ManifestFor(Bundles(HeroV2)), InstalledManifest());

		// Nothing differs: nothing is copied.
		UpdateFromStreamingAssets();
		Assert.Equal(0, mPredownloadCount);
		Assert.Empty(mDownloaded);
		Assert.Equal(new[] { true }, mFinished);

		// A forced replace copies every bundle whatever its hash.
		AssetsBundleManager.ForceReplaceBundleFromStreamingAssets();
		// The forced replace overwrote the marked Level file, so its text is back to the original
		// without the mark.
		Assert.Equal(Level, File.ReadAllText(Installed("Scene/Level.assetbundle")));
	}

	[Fact]
	public void UpdateFromStreamingAssetsFailsWithoutManifest()
	{
		// Nothing was written to StreamingAssets, so there is no manifest to read.
		UpdateFromStreamingAssets();
		Assert.Equal(new[] { false }, mFinished);
		Assert.Equal(-1, mPredownloadCount);
		Assert.False(File.Exists(Installed("ConfigData.assetbundle")));
	}

	[Fact]
	public void LoadsWhatTheUpdateInstalled()
	{
		WriteStreamingAssets(Bundles(HeroV2));
		UpdateFromStreamingAssets();

		// The first argument is the bundle name without folder or extension, the second the object
		// inside it.
		GameObject hero = AssetsBundleManager.LoadModel("hero", "Hero");
		Assert.NotNull(hero.GetComponent<BoxCollider>());
		Assert.NotNull(hero.transform.Find("Sword"));
		// Comparing with == rather than Assert.Null uses the engine's equality, which also treats
		// destroyed objects as null; the check after unloading depends on that.
		Assert.True(AssetsBundleManager.LoadModel("hero", "Villain") == null);
		Assert.True(AssetsBundleManager.LoadModel("missing", "Hero") == null);

		UIAtlas atlas = AssetsBundleManager.LoadUIAtlas("Game");
		Assert.True(atlas != null);
		// A second load returns the same kept instance rather than a new one.
		Assert.Same(atlas, AssetsBundleManager.LoadUIAtlas("Game"));
		Assert.True(AssetsBundleManager.LoadUIAtlas("Missing") == null);

		Assert.True(AssetsBundleManager.LoadScene("Level"));
		Assert.False(AssetsBundleManager.LoadScene("Missing"));

		// Unloading destroys the kept atlas; the next load makes a new one.
		AssetsBundleManager.UnloadAllBundles();
		// A frame runs before the check so that a destruction done at the frame's end has taken
		// place.
		EngineHost.Frame();
		Assert.True(atlas == null);
		UIAtlas again = AssetsBundleManager.LoadUIAtlas("Game");
		Assert.True(again != null);
		Assert.NotSame(atlas, again);

		// Clearing the cache deletes what was installed; the next update installs everything.
		AssetsBundleManager.ClearCache();
		Assert.False(File.Exists(Installed("Model/hero.assetbundle")));
		Assert.False(File.Exists(Installed("ConfigData.assetbundle")));
		Assert.True(AssetsBundleManager.LoadModel("hero", "Hero") == null);
		UpdateFromStreamingAssets();
		Assert.Equal(3, mDownloaded.Count);
		Assert.NotNull(AssetsBundleManager.LoadModel("hero", "Hero"));
	}

	/// <summary>Serves files under /AssetsBundle/ on 127.0.0.1 at a free port; 404 for the rest.</summary>
	sealed class BundleServer : IDisposable
	{
		public readonly int Port;
		readonly Dictionary<string, string> Files = new Dictionary<string, string>();
		readonly HttpListener mListener = new HttpListener();
		readonly Thread mThread;

		public BundleServer()
		{
			// Binding to port 0 lets the system pick a free port; the probe is stopped so the HTTP
			// listener can take that port, with a small chance another process grabs it in
			// between.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			mListener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
			mListener.Start();
			// A background thread does not keep the test process alive if Dispose is never
			// reached.
			mThread = new Thread(Serve) { IsBackground = true };
			mThread.Start();
		}

		void Serve()
		{
			try
			{
				while (true)
				{
					// GetContext blocks until a request arrives; closing the listener makes it
					// throw, which ends the loop.
					HttpListenerContext context = mListener.GetContext();
					string path = context.Request.Url.AbsolutePath;
					string text;
					// Publish swaps the table from the test thread while this thread reads it,
					// hence the shared lock.
					lock (Files)
					{
						// Lookup is by exact absolute path, so a request outside /AssetsBundle/ or
						// for an unpublished file gets a 404.
						Files.TryGetValue(path, out text);
					}
					if (text == null)
					{
						context.Response.StatusCode = 404;
					}
					else
					{
						byte[] bytes = Encoding.UTF8.GetBytes(text);
						context.Response.ContentLength64 = bytes.Length;
						context.Response.OutputStream.Write(bytes, 0, bytes.Length);
					}
					context.Response.Close();
				}
			}
			catch (Exception)
			{
				// The listener was stopped.
			}
		}

		public void Publish(Dictionary<string, string> bundles, string manifest)
		{
			lock (Files)
			{
				// Each publish replaces the whole served set instead of merging into it.
				Files.Clear();
				foreach (KeyValuePair<string, string> pair in bundles)
				{
					Files["/AssetsBundle/" + pair.Key] = pair.Value;
				}
				Files["/AssetsBundle/ConfigData.assetbundle"] = manifest;
			}
		}

		public void Dispose()
		{
			mListener.Close();
		}
	}

	[Fact]
	public void UpdateFromWebServiceAndItsFailure()
	{
		using (BundleServer server = new BundleServer())
		{
			server.Publish(Bundles(HeroV1), ManifestFor(Bundles(HeroV1)));
			UpdateFromWebService(server.Port);
			Assert.Equal(new[] { true }, mFinished);
			Assert.Equal(3, mPredownloadCount);
			Assert.Equal(3, mDownloaded.Count);
			// Progress keeps the last received count per bundle, which should equal the full byte
			// size once done.
			Assert.Equal(HeroV1.Length, mProgressBytes["Model/hero.assetbundle"]);
			Assert.Equal(Level.Length, mProgressBytes["Scene/Level.assetbundle"]);
			Assert.Equal(HeroV1, File.ReadAllText(Installed("Model/hero.assetbundle")));
			Assert.Equal(ManifestFor(Bundles(HeroV1)), InstalledManifest());
			Assert.NotNull(AssetsBundleManager.LoadModel("hero", "Hero"));

			// The manifest names a changed bundle that the server does not have.
			Dictionary<string, string> served = Bundles(HeroV1);
			served.Remove("Model/hero.assetbundle");
			// The new manifest marks hero as changed, but its file now answers 404.
			server.Publish(served, ManifestFor(Bundles(HeroV2)));
			UpdateFromWebService(server.Port);
			Assert.Equal(new[] { false }, mFinished);
			// Only hero differs from what was installed, so one bundle is counted before the
			// download fails.
			Assert.Equal(1, mPredownloadCount);
			Assert.Empty(mDownloaded);
			// The failed update leaves the earlier manifest and hero file untouched.
			Assert.Equal(ManifestFor(Bundles(HeroV1)), InstalledManifest());
			Assert.Equal(HeroV1, File.ReadAllText(Installed("Model/hero.assetbundle")));
		}
	}

	[Fact]
	public void ManifestRoundTrip()
	{
		AssetsBundleManifest manifest = new AssetsBundleManifest();
		Assert.Equal("[]", manifest.ToJson());

		manifest.ResHashValues.Add("Model/hero.assetbundle", new AssetsBundleManifest.BundleInfo("abc", 12));
		// 3000000000 exceeds int.MaxValue (2147483647), so the round trip proves sizes survive as
		// 64-bit values.
		manifest.ResHashValues.Add("UI/Game.assetbundle", new AssetsBundleManifest.BundleInfo("def", 3000000000L));
		AssetsBundleManifest read = new AssetsBundleManifest();
		read.FromJson(manifest.ToJson());
		Assert.Equal(2, read.ResHashValues.Count);
		Assert.Equal("abc", read.ResHashValues["Model/hero.assetbundle"].hash);
		Assert.Equal(12, read.ResHashValues["Model/hero.assetbundle"].size);
		Assert.Equal("def", read.ResHashValues["UI/Game.assetbundle"].hash);
		Assert.Equal(3000000000L, read.ResHashValues["UI/Game.assetbundle"].size);

		// Reading an empty array discards the entries from the previous read.
		read.FromJson("[]");
		Assert.Empty(read.ResHashValues);
	}
}
