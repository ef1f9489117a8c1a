// Small working replacement for the DOTween tween library (not its code): the easing curves and the axis constraint.
using System;

namespace DG.Tweening
{
	/// <summary>Easing curves the game uses.</summary>
	public enum Ease
	{
		Linear,
		OutBack,
		OutSine,
		InOutSine
	}

	/// <summary>The axis a look-at tween may rotate about (None: any).</summary>
	public enum AxisConstraint
	{
		None,
		X,
		Y,
		Z
	}

	/// <summary>Maps a tween's time fraction (0..1) to its value fraction.</summary>
	internal static class EaseCurve
	{
		const float BackOvershoot = 1.70158f;

		internal static float Evaluate(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.OutBack:
					t -= 1f;
					return t * t * ((BackOvershoot + 1f) * t + BackOvershoot) + 1f;
				case Ease.OutSine:
					return (float)Math.Sin(t * Math.PI / 2.0);
				case Ease.InOutSine:
					return (float)(-(Math.Cos(Math.PI * t) - 1.0) / 2.0);
				default:
					return t;
			}
		}
	}
}
