// Stand-in for the DOTween plug-in (DG.Tweening): each tween changes its target over its duration
// with the engine's frames, then calls OnComplete, then OnKill; Kill() calls OnKill only;
// SetLoops(-1, Yoyo) repeats until killed. A tween whose target is destroyed stops silently.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public enum Ease { Linear, OutQuad, InOutQuint, InBack, OutBack }
	public enum LoopType { Yoyo }

	public abstract class Tween
	{
		static readonly List<Tween> running = new List<Tween>();
		internal UnityEngine.Object target;
		internal float duration, elapsed;
		internal Ease ease = Ease.OutQuad;
		internal int loops = 1, loopsDone;
		internal TweenCallback onComplete, onKill;
		internal bool active = true, playing = true;
		Func<Action<float>> setup;
		Action<float> apply;

		static Tween()
		{
			Runtime.frameUpdaters.Add(Update);
			Runtime.resetters.Add(() => running.Clear());
		}

		internal Tween Start(UnityEngine.Object target, float duration, Func<Action<float>> setup)
		{
			this.target = target;
			this.duration = duration;
			this.setup = setup;
			running.Add(this);
			return this;
		}

		public bool IsActive() { return active; }

		static void Update()
		{
			foreach (Tween t in running.ToArray())
				if (t.active && t.playing) t.Advance(Time.deltaTime);
			running.RemoveAll(t => !t.active);
		}

		void Advance(float dt)
		{
			if (target == null) { active = false; return; }
			if (apply == null) apply = setup();
			elapsed += dt;
			bool ended = elapsed + 1e-4f >= duration;
			float p = duration <= 0f || ended ? 1f : elapsed / duration;
			bool backwards = loopsDone % 2 == 1;
			apply(Evaluate(ease, backwards ? 1f - p : p));
			if (!ended) return;
			loopsDone++;
			if (loops < 0 || loopsDone < loops)
			{
				elapsed = 0f;
				return;
			}
			active = false;
			onComplete?.Invoke();
			onKill?.Invoke();
		}

		internal void KillTween(bool complete)
		{
			if (!active) return;
			active = false;
			if (complete && target != null)
			{
				if (apply == null) apply = setup();
				apply(1f);
				onComplete?.Invoke();
			}
			onKill?.Invoke();
		}

		internal void SetPlaying(bool value) { playing = value; }

		static float Evaluate(Ease ease, float t)
		{
			const float s = 1.70158f;
			switch (ease)
			{
				case Ease.Linear: return t;
				case Ease.InBack: return t * t * ((s + 1f) * t - s);
				case Ease.OutBack: { float u = t - 1f; return u * u * ((s + 1f) * u + s) + 1f; }
				case Ease.InOutQuint: return t < 0.5f ? 16f * t * t * t * t * t : 1f - (float)Math.Pow(-2f * t + 2f, 5) / 2f;
				default: return t * (2f - t);
			}
		}
	}

	public class Tweener : Tween { }
	public sealed class Sequence : Tween { }

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
	}

	public static class TweenExtensions
	{
		public static void Kill(this Tween t, bool complete = false) { t.KillTween(complete); }
		public static void Pause(this Tween t) { t.SetPlaying(false); }
		public static void Play(this Tween t) { t.SetPlaying(true); }
	}

	public static class ShortcutExtensions
	{
		internal static Tweener Make(UnityEngine.Object target, float duration, Func<Action<float>> setup)
		{
			return (Tweener)new Tweener().Start(target, duration, setup);
		}

		static Tweener Vector(Transform t, float duration, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end)
		{
			return Make(t, duration, () =>
			{
				Vector3 from = get(), to = end(from);
				return p => set(Vector3.Lerp(from, to, p));
			});
		}

		public static Tweener DOScale(this Transform t, float endValue, float duration) { return t.DOScale(new Vector3(endValue, endValue, endValue), duration); }
		public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) { return Vector(t, duration, () => t.localScale, v => t.localScale = v, _ => endValue); }
		/// <summary>
		/// Here the snapping argument is ignored, on this and the other moves below that take it;
		/// DOTween rounds the tweened values to whole numbers when it is true.
		/// </summary>
		public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) { return Vector(t, duration, () => t.position, v => t.position = v, _ => endValue); }
		public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) { return Vector(t, duration, () => t.localPosition, v => t.localPosition = v, _ => endValue); }
		public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) { return Vector(t, duration, () => t.localPosition, v => t.localPosition = v, f => new Vector3(endValue, f.y, f.z)); }
		public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) { return Vector(t, duration, () => t.localPosition, v => t.localPosition = v, f => new Vector3(f.x, endValue, f.z)); }

		// The shortest way round to the end angles.
		static Tweener Rotate(Transform t, Vector3 endValue, float duration, bool local)
		{
			return Make(t, duration, () =>
			{
				Vector3 from = local ? t.localEulerAngles : t.eulerAngles;
				Vector3 to = new Vector3(Near(from.x, endValue.x), Near(from.y, endValue.y), Near(from.z, endValue.z));
				return p =>
				{
					Quaternion q = Quaternion.Euler(Vector3.Lerp(from, to, p));
					if (local) t.localRotation = q; else t.rotation = q;
				};
			});
		}

		static float Near(float from, float to)
		{
			float d = (to - from) % 360f;
			if (d > 180f) d -= 360f;
			if (d < -180f) d += 360f;
			return from + d;
		}

		public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration) { return Rotate(t, endValue, duration, true); }
		public static Tweener DORotate(this Transform t, Vector3 endValue, float duration) { return Rotate(t, endValue, duration, false); }

		/// <summary>
		/// The hops are a single tween whose height is jumpPower times |sin(π·numJumps·p)|, so
		/// numJumps 2 peaks at p 0.25 and 0.75. DOTween builds a jump as a sequence of separate up
		/// and down Y moves.
		/// </summary>
		public static Sequence DOLocalJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			return (Sequence)new Sequence().Start(t, duration, () =>
			{
				Vector3 from = t.localPosition;
				return p => t.localPosition = Vector3.Lerp(from, endValue, p) + new Vector3(0f, jumpPower * Math.Abs((float)Math.Sin(Math.PI * numJumps * p)), 0f);
			});
		}

		internal static Tweener Fade(UnityEngine.Object target, float endValue, float duration, Func<float> get, Action<float> set)
		{
			return Make(target, duration, () =>
			{
				float from = get();
				return p => set(from + (endValue - from) * p);
			});
		}
	}

	public static class DOTweenModuleUI
	{
		static Color Alpha(Color c, float a) { return new Color(c.r, c.g, c.b, a); }
		public static Tweener DOFade(this Image target, float endValue, float duration) { return ShortcutExtensions.Fade(target, endValue, duration, () => target.color.a, a => target.color = Alpha(target.color, a)); }
		public static Tweener DOFade(this Text target, float endValue, float duration) { return ShortcutExtensions.Fade(target, endValue, duration, () => target.color.a, a => target.color = Alpha(target.color, a)); }
		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) { return ShortcutExtensions.Fade(target, endValue, duration, () => target.alpha, a => target.alpha = a); }

		public static Tweener DOColor(this Image target, Color endValue, float duration)
		{
			return ShortcutExtensions.Make(target, duration, () =>
			{
				Color from = target.color;
				return p => target.color = Color.Lerp(from, endValue, p);
			});
		}

		// Types the new string out over the duration.
		public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true)
		{
			// richTextEnabled is ignored and the text is cut by characters, so rich-text tags can
			// show half-typed. DOTween keeps tags whole when it is true.
			return ShortcutExtensions.Make(target, duration, () => p => target.text = endValue.Substring(0, (int)Math.Round(endValue.Length * p)));
		}
	}

	public static class DOTweenModuleSprite
	{
		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
		{
			return ShortcutExtensions.Fade(target, endValue, duration, () => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a));
		}
	}

	// Stand-in for DOTween Pro's DOTweenAnimation: a move by endValueV3 set up on the component.
	public class DOTweenAnimation : MonoBehaviour
	{
		public float duration = 1f;
		public Vector3 endValueV3;
		public int loops = 1;
		Tween tween;

		public void DOPlay()
		{
			if (tween != null && tween.IsActive()) { tween.Play(); return; }
			tween = transform.DOLocalMove(transform.localPosition + endValueV3, duration).SetLoops(loops, LoopType.Yoyo);
		}

		public void DOPause() { if (tween != null) tween.Pause(); }
	}
}

namespace DG.Tweening.Plugins.Core.PathCore { internal static class Placeholder { } }
