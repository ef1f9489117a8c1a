/*
 * Builds the end-of-run result screen. The static Create does nearly all the work: it fills in the
 * score, reports and tracks the high score, and shows either fireworks or the stored best. It may
 * also register notifications or show an interstitial ad, then saves the archives. Awake removes
 * the GameCenter button before enabling the button grid, and Start wires the buttons. Retry and
 * Back both reload GameScene and differ only in the GameScene.NeedHomePage flag they set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

using System;
using System.IO;

using DG.Tweening;

public class GameResult : MonoBehaviour
{
	/// <summary>
	/// This value is static, so the ad cooldown is shared across every result screen. It starts
	/// when the type is first used, so the first ad also waits 30 seconds from then.
	/// </summary>
	public static DateTime s_last_show_ads_time = DateTime.Now;

	GameTrackInfo gameTrackInfo;

	public static void Create(GameTrackInfo gameTrackInfo)
	{
		GameResult gameResult = Common.InstantiateDump ("UI/GameResult", GameObject.Find ("Canvas")).AddComponent<GameResult>();
		gameResult.gameTrackInfo = gameTrackInfo;

		var scoreText = WJUtils.FindComponent<Text> (gameResult.gameObject, "score");
		scoreText.text = gameTrackInfo.Score.ToString();

		if (Social.localUser.authenticated)
		{
			Social.ReportScore (GameArchives.HighScore, "jumpflip_leadboard", null);
		}

		RenveVanHelper.Track("levelEnd", GameArchives.HighScore, gameTrackInfo.FirstLifeScore, gameTrackInfo.FirstLifeGameDuration, gameTrackInfo.Score, gameTrackInfo.GameDuration, gameTrackInfo.MaxCombo, gameTrackInfo.TriggerAnimationTimes);

		// The comparison uses the value stored under "GA-HighScore" and runs before
		// GameArchives.SaveArchives at the end of Create.
		bool isNewRecord = GameArchives.HighScore > PlayerPrefs.GetInt ("GA-HighScore", 0);

		if(isNewRecord)
		{
			WJUtils.InstantiatePrefab ("Particles/Fireworks/Fireworks", gameResult.gameObject);
			Common.SetString (gameResult.gameObject, "highscore", "@1026");
		}
		else
		{
			Common.SetString (gameResult.gameObject, "highscore", "@1027", GameArchives.HighScore);
		}

		// Past a high score of 10, the first visit only registers notifications. Later visits
		// consider an ad when the high score is at most 100 and not new, or when ShowFirstTimeRate
		// returns false. For example, HighScore 50 and not a new record considers an ad without
		// calling ShowFirstTimeRate. HighScore 150 calls ShowFirstTimeRate and considers an ad
		// only if it returns false.
		if(GameArchives.HighScore > 10)
		{
			if (PlayerPrefs.GetInt ("hasRegisterNotification", 0) == 0)
			{
				PlayerPrefs.SetInt ("hasRegisterNotification", 1);
				WJUtils.RegisterNotification();
			}
			else if((GameArchives.HighScore <= 100 && !isNewRecord) || !Common.ShowFirstTimeRate())
			{
				if (gameTrackInfo.JumpSuccessTimes >= 2)
				{
					// This is a 30-second cooldown, and the timestamp changes only when an ad is
					// shown. If the last ad was 20 seconds ago, a Cooldown event is tracked
					// instead.
					if ((DateTime.Now - s_last_show_ads_time).TotalSeconds > 30)
					{
						s_last_show_ads_time = DateTime.Now;
						Common.ShowChartBoost (true, true, WJUtils.ChartboostLocation.LevelComplete);
					}
					else
					{
						RenveVanHelper.TrackADS(RenveVanHelper.ADS_EVENT.Impression, 2, RenveVanHelper.ADS_FAILED.Cooldown);
					}
				}
			}
		}

		GameArchives.SaveArchives ();
	}

	void Awake()
	{
		DestroyImmediate (WJUtils.FindComponent<UnityEngine.UI.Button> (gameObject, "GameCenter").gameObject);
		WJUtils.FindComponent<UIGrid>(gameObject, "Buttons").enabled = true;
	}

	void Start()
	{
		WJUtils.FindComponent<Button>(gameObject, "taptorestart").onClick.AddListener(OnClickRetry);
		WJUtils.FindComponent<Button>(gameObject, "back").onClick.AddListener(OnClickGoback);

		WJUtils.FindComponent<Button>(gameObject, "Share").onClick.AddListener(OnClickShare);
		WJUtils.FindComponent<Button>(gameObject, "Rate").onClick.AddListener(OnClickRate);

		WJUtils.FindComponent<Button>(gameObject, "Character").onClick.AddListener(OnClickCharacter);

		WJUtils.FindComponent<Image> (gameObject, "newhint").color = new Color (1, 1, 1, GameArchives.HasNewUnlock ? 1 : 0);
		WJUtils.FindComponent<Text>(gameObject, "overcome").text = GameScene.LastSurpassNotice;

		GameArchives.CorrectSelectPlayer ();
	}

	void OnClickCharacter()
	{
		SceneManager.LoadScene ("CharacterSelectScene");
	}

	void OnClickGoback()
	{
		GameScene.NeedHomePage = true;
		SceneManager.LoadScene("GameScene");
	}
		
	void OnClickRetry()
	{
		// Setting NeedHomePage to false before reloading GameScene is the only difference from
		// OnClickGoback, which sets it to true.
		GameScene.NeedHomePage = false;
		SceneManager.LoadScene("GameScene");
	}

	void OnClickShare()
	{
		// The same file is deleted and rewritten on each share with a 512x512 capture of the main
		// camera. The texture is destroyed once it has been encoded.
		string screenCapPath = Application.persistentDataPath + "/_lastSnapShoot.png";

		if (File.Exists (screenCapPath))
		{
			File.Delete (screenCapPath);
		}

		Texture2D snapShot = Common.Snapshoot (Camera.main, 512, 512);
		File.WriteAllBytes (screenCapPath, snapShot.EncodeToPNG ());
		Destroy (snapShot);

		NCUtils.ShareMore (Common.GetString("@1013", gameTrackInfo.Score), "http://share.example/game", screenCapPath);
	}

	void OnClickRate()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER");
	}

	void OnClickGameCenter()
	{
		Social.ShowLeaderboardUI ();
	}
}
