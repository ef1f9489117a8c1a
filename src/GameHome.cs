/*
 * Shows the home-screen overlay on the Canvas. Awake fills in the high score, swaps in localized
 * sprites and wires each button. A tap on the mask fades the overlay out and calls the close
 * callback. The settings group is shown or hidden through one toggle flag, reached from the
 * Setting button or by pressing on the open group itself. The sound button flips the global mute
 * and keeps its icon in step.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using System;

public class GameHome : EffectWidget
{
	Action onClose;

	public static void Create(Action onCloseCallback)
	{
		GameHome gameHome = Common.InstantiateDump ("UI/GameHome", GameObject.Find ("Canvas")).AddComponent<GameHome>();
		gameHome.onClose = onCloseCallback;
	}

	Image mSoundBtn;
	GameObject mSettingGroup;
	bool mIsSettingOpened = false;

	void Awake()
	{
		Common.SetString (gameObject, "highscore", "@1011", GameArchives.HighScore);

		WJUtils.FindComponent<UGUIEvent> (gameObject, "mask").onPointerClick += OnTouchTapPlay;

		// The GameCenter button is removed at once, before the Buttons grid is enabled on the next
		// line.
		DestroyImmediate (WJUtils.FindComponent<UnityEngine.UI.Button> (gameObject, "GameCenter").gameObject);

		WJUtils.FindComponent<UIGrid> (gameObject, "Buttons").enabled = true;

		var buddyFlip = WJUtils.FindComponent<Image>(gameObject, "BuddyFlip");
		buddyFlip.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, Common.GetString("@1030"));

		var challenge = WJUtils.FindComponent<Image>(gameObject, "Challenge");
		challenge.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, Common.GetString("@1032"));
		WJUtils.FindComponent<Button> (gameObject, "Challenge").onClick.AddListener(OnClickChallenge);

		WJUtils.FindComponent<Button> (gameObject, "Setting").onClick.AddListener(OnClickSetting);
		WJUtils.FindComponent<Button> (gameObject, "Character").onClick.AddListener(OnClickCharacter);

		WJUtils.FindComponent<Button>(gameObject, "rate").onClick.AddListener(OnClickRate);

		// The newhint image is fully opaque only when GameArchives.HasNewUnlock is true; otherwise
		// its alpha is 0.
		WJUtils.FindComponent<Image> (gameObject, "newhint").color = new Color (1, 1, 1, GameArchives.HasNewUnlock ? 1 : 0);

		mSettingGroup = WJUtils.FindGameObjectByNameInAllChildren (gameObject, "SettingGroup");
		mSettingGroup.SetActive (false);
		// Pressing anywhere on the open group calls OnClickSetting, which flips mIsSettingOpened
		// back to false and hides the group.
		mSettingGroup.GetComponent<UGUIEvent> ().onPointerDown += (PointerEventData sender) => {
			OnClickSetting();
		};

		mSoundBtn = WJUtils.FindComponent<UnityEngine.UI.Image> (gameObject, "sound");
		mSoundBtn.GetComponent<Button> ().onClick.AddListener (OnClickSound);
		mSoundBtn.sprite = UGUIAtlas.GetSprite (UGUIAtlas.AtlasType.Game, WJSound2D.Mute ? "Setting_Mute" : "Setting_Unmute");
	}

	void OnTouchTapPlay(PointerEventData ed)
	{
		// Unsubscribes from the pressed object, so another tap during the 0.15-second fade cannot
		// call onClose again.
		ed.pointerPress.GetComponent<UGUIEvent> ().onPointerClick -= OnTouchTapPlay;

		FadeOutAndDestroy (0.15f, DG.Tweening.Ease.Linear);

		if(onClose != null)
		{
			onClose();
		}
	}

	void OnClickChallenge()
	{

	}
		
	void OnClickGameCenter()
	{
		Social.ShowLeaderboardUI ();
	}

	void OnClickCharacter()
	{
		SceneManager.LoadScene ("CharacterSelectScene");
	}

	void OnClickSetting()
	{
		// mIsSettingOpened starts false to match the SetActive(false) in Awake, so the first press
		// opens the group.
		mIsSettingOpened = !mIsSettingOpened;
		mSettingGroup.SetActive (mIsSettingOpened);
	}

	void OnClickSound()
	{
		// The sprite is chosen from the new Mute value, so the icon always shows the current
		// state.
		WJSound2D.Mute = !WJSound2D.Mute;
		mSoundBtn.sprite = UGUIAtlas.GetSprite (UGUIAtlas.AtlasType.Game, WJSound2D.Mute ? "Setting_Mute" : "Setting_Unmute");
	}

	void OnClickRate()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER");
	}
}
