using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The game and the engine keep static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh install: a new engine world and data folder, the game's statics as
/// at process start, and the host example's scene builders registered.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		EngineHost.Reset();
		EngineHost.SetScreen(720, 1280);
		EngineHost.SetFolders(DataPath, Path.Combine(DataPath, "StreamingAssets"));
		SetStatic(typeof(GameArchives), "isInit", false);
		SetStatic(typeof(GameScene), "BackgroundColorIndex", 0);
		GameScene.NeedHomePage = true;
		GameScene.LastSurpassNotice = string.Empty;
		GameResult.s_last_show_ads_time = DateTime.Now;
		RenveVanHelper.Level = 0;
		WJSound2D.Mute = false;
		Scenes.Register();
	}

	public void Dispose()
	{
		EngineHost.Reset();
		Directory.Delete(DataPath, true);
	}

	protected static void SetStatic(Type type, string field, object value)
	{
		type.GetField(field, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, value);
	}

	protected static GameMap Map
	{
		get { return GameObject.Find("GameMap").GetComponent<GameMap>(); }
	}

	protected static string TextOf(string path)
	{
		return GameObject.Find(path).GetComponent<Text>().text;
	}

	protected static float GroundDistance(Vector3 a, Vector3 b)
	{
		a.y = 0f;
		b.y = 0f;
		return Vector3.Distance(a, b);
	}

	/// <summary>Home screen, then a tap on it; waits for the opening hop to end.</summary>
	protected static void StartRun()
	{
		Load("GameScene");
		Host.Execute("tap mask");
		Host.Execute("wait 0.6");
	}

	/// <summary>Loads a scene as the host does and runs its first frame.</summary>
	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		EngineHost.Frame();
	}
}
