/*
 * Shows queued notice banners one at a time. AddText queues the text, and Show takes the oldest
 * entry only when nothing is playing. It fades in and stretches the banner open, then schedules
 * Hide after 2 seconds. Hide shrinks and fades it, and 0.3 seconds later Overd clears mPlaying and
 * calls Show for the next entry. The mPlaying flag is what keeps the banners from overlapping.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

using DG.Tweening;

public class LightTip : MonoBehaviour
{
	public static LightTip Create()
	{
		return WJUtils.InstantiatePrefab ("UI/LightTip", GameObject.Find ("Canvas/TopAnchor")).AddComponent<LightTip> ();
	}

	private List<string> mStrings = new List<string>();

	private CanvasGroup mCanvasGroup;
	private RectTransform mRectTrans;
	private Text mText;

	private bool mPlaying;

	void Awake()
	{
		mCanvasGroup = GetComponent<CanvasGroup> ();
		mRectTrans = (RectTransform)transform;
		mText = WJUtils.FindComponent<Text> (gameObject, "Text");

		mCanvasGroup.alpha = 0.0f;
		// The banner starts transparent and flattened in Y, so the first Show scales it open.
		transform.localScale = new Vector3 (1, 0, 1);
	}

	void Show()
	{
		if (mStrings.Count > 0 && !mPlaying)
		{
			mPlaying = true;

			mText.text = mStrings [0];
			mStrings.RemoveAt (0);

			DOTween.To (() => mCanvasGroup.alpha, (float a) => mCanvasGroup.alpha = a, 1.0f, 0.15f).SetEase(Ease.Linear);
			transform.DOScaleY(1, 0.3f).SetEase(Ease.OutBack);

			Invoke ("Hide", 2.0f);

			Common.PlaySoundEffect ("Common:notice");
		}
	}

	void Hide()
	{
		transform.DOScaleY(0, 0.15f).SetEase(Ease.Linear);
		DOTween.To (() => mCanvasGroup.alpha, (float a) => mCanvasGroup.alpha = a, 0.0f, 0.15f).SetEase(Ease.Linear);
		Invoke ("Overd", 0.3f);
	}

	void Overd()
	{
		mPlaying = false;
		Show ();
	}

	public void AddText(string text)
	{
		// An empty string is not queued, but Show still runs and does nothing while the queue is
		// empty or a banner is playing.
		if (text != string.Empty)
		{
			mStrings.Add (text);
		}

		Show ();
	}
}
