using UnityEngine;
using DG.Tweening;

/// <summary>
/// UI view that can fade its CanvasGroup out and then destroy itself.
/// </summary>
public class EffectWidget : MonoBehaviour
{
	public void FadeOutAndDestroy(float duration, Ease ease)
	{
		CanvasGroup canvasGroup = GetComponent<CanvasGroup> ();
		DOTween.To (() => canvasGroup.alpha, (float a) => canvasGroup.alpha = a, 0f, duration).SetEase (ease).OnComplete (() => {
			Destroy (gameObject);
		});
	}
}
