using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using wj.utils;
using Xunit;

/// <summary>
/// The home screen, the play loop's jumps and scoring, and the records a run sets, played through the
/// host's GameScene builder and its tap and hold commands.
/// </summary>
public class HomeAndPlayTests : GameTest
{
	const string StoreUrl = "https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER";

	public HomeAndPlayTests()
	{
		// The map's gaps and turns are random: the same ones every run.
		UnityEngine.Random.InitState(7);
	}

	static Player ThePlayer
	{
		get { return Map.GetComponentsInChildren<Player>()[0]; }
	}

	static string Score
	{
		get { return TextOf("Canvas/ScoreBox(Clone)"); }
	}

	static string SpriteOf(string path)
	{
		return GameObject.Find(path).GetComponent<Image>().sprite.name;
	}

	static int Count(string name)
	{
		return EngineHost.SceneObjects.Count(go => go.name == name);
	}

	/// <summary>
	/// Holds the touch area for that many frames and releases it; the jump lands 0.5 s later, and
	/// then the tips take 0.15 s to fade in.
	/// </summary>
	static void Hold(int frames)
	{
		Host.Execute("hold TouchEvent " + (frames / 60.0).ToString("R", CultureInfo.InvariantCulture));
		Host.Execute("wait 0.8");
	}

	/// <summary>
	/// A hold that carries the player to the next box's centre, or past it by overshoot:
	/// the jump covers clamp(hold, 0, 2) / 2 * JumpForce.
	/// </summary>
	static void JumpToNext(float overshoot = 0f)
	{
		float distance = GroundDistance(ThePlayer.transform.position, Map.Last.transform.position) + overshoot;
		Hold((int)System.Math.Round(distance / Map.JumpForce * 2f * 60f));
	}

	#region Home

	[Fact]
	public void HomeShowsTheBestScore()
	{
		PlayerPrefs.SetInt("GA-HighScore", 42);
		PlayerPrefs.Save();

		Load("GameScene");

		Assert.Equal("BEST 42", TextOf("Canvas/GameHome(Clone)/highscore"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void HomePreviewHopsFromBoxToBoxByItself()
	{
		Load("GameScene");
		GameMapObject next = Map.Last;
		Assert.Equal(0f, GroundDistance(ThePlayer.transform.position, Vector3.zero), 3);

		// A hop: 1 s wait, 1 s charge, 0.5 s in the air, then 0.3 s before the next charge.
		EngineHost.Run(2.7f);
		Assert.Equal(0f, GroundDistance(ThePlayer.transform.position, next.transform.position), 3);
		GameMapObject second = Map.Last;
		Assert.NotSame(next, second);

		EngineHost.Run(2.8f);
		Assert.Equal(0f, GroundDistance(ThePlayer.transform.position, second.transform.position), 3);
		Assert.NotSame(second, Map.Last);
		// Only a demo: no run, no score, the home screen still up.
		Assert.Equal("", Score);
		Assert.Null(GameObject.Find("Canvas/TouchEvent"));
		Assert.NotNull(GameObject.Find("Canvas/GameHome(Clone)"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void SettingButtonOpensAndClosesTheSettings()
	{
		Load("GameScene");
		Assert.Null(GameObject.Find("SettingGroup"));

		Host.Execute("tap Setting");
		Assert.NotNull(GameObject.Find("SettingGroup/sound"));
		Assert.NotNull(GameObject.Find("SettingGroup/rate"));

		Host.Execute("tap Setting");
		Assert.Null(GameObject.Find("SettingGroup"));

		// A press on the open panel's own area shuts it too.
		Host.Execute("tap Setting");
		EngineHost.PointerDown("SettingGroup");
		EngineHost.Frame();
		Assert.Null(GameObject.Find("SettingGroup"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void SoundButtonMutesAndUnmutesWithItsIcon()
	{
		Load("GameScene");
		Host.Execute("tap Setting");
		Assert.Equal("Atlas/Game/Setting_Unmute", SpriteOf("SettingGroup/sound"));
		AudioSource[] sources = GameObject.Find("WJSound2D").GetComponentsInChildren<AudioSource>(true);
		Assert.NotEmpty(sources);

		Host.Execute("tap sound");
		Assert.Equal("Atlas/Game/Setting_Mute", SpriteOf("SettingGroup/sound"));
		Assert.All(sources, s => Assert.True(s.mute));

		Load("GameScene");
		Host.Execute("tap Setting");
		Assert.Equal("Atlas/Game/Setting_Mute", SpriteOf("SettingGroup/sound"));
		Host.Execute("tap sound");
		Assert.Equal("Atlas/Game/Setting_Unmute", SpriteOf("SettingGroup/sound"));
		Assert.All(GameObject.Find("WJSound2D").GetComponentsInChildren<AudioSource>(true), s => Assert.False(s.mute));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void RateButtonOpensTheStorePage()
	{
		Load("GameScene");
		Host.Execute("tap Setting");

		Host.Execute("tap rate");

		Assert.Contains("openURL " + StoreUrl, UBridge.Calls);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void CharacterButtonLoadsTheCharacterSelectScene()
	{
		Load("GameScene");

		Host.Execute("tap Character");
		EngineHost.Frame();

		Assert.NotNull(GameObject.Find("CharacterSelectScene"));
		Assert.NotNull(GameObject.Find("ScrollRoot"));
		Assert.Null(GameObject.Find("GameScene"));
		Assert.Null(GameObject.Find("Canvas/GameHome(Clone)"));
		Assert.Empty(EngineHost.Exceptions);
	}

	#endregion

	#region Play

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TapOnHomeStartsARunWithTheTutorialTheFirstTime(bool firstTime)
	{
		if (!firstTime)
		{
			PlayerPrefs.SetInt("GA-NeedTutorial", 0);
			PlayerPrefs.Save();
		}
		Load("GameScene");

		Host.Execute("tap mask");
		Host.Execute("wait 0.5");

		Assert.Null(GameObject.Find("Canvas/GameHome(Clone)"));
		Assert.NotNull(GameObject.Find("Canvas/TouchEvent"));
		Assert.Equal("JumpingState", ThePlayer.GetComponent<Animator>().PlayingState);
		Assert.Contains(UBridge.Calls, c => c.StartsWith("trackAppsFlyerEvent levelStart"));
		if (firstTime)
		{
			Assert.NotNull(GameObject.Find("Canvas/Tutorial(Clone)"));
			Assert.Equal("AutoTouch", GameObject.Find("Canvas/Finger(Clone)").GetComponent<Animator>().PlayingState);
		}
		else
		{
			Assert.Null(GameObject.Find("Canvas/Tutorial(Clone)"));
			Assert.Null(GameObject.Find("Canvas/Finger(Clone)"));
		}
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void HoldOfTheRightLengthLandsOnTheNextBoxAndScoresOne()
	{
		StartRun();
		GameMapObject target = Map.Last;

		// Off centre, but on the box (boxes are 1 wide).
		JumpToNext(0.3f);

		Assert.True(GroundDistance(ThePlayer.transform.position, target.transform.position) < 0.5f);
		Assert.Equal("1", Score);
		Assert.Contains("+ 1<", GameObject.Find("Text3D(Clone)").GetComponent<TextMesh>().text);
		// The box landed on is now the one to jump from, and a new one is ahead.
		Assert.Same(target, Map.Current);
		Assert.NotNull(GameObject.Find("Canvas/TouchEvent"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void CentreLandingsScoreTwiceTheComboWithPraise()
	{
		PlayerPrefs.SetInt("GA-NeedTutorial", 0);
		PlayerPrefs.Save();
		StartRun();

		JumpToNext();
		Assert.Equal("2", Score);
		Assert.Equal("<size=20>GOOD!</size>", TextOf("Canvas/TopAnchor/RateTip(Clone)/Text"));

		JumpToNext();
		Assert.Equal("6", Score);
		Assert.Equal("<size=22>GREAT!</size>", TextOf("Canvas/TopAnchor/RateTip(Clone)/Text"));
		Assert.Equal(1f, GameObject.Find("Canvas/TopAnchor/RateTip(Clone)").GetComponent<CanvasGroup>().alpha);

		// An off-centre landing breaks the combo: 1 point; the next centre landing counts from 1 again.
		JumpToNext(0.3f);
		Assert.Equal("7", Score);
		JumpToNext();
		Assert.Equal("9", Score);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void CentreLandingOnASpecialBoxMultiplies()
	{
		PlayerPrefs.SetInt("GA-NeedTutorial", 0);
		PlayerPrefs.Save();
		StartRun();
		// The box ahead becomes a special one (Box_12, times 3), placed by the map itself.
		GameMap map = Map;
		GameMapObject plain = map.Last;
		map.MapObjects.Remove(plain);
		Object.DestroyImmediate(plain.gameObject);
		GameMapObject special = map.CreateNext(0, true, false, false, MapObjectTemplate.Tem("1012"), false);

		JumpToNext();

		Assert.Equal("6", Score);
		Assert.Contains("X 3", GameObject.Find("Text3D(Clone)").GetComponent<TextMesh>().text);
		Assert.Equal("<size=28>BONUS REWARD!</size>", TextOf("Canvas/TopAnchor/RateTip(Clone)/Text"));
		Assert.Equal("Box12", special.GetComponent<Animator>().PlayingState);
		Assert.False(WJUtils.FindGameObjectByName(special.gameObject, "lndicator").activeSelf);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void ASnowBoxBringsTheSnowAndTheSnowSound()
	{
		StartRun();
		GameScene scene = GameObject.Find("GameScene").GetComponent<GameScene>();
		typeof(GameScene).GetMethod("CreateNextMapObject", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
			.Invoke(scene, new object[] { true, false, false, MapObjectTemplate.Tem("1010"), true });

		Assert.Equal(1, Count("Snow(Clone)"));
		Assert.True(WJSound2D.IsPlaying("Map:snow"));
		Assert.Contains("Sound/snow", GameObject.Find("WJSound2D").GetComponentsInChildren<AudioSource>()
			.Where(s => s.isPlaying).Select(s => s.clip.name));
	}

	[Fact]
	public void ShortHoldLandsBackWithNoScore()
	{
		StartRun();
		GameMapObject from = Map.Current;
		GameMapObject target = Map.Last;

		Hold(6);

		Assert.True(GroundDistance(ThePlayer.transform.position, from.transform.position) < 0.5f);
		Assert.Null(ThePlayer.GetComponent<Rigidbody>());
		Assert.Equal("", Score);
		Assert.Same(target, Map.Last);
		// The player may jump again.
		Assert.NotNull(GameObject.Find("Canvas/TouchEvent"));
		JumpToNext(0.3f);
		Assert.Equal("1", Score);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void LongHoldOvershootsAndFalls()
	{
		StartRun();
		GameMapObject target = Map.Last;

		Hold(150);

		// Charge stops counting at 2 s: a full JumpForce past the start box, beyond the next one.
		Assert.Equal(Map.JumpForce, GroundDistance(ThePlayer.transform.position, Map.Current.transform.position), 3);
		Assert.NotNull(ThePlayer.GetComponent<Rigidbody>());
		Assert.Null(ThePlayer.GetComponent<Animator>());
		Assert.Null(GameObject.Find("Canvas/TouchEvent"));
		Assert.Same(target, Map.Last);
		Host.Execute("wait 1");
		Assert.Null(GameObject.Find("Canvas/ScoreBox(Clone)"));
		Assert.Empty(EngineHost.Exceptions);
	}

	#endregion

	#region Records

	[Fact]
	public void NewBestShowsItsNoticesAndTheArchivesAreSaved()
	{
		PlayerPrefs.SetInt("GA-HighScore", 10);
		PlayerPrefs.SetInt("GA-NeedTutorial", 0);
		PlayerPrefs.Save();
		UBridge.RewardVideoReady = false;
		StartRun();

		// Centre landings: 2, 6, 12 passes the best of 10 ...
		JumpToNext();
		JumpToNext();
		Assert.Equal(0, Count("Newrecord(Clone)"));
		JumpToNext();
		Assert.Equal("12", Score);
		Assert.Equal(1, Count("Newrecord(Clone)"));

		// ... 20 unlocks the snowman (best score 20) ...
		JumpToNext();
		Assert.Equal("20", Score);
		Assert.Equal("New Buddie!", TextOf("Canvas/TopAnchor/UnlockNotifyPanel(Clone)/Text"));
		Assert.Equal("Atlas/Game/SNOWMAN", SpriteOf("Canvas/TopAnchor/UnlockNotifyPanel(Clone)/Icon"));
		Assert.Equal(1f, GameObject.Find("Canvas/TopAnchor/UnlockNotifyPanel(Clone)").GetComponent<CanvasGroup>().alpha);
		Assert.Equal("", TextOf("Canvas/TopAnchor/LightTip(Clone)/Text"));

		// ... 42 passes the first surpass notice (35).
		JumpToNext();
		JumpToNext();
		Assert.Equal("42", Score);
		Assert.Equal("You defeated <color=#89f244>10%</color> Players!", TextOf("Canvas/TopAnchor/LightTip(Clone)/Text"));
		Assert.Equal(1f, GameObject.Find("Canvas/TopAnchor/LightTip(Clone)").GetComponent<CanvasGroup>().alpha);

		// A fall into the gap before the next box ends the run; the result screen saves the archives.
		JumpToNext(-1f);
		Host.Execute("wait 1.2");
		Assert.NotNull(GameObject.Find("Canvas/GameResult(Clone)"));

		// Read back from the PlayerPrefs file.
		EngineHost.SetFolders(DataPath, Path.Combine(DataPath, "StreamingAssets"));
		Assert.Equal(42, PlayerPrefs.GetInt("GA-HighScore"));
		Assert.Equal(6, PlayerPrefs.GetInt("GA-JumpTimes"));
		Assert.Equal(6, PlayerPrefs.GetInt("GA-MaxCombo"));
		Assert.Equal(1, PlayerPrefs.GetInt("GA-HasNewUnlock"));
		Assert.Equal(35, PlayerPrefs.GetInt("LastSurpassNoticeScore"));
		Assert.Empty(EngineHost.Exceptions);
	}

	#endregion
}
