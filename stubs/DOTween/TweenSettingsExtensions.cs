// Small working replacement for the DOTween tween library (not its code): chained tween settings.
namespace DG.Tweening
{
	/// <summary>Settings applied to a tween before it starts; each returns the tween for chaining.</summary>
	public static class TweenSettingsExtensions
	{
		/// <summary>Sets the easing curve.</summary>
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		/// <summary>Sets the id that DOTween.Kill can find the tween by.</summary>
		public static T SetId<T>(this T t, object id) where T : Tween
		{
			t.id = id;
			return t;
		}

		/// <summary>Waits this many seconds before starting.</summary>
		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		/// <summary>Makes the end value relative to the start value.</summary>
		public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
		{
			t.isRelative = isRelative;
			return t;
		}

		/// <summary>Calls action when the tween completes.</summary>
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}
}
