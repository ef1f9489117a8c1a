/*
 * Shows an optional "continue" offer after a run ends, or goes straight to the result screen. The
 * static Create decides which, and passes the callback, track info and player to the new component
 * before Start reads them. Start runs a five-second countdown bar. If the bar empties or the mask
 * is tapped, the GameResult screen opens and this object is destroyed. Pressing the continue
 * button instead plays a reward video, and when the video closes the continue callback runs. The
 * video-close handler is subscribed only on that press, and it is removed both inside the handler
 * and in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

using System;

using DG.Tweening;

using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

public class GameContinue : MonoBehaviour
{
	Action onContinue;
	GameTrackInfo gameTrackInfo;

	Player player;

	Image mProgress;
	Button mContinueBtn;

	public static void Create(Player player, GameTrackInfo gameTrackInfo, Action onContinue)
	{
		// The offer needs at least two successful jumps and LifeTimes of zero. For example,
		// JumpSuccessTimes 3 with LifeTimes 0 may show it, but JumpSuccessTimes 3 with LifeTimes 1
		// goes straight to GameResult.
		if(gameTrackInfo.JumpSuccessTimes >= 2 && gameTrackInfo.LifeTimes == 0)
		{
			if(WJUtils.IsGetFreeRewardVideoReady(false))
			{
				// These fields are assigned right after AddComponent and before Start runs, which
				// reads gameTrackInfo and player.
				GameContinue gameContinue = Common.InstantiateDump ("UI/GameContinue", GameObject.Find ("Canvas")).AddComponent<GameContinue>();
				gameContinue.onContinue = onContinue;
				gameContinue.gameTrackInfo = gameTrackInfo;
				gameContinue.player = player;

				RenveVanHelper.TrackADS(RenveVanHelper.ADS_EVENT.Possibility, 1, RenveVanHelper.ADS_FAILED.None);
			}
			else
			{
				RenveVanHelper.TrackADS(RenveVanHelper.ADS_EVENT.Impression, 1, RenveVanHelper.ADS_FAILED.NotReady);
				GameResult.Create (gameTrackInfo);
			}
			return;
		}
		else
		{
			GameResult.Create (gameTrackInfo);
		}
	}

	void Start()
	{
		var bg = WJUtils.FindComponent<Image> (gameObject, "bg");
		bg.sprite = UGUIAtlas.GetSprite (UGUIAtlas.AtlasType.Game, Common.GetString ("@1031"));

		mProgress = WJUtils.FindComponent<Image> (gameObject, "Progress");
		// Drains the fill to 0 over 5 seconds at constant speed. The id is mProgress so that
		// DOTween.Kill(mProgress) in OnClickContinue and OnDestroy stops this tween before
		// OnComplete can open GameResult.
		mProgress.DOFillAmount (0.0f, 5.0f).SetEase(Ease.Linear).SetId(mProgress).OnComplete (() => {
			RenveVanHelper.TrackADS(RenveVanHelper.ADS_EVENT.Ignore, 1, RenveVanHelper.ADS_FAILED.None);
			RenveVanHelper.TrackADS(RenveVanHelper.ADS_EVENT.Impression, 1, RenveVanHelper.ADS_FAILED.Timeout);

			GameResult.Create (gameTrackInfo);
			
			Destroy (gameObject);
		});

		WJUtils.FindComponent<UGUIEvent>(gameObject, "mask").onPointerClick += (PointerEventData sender) => {
			RenveVanHelper.TrackADS(RenveVanHelper.ADS_EVENT.Refuse, 1, RenveVanHelper.ADS_FAILED.None);
			RenveVanHelper.TrackADS(RenveVanHelper.ADS_EVENT.Impression, 1, RenveVanHelper.ADS_FAILED.UserCancel);

			GameResult.Create (gameTrackInfo);
			Destroy (gameObject);
		};

		GameObject currentPlayer = WJUtils.InstantiatePrefab(player.Template.PrefabPath, WJUtils.FindGameObjectByNameInAllChildren(gameObject, "CH_pose"));
		WJUtils.SetAllRenderersLayer (currentPlayer, "UI");

		mContinueBtn = WJUtils.FindComponent<Button> (gameObject, "Btn_Continue");
		mContinueBtn.onClick.AddListener (OnClickContinue);

		var scoreText = WJUtils.FindComponent<Text> (gameObject, "score");
		scoreText.text = gameTrackInfo.Score.ToString();

		Common.SetString (gameObject, "highscore", "@1027", GameArchives.HighScore);
	}

	void OnDestroy()
	{

		DOTween.Kill (mProgress);
		WJUtils.OnGetFreeRewardVideoClose -= OnGetFreeRewardVideoClose;
	}

	void OnClickContinue()
	{
		DOTween.Kill (mProgress);
		// Removing the button stops a second tap from adding the close handler twice or replaying
		// the video.
		Destroy (mContinueBtn.gameObject);

		WJUtils.OnGetFreeRewardVideoClose += OnGetFreeRewardVideoClose;
		WJUtils.PlayGetFreeRewardVideo("anythings", true);
		RenveVanHelper.TrackADS(RenveVanHelper.ADS_EVENT.Show, 1, RenveVanHelper.ADS_FAILED.None);
	}

	/// <summary>
	/// The rewarded value is not checked, so onContinue runs whenever the video closes.
	/// </summary>
	void OnGetFreeRewardVideoClose(string getFreeLockKey, int rewarded)
	{
		WJUtils.OnGetFreeRewardVideoClose -= OnGetFreeRewardVideoClose;

		if (onContinue != null)
		{
			onContinue ();
		}
			
		Destroy (gameObject);
	}
}
