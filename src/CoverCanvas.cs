/*
 * Three small UI widgets, each built from a prefab by a static Create that parents it under a
 * scene object found by name and attaches the component: a rate tip that pops in and hides itself
 * after two seconds, a score label that shows nothing at zero, and an unlock banner that plays
 * queued notices one at a time. Each Awake caches child components and sets the hidden starting
 * state that the show methods animate away from.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using System;

public class RateTip : MonoBehaviour 
{
	private CanvasGroup mCanvasGroup;
	private Text mText;
	public static RateTip Create()
	{
		GameObject prefab = WJUtils.InstantiatePrefab ("UI/RateTip", GameObject.Find ("Canvas/TopAnchor"));
		return prefab.AddComponent<RateTip> ();
	}
	private void Awake () 
	{
		mCanvasGroup = GetComponent<CanvasGroup> ();
		mText = WJUtils.FindComponent<Text> (gameObject,"Text");
		mCanvasGroup.alpha = 0f;
		transform.localScale = new Vector3(1f,0f,1f);
	}
	public void Show(string text)
	{
		mText.text = text;
		// Stops the alpha tween tagged with this id and the scale tweens without completing them,
		// so a second Show in mid-animation restarts from the current values.
		DOTween.Kill (this,false);
		transform.DOKill ();
		DOTween.To (()=>mCanvasGroup.alpha,(float a)=>mCanvasGroup.alpha = a,1f,0.15f).SetEase(Ease.Linear).SetId(this);
		transform.DOScaleY (1f, 0.3f).SetEase (Ease.OutBack);
		Common.PlaySoundEffect ("Common:notice");
		CancelInvoke ("Hide");
		// Cancelling and restarting the Hide timer keeps the tip up until two seconds after the
		// last Show.
		Invoke ("Hide",2f);
	}
	private void Hide()
	{
		transform.DOScaleY (0f, 0.15f).SetEase(Ease.Linear);
		DOTween.To (()=>mCanvasGroup.alpha,(float a)=>mCanvasGroup.alpha = a,0f,0.15f).SetEase(Ease.Linear).SetId(this);
	}
}

public class ScoreBox : MonoBehaviour
{
	private int mScore = 0;
	public int Score
	{
		get
		{
			return mScore;
		}
		set
		{
			mScore = value;
			// Zero clears the label instead of printing 0; the setter relies on mLabel having been
			// set in Awake.
			mLabel.text = (mScore == 0) ? String.Empty : mScore.ToString();
		}
	}
	private Text mLabel;
	public static ScoreBox Create()
	{
		GameObject prefab = WJUtils.InstantiatePrefab("UI/ScoreBox",GameObject.Find("Canvas"));
		return prefab.AddComponent<ScoreBox> ();
	}
	private void Awake()
	{
		mLabel = GetComponent<Text> ();
	}
}

public class UnlockNotifyPanel : MonoBehaviour
{
	private CanvasGroup mCanvasGroup;
	private RectTransform mRectTrans;
	private Text mText;
	private bool mPlaying = false;
	private Image mIcon;
	private class NotifyInfo
	{
		public string text = String.Empty;
		public Sprite sprite;
		public NotifyInfo(string _text,Sprite _sprite)
		{
			text = _text;
			sprite = _sprite;
		}
	}
	private List<NotifyInfo> mContens = new List<NotifyInfo>();
	public static UnlockNotifyPanel Create()
	{
		GameObject prefab = WJUtils.InstantiatePrefab("UI/UnlockNotifyPanel",GameObject.Find("Canvas/TopAnchor"));
		return prefab.AddComponent<UnlockNotifyPanel> ();
	}
	private void Awake()
	{
		mCanvasGroup = GetComponent<CanvasGroup> ();
		mRectTrans = transform as RectTransform;
		mText = WJUtils.FindComponent<Text> (gameObject,"Text");
		mIcon = WJUtils.FindComponent<Image> (gameObject,"Icon");
		mRectTrans.anchoredPosition = new Vector2 (0f,64f);
		mCanvasGroup.alpha = 0f;
	}
	/// <summary>
	/// mPlaying gates the queue: while a notice is on screen, new entries wait and Overd shows the
	/// next one.
	/// </summary>
	private void Show()
	{
		if (mContens.Count > 0 && !mPlaying) 
		{
			mPlaying = true;
			mText.text = mContens[0].text;
			mIcon.sprite = mContens[0].sprite;
			mContens.RemoveAt (0);
			DOTween.To (()=>mRectTrans.anchoredPosition,(Vector2 v2)=>mRectTrans.anchoredPosition = v2,Vector2.zero,0.15f).SetEase(Ease.Linear);
			DOTween.To (()=>mCanvasGroup.alpha,(float a)=>mCanvasGroup.alpha = a,1f,0.15f).SetEase(Ease.Linear);
			// One cycle: a 0.15 s slide down from y 64 with fade-in, Hide at 2 s slides back up,
			// then Overd at 2.3 s frees the panel for the next entry.
			Invoke ("Hide",2f);
			Common.PlaySoundEffect ("Common:notice");
		}
	}
	private void Hide()
	{
		DOTween.To (()=>mRectTrans.anchoredPosition,(Vector2 v2)=>mRectTrans.anchoredPosition = v2,new Vector2 (0f,64f),0.15f).SetEase(Ease.Linear);
		DOTween.To (()=>mCanvasGroup.alpha,(float a)=>mCanvasGroup.alpha = a,0f,0.15f).SetEase(Ease.Linear);
		Invoke ("Overd", 0.3f);
	}
	private void Overd()
	{
		mPlaying = false;
		Show ();
	}
	public void AddText(PlayerTemplate player)
	{
		if (player != null) 
		{
			mContens.Add (new NotifyInfo (player.UnlockHint,UGUIAtlas.GetSprite (UGUIAtlas.AtlasType.Game, player.Icon)));
		}
		// Show runs even when player is null, and only starts a notice if one is already queued
		// and none is playing.
		Show ();
	}
}
