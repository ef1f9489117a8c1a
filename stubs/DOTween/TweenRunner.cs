// Small working replacement for the DOTween tween library (not its code): the hidden component that moves tweens each frame.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>Hidden component, kept across scene loads, that steps every live tween once a frame.</summary>
	internal class TweenRunner : MonoBehaviour
	{
		static TweenRunner instance;
		static readonly List<Tween> tweens = new List<Tween>();

		/// <summary>The live tweens; dropped if the runner was destroyed (e.g. the world was reset).</summary>
		internal static List<Tween> Live
		{
			get
			{
				if (instance == null)
					tweens.Clear();
				return tweens;
			}
		}

		/// <summary>Registers a new tween (stepped from the next frame), creating the runner if needed.</summary>
		internal static T Add<T>(T tween, object target) where T : Tween
		{
			if (instance == null)
			{
				tweens.Clear();
				GameObject go = new GameObject("[DOTween]");
				go.hideFlags = HideFlags.HideInHierarchy;
				DontDestroyOnLoad(go);
				instance = go.AddComponent<TweenRunner>();
			}
			tween.target = target;
			tween.createdAt = Time.time;
			tweens.Add(tween);
			return tween;
		}

		/// <summary>Removes a tween; complete sets its end value and runs OnComplete (not if its target is gone).</summary>
		internal static void Stop(Tween tween, bool complete)
		{
			tweens.Remove(tween);
			if (complete && !tween.TargetGone)
			{
				tween.GoToEnd();
				if (tween.onComplete != null)
					tween.onComplete();
			}
		}

		void Update()
		{
			if (this != instance)
				return;
			float now = Time.time;
			float dt = Time.deltaTime;
			Exception error = null;
			foreach (Tween t in tweens.ToArray())
			{
				// Killed by an earlier callback this frame, or created during this frame.
				if (!tweens.Contains(t) || t.createdAt >= now)
					continue;
				if (t.TargetGone)
				{
					tweens.Remove(t);
					continue;
				}
				try
				{
					if (t.Step(dt))
					{
						tweens.Remove(t);
						if (t.onComplete != null)
							t.onComplete();
					}
				}
				catch (Exception e)
				{
					// A failing tween dies; the others still move; the first error is reported after.
					tweens.Remove(t);
					if (error == null)
						error = e;
				}
			}
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}
	}
}
