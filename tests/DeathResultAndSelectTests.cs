/*
 * Plays the game through the engine host's frames, pointer presses, clicks and key events, then
 * reads the scene back to check four flows: the continue offer after a fall, the result screen and
 * its buttons, the floor's background colours, and character select. The hop helpers turn a ground
 * distance into a hold length in frames, so each landing is placed on a box's edge or in the gap
 * on purpose. Tests in this class read the player object fresh each time, because a continue or a
 * restart swaps it for a new one.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Death (the continue offer), the result screen, the back key, the background colour, and the
/// character select scene, played through the host's scenes and touches.
/// </summary>
public class DeathResultAndSelectTests : GameTest
{
	#region Playing

	/// <summary>The live player object (a continue replaces it).</summary>
	static GameObject PlayerObject
	{
		// Only active objects count, so a player object that has been switched off is skipped. The
		// first active match is taken.
		get { return EngineHost.SceneObjects.First(go => go.activeInHierarchy && go.GetComponent<Player>()); }
	}

	/// <summary>The player's distance on the ground to the box it jumps to next.</summary>
	static float DistanceToNext()
	{
		// Measured on the ground plane against Map.Last, the box waiting ahead, so the heights of
		// the two boxes play no part.
		return GroundDistance(PlayerObject.transform.position, Map.Last.transform.position);
	}

	/// <summary>Holds the touch area for the charge that carries the player that far, releases, and waits for the landing.</summary>
	static void Hop(float distance)
	{
		// A 2 s hold carries a full JumpForce, so the hold in seconds is distance / JumpForce * 2,
		// at 60 frames a second. A distance of half the JumpForce gives 60 frames, one second of
		// hold.
		int frames = (int)System.Math.Round(distance / Map.JumpForce * 2f * 60f);
		EngineHost.PointerDown("TouchEvent");
		for (int i = 0; i < frames; i++)
		{
			EngineHost.Frame();
		}
		EngineHost.PointerUp("TouchEvent");
		// 0.6 s covers the time in the air with a margin, so the landing has settled before the
		// next step.
		EngineHost.Run(0.6f);
	}

	/// <summary>Lands on the next box a quarter unit off its centre: one point, no perfect landing.</summary>
	static void JumpToNext()
	{
		float distance = DistanceToNext();
		// The quarter unit is added unless that would need more than JumpForce, the longest a hold
		// can reach. In that case it is taken off, landing short of the centre instead.
		Hop(distance + (distance + 0.25f <= Map.JumpForce ? 0.25f : -0.25f));
	}

	/// <summary>Lands halfway between the boxes, then waits for the death callback (1 s later).</summary>
	static void Fall()
	{
		// Half the distance puts the player down in the gap between the two boxes.
		Hop(DistanceToNext() / 2f);
		// 1.1 s covers the one-second wait before the death callback, with a margin.
		EngineHost.Run(1.1f);
	}

	/// <summary>
	/// Counts only active objects, so a panel that is still present but switched off does not
	/// count.
	/// </summary>
	static int Count(string name)
	{
		return EngineHost.SceneObjects.Count(go => go.activeInHierarchy && go.name == name);
	}

	#endregion

	/// <summary>
	/// Each off-centre landing scores one point, so two jumps give the score of 2 shown on the
	/// offer.
	/// </summary>
	[Fact]
	public void AfterTwoJumpsAFallOffersAContinue_ContinuingPutsThePlayerBackOnTheBox_TheSecondLifeGetsNoOffer()
	{
		StartRun();
		JumpToNext();
		JumpToNext();
		// Read before the fall because Map.Current is still the box the player jumps from, where a
		// continue must put it back.
		Vector3 box = Map.Current.transform.position;
		Fall();

		Assert.Equal(1, Count("GameContinue(Clone)"));
		Assert.Equal("2", TextOf("GameContinue(Clone)/score"));
		Assert.Equal(0, Count("GameResult(Clone)"));

		// The continue goes through the reward video call on the bridge before the run resumes.
		EngineHost.Click("Btn_Continue");
		EngineHost.Run(0.5f);

		Assert.Contains("playRewardVideo WJUtils OnRewardVideoClose anythings", wj.utils.UBridge.Calls);
		Assert.Equal(0, Count("GameContinue(Clone)"));
		Assert.Equal(0, Count("GameResult(Clone)"));
		// Exactly one Player is left, so the replaced player object does not linger.
		Assert.Equal(1, EngineHost.SceneObjects.Count(go => go.GetComponent<Player>()));
		Vector3 player = PlayerObject.transform.position;
		Assert.Equal(box.x, player.x, 3);
		// The new player stands on the box's x and z at the map's standing height.
		Assert.Equal(Map.MapHeight, player.y, 3);
		Assert.Equal(box.z, player.z, 3);
		Assert.NotNull(GameObject.Find("TouchEvent"));

		// The second life: a fall goes straight to the result, the score of both lives on it.
		JumpToNext();
		// Two more one-point landings on top of the first life's 2 give the result's total of 4.
		JumpToNext();
		Fall();

		Assert.Equal(0, Count("GameContinue(Clone)"));
		Assert.Equal(1, Count("GameResult(Clone)"));
		Assert.Equal("4", TextOf("GameResult(Clone)/score"));
		Assert.Empty(EngineHost.Exceptions);
	}

	/// <summary>
	/// Both ways to decline the offer are tried: a tap on the mask around it, and letting its timer
	/// run out.
	/// </summary>
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ATapOutsideTheOfferOrFiveSecondsOpenTheResult(bool tapOutside)
	{
		StartRun();
		JumpToNext();
		JumpToNext();
		Fall();
		Assert.Equal(1, Count("GameContinue(Clone)"));

		if (tapOutside)
		{
			EngineHost.Click("mask");
			EngineHost.Frame();
		}
		else
		{
			// At 4.8 s the result must not be up yet. With 0.3 s more, 5.1 s in all, it must be.
			EngineHost.Run(4.8f);
			Assert.Equal(0, Count("GameResult(Clone)"));
			EngineHost.Run(0.3f);
		}

		Assert.Equal(0, Count("GameContinue(Clone)"));
		Assert.Equal(1, Count("GameResult(Clone)"));
		// Once gone, the offer opens no second result.
		EngineHost.Run(6f);
		Assert.Equal(1, Count("GameResult(Clone)"));
		// Declining must never start a reward video.
		Assert.DoesNotContain(wj.utils.UBridge.Calls, call => call.StartsWith("playRewardVideo"));
		Assert.Empty(EngineHost.Exceptions);
	}

	/// <summary>
	/// Each case misses one condition for the offer: two jumps with no video ready, or one jump
	/// with a video ready.
	/// </summary>
	[Theory]
	[InlineData(2, false)]
	[InlineData(1, true)]
	public void NoOfferWithoutAReadyVideoOrBeforeTwoJumps(int jumps, bool videoReady)
	{
		StartRun();
		wj.utils.UBridge.RewardVideoReady = videoReady;
		for (int i = 0; i < jumps; i++)
		{
			JumpToNext();
		}
		Fall();

		Assert.Equal(0, Count("GameContinue(Clone)"));
		Assert.Equal(1, Count("GameResult(Clone)"));
		// Every jump scores one point, so the result's score equals the number of jumps.
		Assert.Equal(jumps.ToString(), TextOf("GameResult(Clone)/score"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void TheResultShowsTheScoreAndNewRecordOrBest_RetryStartsANewRun()
	{
		StartRun();
		// With no video ready, the fall goes straight to the result with no offer in between.
		wj.utils.UBridge.RewardVideoReady = false;
		JumpToNext();
		JumpToNext();
		Fall();

		Assert.Equal("2", TextOf("GameResult(Clone)/score"));
		Assert.Contains("NEW RECORD", TextOf("GameResult(Clone)/highscore"));
		// The new best is already written to PlayerPrefs when the result shows.
		Assert.Equal(2, PlayerPrefs.GetInt("GA-HighScore"));

		EngineHost.Click("taptorestart");
		EngineHost.Run(0.6f);

		Assert.Equal(0, Count("GameResult(Clone)"));
		Assert.Equal(0, Count("GameHome(Clone)"));
		Assert.NotNull(GameObject.Find("TouchEvent"));
		Assert.Equal(new Vector3(0f, Map.MapHeight, 0f), PlayerObject.transform.position);
		// Two levelStart events: one for the first run and one for the retry.
		Assert.Equal(2, wj.utils.UBridge.Calls.Count(call => call.StartsWith("trackAppsFlyerEvent levelStart")));

		JumpToNext();
		Fall();

		Assert.Equal("1", TextOf("GameResult(Clone)/score"));
		// The retry scored 1, below the saved 2, so the result shows the best score (two spaces in
		// its text) instead of NEW RECORD.
		Assert.Equal("BEST  2", TextOf("GameResult(Clone)/highscore"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void BackOnTheResultOpensHome()
	{
		StartRun();
		JumpToNext();
		Fall();

		EngineHost.Click("back");
		EngineHost.Run(0.5f);

		Assert.Equal(0, Count("GameResult(Clone)"));
		Assert.Equal("BEST 1", TextOf("GameHome(Clone)/highscore"));
		// Home has no touch area, so no run is going on.
		Assert.Null(GameObject.Find("TouchEvent"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void ShareWritesTheSnapshotPngAndOpensTheShareSheet()
	{
		StartRun();
		JumpToNext();
		Fall();

		EngineHost.Click("Share");

		// The result's share writes its snapshot to this file in the persistent data folder. Its
		// path is then passed on to the share call.
		string png = Application.persistentDataPath + "/_lastSnapShoot.png";
		byte[] bytes = File.ReadAllBytes(png);
		Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, bytes.Take(8).ToArray());
		// IHDR: 512 x 512.
		Assert.Equal(new byte[] { 0, 0, 2, 0, 0, 0, 2, 0 }, bytes.Skip(16).Take(8).ToArray());
		// The share sheet call is the last bridge call made, with the score in its message and the
		// PNG path at its end.
		Assert.Equal("shareMore I just scored 1 points in #BuddyFlip! Can you beat my score? http://share.example/game " + png, wj.utils.UBridge.Calls.Last());
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void TheBackKeySendsNativeAction16()
	{
		Load("GameScene");

		EngineHost.KeyUp(KeyCode.Escape);
		EngineHost.Run(0.5f);

		// Exactly one call is sent, with a trailing space after the action number.
		Assert.Equal(1, wj.utils.UBridge.Calls.Count(call => call == "callAction_Void 16 "));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void TheBackgroundColourChangesAtEveryEighthBox_AndKeepsItOnTheNextRun()
	{
		// The first pair is the floor at the start. The second pair must replace it after the
		// eighth box.
		Color32 top0 = new Color32(198, 232, 217, 255), bottom0 = new Color32(126, 191, 185, 255);
		Color32 top1 = new Color32(198, 230, 232, 255), bottom1 = new Color32(126, 164, 191, 255);
		// Two boxes for the home preview and two for the run: the fourth jump makes the eighth.
		StartRun();
		wj.utils.UBridge.RewardVideoReady = false;
		AssertFloor(top0, bottom0);
		JumpToNext();
		JumpToNext();
		JumpToNext();
		// The floor is read 2 s after landing, so the colours have time to update before the
		// check.
		EngineHost.Run(2f);
		AssertFloor(top0, bottom0);

		JumpToNext();
		EngineHost.Run(2f);
		AssertFloor(top1, bottom1);

		Fall();
		EngineHost.Click("taptorestart");
		EngineHost.Frame();
		// A restart keeps the second pair: the colour step reached in the last run carries into
		// the next one.
		AssertFloor(top1, bottom1);
		Assert.Empty(EngineHost.Exceptions);
	}

	static void AssertFloor(Color32 top, Color32 bottom)
	{
		Material material = GameObject.Find("Floor").GetComponent<MeshRenderer>().material;
		AssertColor(top, material.GetColor("_ColorTop"));
		AssertColor(bottom, material.GetColor("_ColorBottom"));
	}

	static void AssertColor(Color32 expected, Color actual)
	{
		// Converted to Color32, the channels compare as bytes and float rounding plays no part.
		// Alpha is left out of the check.
		Color32 got = actual;
		Assert.Equal((expected.r, expected.g, expected.b), (got.r, got.g, got.b));
	}

	#region Character select

	/// <summary>A best score of 25: SNOWMAN (20 points) is unlocked, ELK (200 points) is not.</summary>
	static void OpenCharacterSelect(string selected)
	{
		// Both preferences are set before the scene loads, so the scene reads them as it starts.
		PlayerPrefs.SetInt("GA-HighScore", 25);
		PlayerPrefs.SetString("GA-SelectedPlayer", selected);
		Load("GameScene");
		EngineHost.Click("Character");
		EngineHost.Run(0.5f);
	}

	/// <summary>The panel shows the character: unlocked (progress null) with its description and play, or locked with its progress, unlock text and video.</summary>
	static void AssertPanel(string key, string progress)
	{
		PlayerTemplate template = PlayerTemplate.Tem(key);
		// A null progress means the character is expected to be unlocked.
		bool locked = progress != null;
		Assert.Equal(template.Name, TextOf("CharacterInfoPanel(Clone)/name"));
		Assert.Equal(locked ? progress : string.Empty, TextOf("CharacterInfoPanel(Clone)/progress"));
		Assert.Equal(locked ? template.UnlockDiscription : template.Describtion, TextOf("CharacterInfoPanel(Clone)/description"));
		// The play and video buttons are exclusive: play shows only when unlocked, video only when
		// locked.
		Assert.Equal(!locked, GameObject.Find("CharacterInfoPanel(Clone)/play") != null);
		Assert.Equal(locked, GameObject.Find("CharacterInfoPanel(Clone)/video") != null);
	}

	[Fact]
	public void CharacterSelectOpensOnTheSelectedCharacter_BackOpensHomeWithoutTheNewHint()
	{
		PlayerPrefs.SetInt("GA-HasNewUnlock", 1);
		OpenCharacterSelect("1002");

		AssertPanel("1002", null);
		// The selected character's entry, child 1 for key 1002, is shown at twice its normal
		// scale.
		Assert.Equal(new Vector3(2f, 2f, 2f), GameObject.Find("ScrollRoot").transform.GetChild(1).localScale);

		EngineHost.Click("back");
		EngineHost.Run(0.5f);

		Assert.Equal(0, Count("CharacterInfoPanel(Clone)"));
		Assert.NotNull(GameObject.Find("GameHome(Clone)"));
		// Back from select clears the new-unlock hint, both on screen (alpha 0) and in the saved
		// flag.
		Assert.Equal(0f, GameObject.Find("GameHome(Clone)/Buttons/Character/newhint").GetComponent<Image>().color.a);
		Assert.Equal(0, PlayerPrefs.GetInt("GA-HasNewUnlock"));
		// Home's preview player uses the model of the selected character, 1002.
		Assert.Equal("CH_06(Clone)", PlayerObject.name);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void ADragShowsTheNextUnlockedCharacter_PlayStartsARunWithIt()
	{
		OpenCharacterSelect("1001");
		AssertPanel("1001", null);

		// A leftward drag of 100 moves the select screen to the next character in the list.
		EngineHost.Drag("TouchEvent", -100f);
		EngineHost.Run(1f);

		AssertPanel("1002", null);
		Transform root = GameObject.Find("ScrollRoot").transform;
		Assert.Equal(new Vector3(1f, 1f, 1f), root.GetChild(0).localScale);
		// The enlarged scale moves from the old entry to the new one.
		Assert.Equal(new Vector3(2f, 2f, 2f), root.GetChild(1).localScale);

		EngineHost.Click("play");
		EngineHost.Run(0.6f);

		Assert.Equal(0, Count("GameHome(Clone)"));
		Assert.NotNull(GameObject.Find("TouchEvent"));
		Assert.Equal("CH_06(Clone)", PlayerObject.name);
		// Play saves the shown character as the selection.
		Assert.Equal("1002", PlayerPrefs.GetString("GA-SelectedPlayer"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void ADragShowsTheNextLockedCharacter_VideoStartsOneRunWithIt_ThenTheResultFallsBackTo1001()
	{
		OpenCharacterSelect("1002");

		EngineHost.Drag("TouchEvent", -100f);
		EngineHost.Run(1f);

		// A best score of 25 against a threshold of 200 shows the progress as "25/200".
		AssertPanel("1003", "25/200");

		EngineHost.Click("video");
		EngineHost.Run(0.6f);

		Assert.Contains("playRewardVideo WJUtils OnRewardVideoClose anythings", wj.utils.UBridge.Calls);
		Assert.Equal(0, Count("GameHome(Clone)"));
		// The video starts a run with the locked character's model without unlocking it.
		Assert.Equal("CH_07(Clone)", PlayerObject.name);

		Fall();
		EngineHost.Click("taptorestart");
		EngineHost.Run(0.6f);

		// At the retry, the still-locked character is replaced by the model of 1001.
		Assert.Equal("CH_01(Clone)", PlayerObject.name);
		Assert.Empty(EngineHost.Exceptions);
	}

	#endregion
}
