// Small working replacement for the DOTween tween library (not its code): tween shortcuts on engine objects.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	/// <summary>Tweens of transforms, materials and images; each has its object as target.</summary>
	public static class ShortcutExtensions
	{
		/// <summary>Kills the tweens of this transform (complete: jump them to their end).</summary>
		public static void DOKill(this Transform target, bool complete = false)
		{
			DOTween.Kill(target, complete);
		}

		/// <summary>Moves the world position (snapping is not supported: callers pass false).</summary>
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return DOTween.Vector(() => target.position, v => target.position = v, endValue, duration, target);
		}

		/// <summary>Moves the local position (snapping is not supported: callers pass false).</summary>
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return DOTween.Vector(() => target.localPosition, v => target.localPosition = v, endValue, duration, target);
		}

		/// <summary>Moves the local x only.</summary>
		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return DOTween.Float(() => target.localPosition.x, x =>
			{
				Vector3 p = target.localPosition;
				p.x = x;
				target.localPosition = p;
			}, endValue, duration, target);
		}

		/// <summary>Moves the local y only.</summary>
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return DOTween.Float(() => target.localPosition.y, y =>
			{
				Vector3 p = target.localPosition;
				p.y = y;
				target.localPosition = p;
			}, endValue, duration, target);
		}

		/// <summary>Scales to the same value on all axes.</summary>
		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
		}

		/// <summary>Scales to endValue.</summary>
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.Vector(() => target.localScale, v => target.localScale = v, endValue, duration, target);
		}

		/// <summary>Scales y only.</summary>
		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
		{
			return DOTween.Float(() => target.localScale.y, y =>
			{
				Vector3 s = target.localScale;
				s.y = y;
				target.localScale = s;
			}, endValue, duration, target);
		}

		/// <summary>Turns the transform to look at towards; with an axis constraint it turns about that world axis only.</summary>
		public static Tweener DOLookAt(this Transform target, Vector3 towards, float duration, AxisConstraint axisConstraint = AxisConstraint.None)
		{
			return TweenRunner.Add(new LookAtTweener(target, towards, axisConstraint, duration), target);
		}

		/// <summary>Fades the material's color alpha.</summary>
		public static Tweener DOFade(this Material target, float endValue, float duration)
		{
			return DOTween.Float(() => target.color.a, a =>
			{
				Color c = target.color;
				c.a = a;
				target.color = c;
			}, endValue, duration, target);
		}

		/// <summary>Tweens the image's fillAmount.</summary>
		public static Tweener DOFillAmount(this Image target, float endValue, float duration)
		{
			return DOTween.Float(() => target.fillAmount, f => target.fillAmount = f, endValue, duration, target);
		}
	}

	/// <summary>Rotates a transform towards a point, about one world axis when constrained.</summary>
	internal class LookAtTweener : Tweener
	{
		readonly Transform transform;
		readonly Vector3 towards;
		readonly AxisConstraint axis;
		Quaternion start;
		Quaternion end;
		float angle;

		internal LookAtTweener(Transform transform, Vector3 towards, AxisConstraint axis, float duration)
		{
			this.transform = transform;
			this.towards = towards;
			this.axis = axis;
			this.duration = duration;
		}

		internal override void Begin()
		{
			start = transform.rotation;
			Vector3 to = towards - transform.position;
			if (axis == AxisConstraint.None)
			{
				end = to == Vector3.zero ? start : Quaternion.LookRotation(to);
				return;
			}
			Vector3 forward = start * Vector3.forward;
			float delta = AngleAbout(to) - AngleAbout(forward);
			angle = delta - 360f * (float)Math.Floor((delta + 180f) / 360f);
			if (IsFlat(to) || IsFlat(forward))
				angle = 0f;
			end = Turn(angle);
		}

		internal override void Apply(float k)
		{
			transform.rotation = axis == AxisConstraint.None ? Quaternion.Slerp(start, end, k) : Turn(angle * k);
		}

		internal override void ApplyEnd()
		{
			transform.rotation = end;
		}

		/// <summary>The start rotation turned by degrees about the constraint axis.</summary>
		Quaternion Turn(float degrees)
		{
			switch (axis)
			{
				case AxisConstraint.X: return Quaternion.Euler(degrees, 0f, 0f) * start;
				case AxisConstraint.Z: return Quaternion.Euler(0f, 0f, degrees) * start;
				default: return Quaternion.Euler(0f, degrees, 0f) * start;
			}
		}

		/// <summary>The direction's angle about the constraint axis, in degrees, in the engine's rotation sense.</summary>
		float AngleAbout(Vector3 v)
		{
			double rad;
			switch (axis)
			{
				case AxisConstraint.X: rad = Math.Atan2(-v.y, v.z); break;
				case AxisConstraint.Z: rad = Math.Atan2(v.y, v.x); break;
				default: rad = Math.Atan2(v.x, v.z); break;
			}
			return (float)(rad * 180.0 / Math.PI);
		}

		/// <summary>True when the direction has no extent in the plane the axis turns in.</summary>
		bool IsFlat(Vector3 v)
		{
			switch (axis)
			{
				case AxisConstraint.X: return v.y == 0f && v.z == 0f;
				case AxisConstraint.Z: return v.x == 0f && v.y == 0f;
				default: return v.x == 0f && v.z == 0f;
			}
		}
	}
}
