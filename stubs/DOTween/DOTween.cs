// Small working replacement for the DOTween tween library (not its code): creating and killing tweens.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>Creates generic tweens and kills tweens.</summary>
	public static class DOTween
	{
		/// <summary>Tweens a float from its current value to endValue.</summary>
		public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Float(getter, setter, endValue, duration, null);
		}

		/// <summary>Tweens a Vector2 from its current value to endValue.</summary>
		public static TweenerCore<Vector2, Vector2, VectorOptions> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
		{
			return TweenRunner.Add(new TweenerCore<Vector2, Vector2, VectorOptions>(getter, setter, endValue, duration,
				(a, b, k) => new Vector2(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k),
				(a, b) => new Vector2(a.x + b.x, a.y + b.y)), null);
		}

		/// <summary>Tweens a Color from its current value to endValue.</summary>
		public static TweenerCore<Color, Color, ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
		{
			return TweenRunner.Add(new TweenerCore<Color, Color, ColorOptions>(getter, setter, endValue, duration,
				(a, b, k) => new Color(a.r + (b.r - a.r) * k, a.g + (b.g - a.g) * k, a.b + (b.b - a.b) * k, a.a + (b.a - a.a) * k),
				(a, b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a)), null);
		}

		/// <summary>Stops every tween whose id or target is idOrTarget; complete jumps them to their end and runs OnComplete.</summary>
		public static void Kill(object idOrTarget, bool complete = false)
		{
			if (idOrTarget == null)
				return;
			List<Tween> live = TweenRunner.Live;
			foreach (Tween t in live.ToArray())
			{
				if (live.Contains(t) && (ReferenceEquals(t.target, idOrTarget) || Equals(t.id, idOrTarget)))
					TweenRunner.Stop(t, complete);
			}
		}

		/// <summary>Stops every tween; complete jumps them to their end and runs OnComplete.</summary>
		public static void KillAll(bool complete = false)
		{
			List<Tween> live = TweenRunner.Live;
			foreach (Tween t in live.ToArray())
			{
				if (live.Contains(t))
					TweenRunner.Stop(t, complete);
			}
		}

		internal static TweenerCore<float, float, FloatOptions> Float(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration, object target)
		{
			return TweenRunner.Add(new TweenerCore<float, float, FloatOptions>(getter, setter, endValue, duration,
				(a, b, k) => a + (b - a) * k,
				(a, b) => a + b), target);
		}

		internal static TweenerCore<Vector3, Vector3, VectorOptions> Vector(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, object target)
		{
			return TweenRunner.Add(new TweenerCore<Vector3, Vector3, VectorOptions>(getter, setter, endValue, duration,
				(a, b, k) => new Vector3(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, a.z + (b.z - a.z) * k),
				(a, b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z)), target);
		}
	}
}
