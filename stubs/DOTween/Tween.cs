// Small working replacement for the DOTween tween library (not its code): the tween classes and their frame step.
using System;
using DG.Tweening.Core;

namespace DG.Tweening
{
	/// <summary>Called when a tween completes.</summary>
	public delegate void TweenCallback();

	/// <summary>A running animation: waits its delay, then moves a value over its duration.</summary>
	public abstract class Tween
	{
		internal object id;
		internal object target;
		internal float duration;
		internal float delay;
		internal Ease ease = Ease.Linear;
		internal bool isRelative;
		internal TweenCallback onComplete;
		/// <summary>Time.time when created; the tween is stepped from the next frame on.</summary>
		internal float createdAt;

		float elapsed;
		bool started;

		/// <summary>Captures the start value (and makes a relative end absolute).</summary>
		internal abstract void Begin();
		/// <summary>Sets the value at eased fraction k (may overshoot 0..1).</summary>
		internal abstract void Apply(float k);
		/// <summary>Sets the end value exactly.</summary>
		internal abstract void ApplyEnd();

		/// <summary>True when the tween's target is a destroyed engine object.</summary>
		internal bool TargetGone
		{
			get
			{
				UnityEngine.Object o = target as UnityEngine.Object;
				return !ReferenceEquals(o, null) && o == null;
			}
		}

		/// <summary>Moves the tween by dt seconds; true when it reached its end.</summary>
		internal bool Step(float dt)
		{
			elapsed += dt;
			if (elapsed < delay)
				return false;
			if (!started)
			{
				started = true;
				Begin();
			}
			float t = elapsed - delay;
			if (duration <= 0f || t >= duration)
			{
				ApplyEnd();
				return true;
			}
			Apply(EaseCurve.Evaluate(ease, t / duration));
			return false;
		}

		/// <summary>Jumps to the end value, starting first if it had not started.</summary>
		internal void GoToEnd()
		{
			if (!started)
			{
				started = true;
				Begin();
			}
			ApplyEnd();
		}
	}

	/// <summary>A tween that drives one value.</summary>
	public abstract class Tweener : Tween
	{
	}

	/// <summary>A tween of a T1 value through a getter and a setter, towards an end value (T2 is always T1 here).</summary>
	public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
	{
		readonly DOGetter<T1> getter;
		readonly DOSetter<T1> setter;
		readonly Func<T1, T1, float, T1> lerp;
		readonly Func<T1, T1, T1> add;
		T1 startValue;
		T1 endValue;

		internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T1 endValue, float duration,
			Func<T1, T1, float, T1> lerp, Func<T1, T1, T1> add)
		{
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.lerp = lerp;
			this.add = add;
		}

		internal override void Begin()
		{
			startValue = getter();
			if (isRelative)
				endValue = add(startValue, endValue);
		}

		internal override void Apply(float k)
		{
			setter(lerp(startValue, endValue, k));
		}

		internal override void ApplyEnd()
		{
			setter(endValue);
		}
	}
}
