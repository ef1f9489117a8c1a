/*
 * Checks the game's rules one at a time through its static classes, with little or no scene. These
 * cover unlock thresholds and saved statistics, the template tables' key lookup and language,
 * sound mutexes and mute, the bridge strings that analytics send, first-life totals, and which
 * score tier the random map draws from. GameArchives is a static class, so several tests call Init
 * and then set or reload its values directly. Tables and the sound table's dictionary are shared
 * static state. Any test that changes them puts them back in a finally block, so later tests see
 * the shipped data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TORVILOR;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the game's jobs rest on: unlocks and the saved statistics, the data tables' keys and
/// language, sound mutex and mute, the analytics strings, first-life totals and the map's score tiers.
/// </summary>
public class RuleTests : GameTest
{
	#region GameArchives

	[Fact]
	public void EachUnlockTypeComparesItsOwnStatisticWithTheThreshold()
	{
		// Written before Init so the count loads as 1. From there a single Login brings it to the
		// 2 that 1010 needs below.
		PlayerPrefs.SetInt("GA-LoginTimes", 1);
		GameArchives.Init();
		Assert.False(GameArchives.IsLocked("1001"));
		var cases = new (string key, Action<int> set)[] {
			("1005", v => GameArchives.JumpTimes = v),    // type 1: 500 blocks
			("1008", v => GameArchives.TriggerTimes = v), // type 2: 15 bonus stones
			("1002", v => GameArchives.HighScore = v),    // type 3: 20 points
			("1009", v => GameArchives.MaxCombo = v),     // type 4: 6 centre landings
		};
		foreach (var (key, set) in cases) {
			// Each case checks just below and exactly at the character's own UnlockValue. The case
			// then sets its statistic back to 0, so it does not carry into the next case.
			int threshold = PlayerTemplate.Tem(key).UnlockValue;
			set(threshold - 1);
			Assert.True(GameArchives.IsLocked(key), key);
			set(threshold);
			Assert.False(GameArchives.IsLocked(key), key);
			set(0);
		}
		// Type 5: login days; 1010 needs 2 and only Login raises the count.
		Assert.True(GameArchives.IsLocked("1010"));
		// With the count loaded as 1, this same-day Login raises it to 2.
		GameArchives.Login();
		Assert.False(GameArchives.IsLocked("1010"));
	}

	[Fact]
	public void EndCalcReportsTheFirstCharacterUnlockedSinceBegin()
	{
		GameArchives.Init();
		GameArchives.BeginCalcUnlockCharactor();
		// With nothing opened since Begin, End returns null and leaves HasNewUnlock false.
		Assert.Null(GameArchives.EndCalcUnlockCharactor());
		Assert.False(GameArchives.HasNewUnlock);

		GameArchives.HighScore = 250; // opens 1002 (20) and 1003 (200) at once
		// When two characters open at once, End reports 1002, the first of them.
		Assert.Equal("1002", GameArchives.EndCalcUnlockCharactor().key);
		Assert.True(GameArchives.HasNewUnlock);

		GameArchives.BeginCalcUnlockCharactor();
		// Begin takes a fresh snapshot at 250, so only characters opened after it count.
		GameArchives.HighScore = 450; // 1002 and 1003 were open at Begin: only 1004 is new
		Assert.Equal("1004", GameArchives.EndCalcUnlockCharactor().key);
	}

	[Fact]
	public void LoginCountsOncePerDay()
	{
		GameArchives.Init();
		GameArchives.Login();
		// A second Login on the same day does not add to the count.
		GameArchives.Login();
		Assert.Equal(1, GameArchives.LoginTimes);

		DateTime yesterday = DateTime.Now.AddDays(-1);
		// The stored date is set back a day, in the same unpadded year-month-day form, so the next
		// Login counts as a new day.
		PlayerPrefs.SetString("GA-LastLoginDate", string.Format("{0}-{1}-{2}", yesterday.Year, yesterday.Month, yesterday.Day));
		GameArchives.Login();
		Assert.Equal(2, GameArchives.LoginTimes);
		// The raised count is written to PlayerPrefs as well.
		Assert.Equal(2, PlayerPrefs.GetInt("GA-LoginTimes"));
	}

	[Fact]
	public void SelectedCharacterFallsBackTo1001WhenUnknownOrLocked()
	{
		GameArchives.Init();
		GameArchives.HighScore = 20;
		GameArchives.SelectPlayer(PlayerTemplate.Tem("1002"));
		// The stored selection is overwritten with a key that has no template, so
		// CorrectSelectPlayer must handle an unknown key.
		PlayerPrefs.SetString("GA-SelectedPlayer", "1099");
		GameArchives.CorrectSelectPlayer();
		Assert.Equal("1001", GameArchives.SelectedPlayer.key);

		GameArchives.SelectPlayer(PlayerTemplate.Tem("1002"));
		GameArchives.CorrectSelectPlayer();
		Assert.Equal("1002", GameArchives.SelectedPlayer.key);

		// Dropping the best score below 1002's threshold locks it again, so the selection falls
		// back.
		GameArchives.HighScore = 0;
		GameArchives.CorrectSelectPlayer();
		Assert.Equal("1001", GameArchives.SelectedPlayer.key);
	}

	[Fact]
	public void SavedStatisticsComeBackAtTheNextStartWhileLaterInitsKeepMemory()
	{
		GameArchives.Init();
		GameArchives.HighScore = 210;
		GameArchives.JumpTimes = 501;
		GameArchives.TriggerTimes = 15;
		GameArchives.MaxCombo = 6;
		GameArchives.HasNewUnlock = true;
		GameArchives.SelectPlayer(PlayerTemplate.Tem("1003"));
		GameArchives.SaveArchives();
		// Memory is zeroed after saving, so only a reload can bring the values back.
		GameArchives.HighScore = GameArchives.JumpTimes = GameArchives.TriggerTimes = GameArchives.MaxCombo = 0;
		GameArchives.HasNewUnlock = false;

		// Init has already run once in this test, so it does not reload, and memory keeps its
		// zeros.
		GameArchives.Init();
		Assert.Equal(0, GameArchives.HighScore);

		// The next start: PlayerPrefs read again from their file.
		EngineHost.SetFolders(DataPath, Path.Combine(DataPath, "StreamingAssets"));
		// The flag is cleared so Init reads the stored values again.
		SetStatic(typeof(GameArchives), "isInit", false);
		GameArchives.Init();
		Assert.Equal((210, 501, 15, 6, true), (GameArchives.HighScore, GameArchives.JumpTimes,
			GameArchives.TriggerTimes, GameArchives.MaxCombo, GameArchives.HasNewUnlock));
		Assert.Equal("1003", GameArchives.SelectedPlayer.key); // unlocked by the loaded high score
	}

	#endregion

	#region Templates

	/// <summary>
	/// Dic takes no arguments. Lis and Tem take a params string array, which reflection needs
	/// wrapped as a single argument; so Call("Lis") with no keys passes an empty array.
	/// </summary>
	static object Call(Type table, string method, params object[] keys)
	{
		return table.GetMethod(method).Invoke(null, method == "Dic" ? null : new object[] { keys });
	}

	[Fact]
	public void LisMatchesWholeKeySegmentsAndTemTheWholeKey()
	{
		Type[] tables = { typeof(PlayerTemplate), typeof(StringsTemplate), typeof(WinNpcNoticeTemplate),
			typeof(RandomTemplate), typeof(RandomLevelTemplate), typeof(MapObjectTemplate),
			typeof(BgColorTemplate), typeof(StartBoxTemplate), typeof(StoreTemplate) };
		foreach (Type table in tables) {
			IDictionary data = (IDictionary)Call(table, "Dic");
			string first = data.Keys.Cast<string>().First();
			// Lis with no keys returns every row.
			Assert.Equal(data.Count, ((IList)Call(table, "Lis")).Count);
			Assert.Equal(new[] { data[first] }, ((IList)Call(table, "Lis", first)).Cast<object>());
			// A key with its last character cut finds nothing, so matching works on whole
			// segments, not prefixes.
			Assert.Empty((IList)Call(table, "Lis", first.Substring(0, first.Length - 1)));
			Assert.Same(data[first], Call(table, "Tem", first));
			// Tem needs the whole key: a longer key gives null.
			Assert.Null(Call(table, "Tem", first + "0"));
		}

		// Keys of two segments: "SFX:bingo" is not "SFX:bingo2", and a group alone is no key.
		Assert.Equal(new[] { "SFX:bingo", "SFX:bingo2", "SFX:score" }, SoundTemplate.Lis("SFX").Select(t => t.key));
		Assert.Equal(new[] { "SFX:bingo" }, SoundTemplate.Lis("SFX", "bingo").Select(t => t.key));
		Assert.Empty(SoundTemplate.Lis("SF"));
		Assert.Equal(SoundTemplate.Dic().Count, SoundTemplate.Lis().Count);
		Assert.Same(SoundTemplate.Tem("SFX:bingo"), SoundTemplate.Tem("SFX", "bingo"));
		// A group name alone is not a key for Tem.
		Assert.Null(SoundTemplate.Tem("SFX"));
	}

	[Fact]
	public void ChineseSettingGivesTheLanguageTablesChineseTexts()
	{
		Type[] tables = { typeof(StringsTemplate), typeof(PlayerTemplate), typeof(WinNpcNoticeTemplate) };
		SettingAsset setting = IScriptableObjectReader<SettingReader, SettingAsset>.ScriptableObject;
		// Before the switch, the table shows the English text.
		Assert.Equal("Info", StringsTemplate.Tem("@1001").text); // the shipped setting: English
		try {
			setting.Language = SystemLanguage.Chinese;
			// The tables are refilled so the next read loads rows in the language just set.
			Array.ForEach(tables, Refill);
			Assert.Equal("信息", StringsTemplate.Tem("@1001").text);
			Assert.Equal("猴子", PlayerTemplate.Tem("1001").Name);
			Assert.StartsWith("你刚刚击败了", WinNpcNoticeTemplate.Tem("1001").Descrip);
		} finally {
			// The finally block puts back English and refills again, so later tests see the
			// shipped texts.
			setting.Language = SystemLanguage.English;
			Array.ForEach(tables, Refill);
		}
	}

	/// <summary>Empties a table so that its next use fills it again, in the language set now.</summary>
	static void Refill(Type table)
	{
		FieldInfo data = table.GetField("msData", BindingFlags.Static | BindingFlags.NonPublic);
		// A new empty instance of the field's own type replaces the data.
		data.SetValue(null, Activator.CreateInstance(data.FieldType));
		// Clearing the init flag makes the next lookup fill the table again.
		SetStatic(table, "msIsInit", false);
	}

	#endregion

	#region Sound

	[Fact]
	public void SoundWaitsForItsMutexAndStopsItsMutexAndStop()
	{
		Common.PlaySoundEffect("SFX:score");
		Common.PlaySoundEffect("SFX:bingo"); // its MutexSoundID is SFX:score
		Assert.True(WJSound2D.IsPlaying("SFX:score"));
		// Bingo does not start while its mutex sound is still playing.
		Assert.False(WJSound2D.IsPlaying("SFX:bingo"));
		// After the score clip has ended, bingo can play.
		EngineHost.Run(1.1f); // the blank clip lasts a second
		Common.PlaySoundEffect("SFX:bingo");
		Assert.True(WJSound2D.IsPlaying("SFX:bingo"));

		// No row of the table uses MutexAndStopSoundID: one is added for the test.
		var stopper = new SoundTemplate { key = "Test:stopper", MutexSoundID = string.Empty,
			MutexAndStopSoundID = "Common:jump12", Name = "start", Volume = 1 };
		// The test row goes into the shared dictionary, so the finally block must take it out
		// again.
		SoundTemplate.Dic().Add(stopper.key, stopper);
		try {
			Common.PlaySoundEffect("Common:jump12"); // the looping charge
			EngineHost.Run(2f);
			// The charge sound is still playing after 2 s, longer than the one-second clip.
			Assert.True(WJSound2D.IsPlaying("Common:jump12"));
			Common.PlaySoundEffect("Test:stopper");
			// Playing the stopper halts the sound named in its MutexAndStopSoundID and then plays
			// itself.
			Assert.False(WJSound2D.IsPlaying("Common:jump12"));
			Assert.True(WJSound2D.IsPlaying("Test:stopper"));
		} finally {
			SoundTemplate.Dic().Remove(stopper.key);
		}
	}

	[Fact]
	public void MuteSilencesWhatPlaysAndPlaysNothingNew()
	{
		Common.PlaySoundEffect("Common:jump12");
		WJSound2D.Mute = true;
		// Mute applies to the sources that already exist, not only to new ones.
		Assert.All(GameObject.Find("WJSound2D").GetComponentsInChildren<AudioSource>(), s => Assert.True(s.mute));
		Common.PlaySoundEffect("Common:button");
		// While muted, a new effect does not start at all.
		Assert.False(WJSound2D.IsPlaying("Common:button"));

		WJSound2D.Mute = false;
		Common.PlaySoundEffect("Common:button");
		Assert.True(WJSound2D.IsPlaying("Common:button"));
	}

	#endregion

	[Fact]
	public void AnalyticsReachTheBridgeAsOneCommaList()
	{
		AppsFlyerEventHelper.LogCustomEvent("share");
		AppsFlyerEventHelper.LogCustomEvent("store", "item", "NoAds");
		AppsFlyerEventHelper.LogPurchaseEvent(5, "iap", "NoAds", "USD");
		RenveVanHelper.Level = 3;
		RenveVanHelper.Track("levelEnd", 120, 45);
		RenveVanHelper.TrackADS(RenveVanHelper.ADS_EVENT.Show, 1, RenveVanHelper.ADS_FAILED.NotReady);
		// Each call is "trackAppsFlyerEvent " followed by the event's values joined by commas. The
		// level set on RenveVanHelper appears in the levelEnd string.
		Assert.Equal(new[] {
			"trackAppsFlyerEvent share",
			"trackAppsFlyerEvent store,item,NoAds",
			"trackAppsFlyerEvent af_purchase,af_revenue,5,af_content_type,iap,af_content_id,NoAds,af_currency,USD",
			"trackAppsFlyerEvent levelEnd,level,3,1,120,2,45",
			"trackAppsFlyerEvent ads,event,2,type,1,failed,NotReady",
		}, wj.utils.UBridge.Calls);
	}

	[Fact]
	public void FirstLifeTotalsStopAtTheFirstContinue()
	{
		var info = new GameTrackInfo();
		info.StartRecordGameDuration();
		info.AddScore(3);
		EngineHost.Run(2f);
		info.EndRecordGameDuration();
		// Raising LifeTimes before the next start makes the totals that follow count as a later
		// life.
		info.LifeTimes++;
		info.StartRecordGameDuration();
		info.AddScore(5);
		EngineHost.Run(1f);
		info.EndRecordGameDuration();
		// The first-life score stays at 3, from the first life only, while the full score is 3 + 5
		// = 8.
		Assert.Equal((3, 8), (info.FirstLifeScore, info.Score));
		// Likewise, the first-life duration keeps the first 2 s of the 3 s total.
		Assert.Equal(2f, info.FirstLifeGameDuration, 3);
		Assert.Equal(3f, info.GameDuration, 3);
	}

	#region Map

	/// <summary>The box paths of a RandomTemplate tier.</summary>
	static string[][] Tier(string key)
	{
		// A tier's levels field lists level keys joined by commas. Each level's box field is a
		// path of box keys, also joined by commas.
		return RandomTemplate.Tem(key).levels.Split(',').Select(level => RandomLevelTemplate.Tem(level).box.Split(',')).ToArray();
	}

	/// <summary>Whether the boxes are whole paths of the tier one after another (the last one may be cut short).</summary>
	static bool MadeOf(List<string> boxes, string[][] paths)
	{
		// reached[i] is true when the first i boxes split into whole paths.
		bool[] reached = new bool[boxes.Count + 1];
		reached[0] = true;
		for (int i = 0; i < boxes.Count; i++) {
			if (!reached[i]) continue;
			foreach (string[] path in paths) {
				// Paths are tried from each reached position. A path longer than what is left is
				// compared only as far as the boxes go.
				if (path.Take(boxes.Count - i).SequenceEqual(boxes.Skip(i).Take(path.Length))) {
					// Capped at the count so a path cut short at the end still marks the end as
					// reached. For example, with paths {A,B} and {C}, the boxes A B C A reach 2,
					// then 3, then 4 through the cut-short A.
					reached[Math.Min(boxes.Count, i + path.Length)] = true;
				}
			}
		}
		return reached[boxes.Count];
	}

	[Fact]
	public void NextDrawsThePathsOfTheHighestTierTheScoreReaches()
	{
		// The seed makes the 300 draws the same on every run.
		UnityEngine.Random.InitState(7);
		var map = new GameMapRandom();
		List<string> Draw(int score) {
			// Reset runs with the same score before each draw, so every list starts from the start
			// of a path.
			map.Reset(score);
			return Enumerable.Range(0, 300).Select(i => map.Next(score).key).ToList();
		}
		// Tiers start at 0, 20, 40 ... 120 (1007), 140 (1008: no paths of levels 1001 to 1010).
		List<string> at19 = Draw(19), at20 = Draw(20), at139 = Draw(139), at140 = Draw(140);
		Assert.True(MadeOf(at19, Tier("1001")));
		Assert.True(MadeOf(at20, Tier("1002")));
		// At exactly 20 the draw has left the first tier, so its paths no longer explain the
		// boxes.
		Assert.False(MadeOf(at20, Tier("1001")));
		Assert.True(MadeOf(at139, Tier("1007")));
		Assert.False(MadeOf(at139, Tier("1008")));
		// At 140 the draw switches to tier 1008. The draw at 139 cannot be built from that tier's
		// paths.
		Assert.True(MadeOf(at140, Tier("1008")));
	}

	#endregion
}
