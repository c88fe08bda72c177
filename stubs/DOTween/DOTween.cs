// Stand-in for the DOTween tween library (DG.Tweening), written for this game's calls: sequences
// (locked once started), the Transform shortcuts it uses, loops (Restart, Yoyo), relative tweens,
// callbacks, Kill and Restart.
// A hidden updater advances every live tween once a frame (Engine.Tick), with linear easing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum LoopType { Restart, Yoyo }

	public static class DOTween
	{
		static readonly List<Tween> live = new List<Tween>();

		static DOTween()
		{
			Engine.Tick += Update;
			Engine.Cleared += Clear;
		}

		public static Sequence Sequence() { return new Sequence(); }

		/// <summary>Kills the given tween, or every live tween whose target is the given object.</summary>
		public static int Kill(object targetOrId, bool complete = false)
		{
			if (targetOrId == null) return 0;
			int count = 0;
			foreach (Tween t in live.ToArray())
			{
				if (t.killed || t.owner != null) continue;
				if (!ReferenceEquals(t, targetOrId) && !ReferenceEquals(t.target, targetOrId)) continue;
				t.Kill(complete);
				count++;
			}
			return count;
		}

		internal static void Add(Tween t) { live.Add(t); }

		internal static void Fire(TweenCallback callback)
		{
			if (callback == null) return;
			try { callback(); }
			catch (Exception e) { Engine.Report(e); }
		}

		// Once a frame; tweens made during this frame (callbacks included) wait for the next one.
		static void Update()
		{
			float dt = Time.deltaTime;
			foreach (Tween t in live.ToArray())
				if (!t.killed && t.owner == null && t.createdFrame < Engine.frame) t.Update(dt);
			live.RemoveAll(t => t.killed || t.owner != null);
		}

		static void Clear()
		{
			foreach (Tween t in live) t.killed = true;
			live.Clear();
		}
	}

	/// <summary>
	/// A tween's timeline: one pass of Duration seconds played `loops` times (-1: for ever). Render
	/// shows a point of one pass; Goto maps a time of the whole timeline onto passes.
	/// </summary>
	public abstract class Tween
	{
		const float Epsilon = 1e-4f;

		internal object target;
		internal Sequence owner;
		internal int createdFrame;
		internal int loops = 1;
		internal LoopType loopType = LoopType.Restart;
		internal bool relative;
		internal bool killed, started, playing, reached;
		internal TweenCallback onStart, onPlay, onComplete;
		internal float elapsed, delay;
		int pass;

		internal Tween()
		{
			createdFrame = Engine.frame;
			DOTween.Add(this);
		}

		/// <summary>Length of one pass in seconds (infinite when it holds an endless step).</summary>
		internal abstract float Duration { get; }
		internal float Length { get { return loops < 0 ? float.PositiveInfinity : Duration * loops; } }
		internal virtual bool Alive { get { return true; } }
		internal virtual bool Empty { get { return false; } }
		/// <summary>Reads the start values when first reached; false if the target is gone.</summary>
		internal virtual bool Capture() { return true; }
		/// <summary>Shows the point `time` of one pass played forward; false if a target is gone.</summary>
		internal abstract bool Render(float time);

		/// <summary>Shows the point `t` of the whole timeline (loops included).</summary>
		internal bool Goto(float t)
		{
			if (!reached)
			{
				reached = true;
				if (!Capture()) return false;
			}
			float d = Duration;
			int k = 0;
			float local = Math.Min(t, d);
			if (d > 0 && !float.IsInfinity(d))
			{
				if (loops >= 0 && t >= d * loops - Epsilon) { k = loops - 1; local = d; }
				else { k = (int)Math.Floor(t / d); local = Math.Clamp(t - k * d, 0, d); }
			}
			// Entering the next pass first ends the one being left (Restart then rewinds).
			if (k > pass && !(loopType == LoopType.Restart ? Render(d) && Render(0) : Render(pass % 2 == 0 ? d : 0))) return false;
			// Going back (a parent playing backward) into the pass before: from its end.
			if (k < pass && loopType == LoopType.Restart && !(Render(0) && Render(d))) return false;
			pass = k;
			return Render(loopType == LoopType.Yoyo && k % 2 == 1 ? d - local : local);
		}

		internal void Update(float dt)
		{
			if (!Alive) { killed = true; return; }
			if (delay > 0) { delay -= dt; return; }
			if (!started)
			{
				started = true;
				DOTween.Fire(onStart);
				if (killed) return;
			}
			if (!playing)
			{
				playing = true;
				DOTween.Fire(onPlay);
				if (killed) return;
			}
			if (Empty) { Finish(); return; }
			elapsed += dt;
			float length = Length;
			bool done = elapsed >= length - Epsilon;
			if (!Goto(done ? length : elapsed)) { killed = true; return; }
			if (done) Finish();
		}

		void Finish()
		{
			killed = true;
			DOTween.Fire(onComplete);
		}

		internal void Kill(bool complete)
		{
			if (killed || owner != null) return;
			killed = true;
			if (!complete || !Alive) return;
			// An endless tween completes the pass it is in.
			if (loops < 0) loops = pass + 1;
			float end = Length;
			if (float.IsInfinity(end) || !Goto(end)) return;
			DOTween.Fire(onComplete);
		}

		internal void Restart()
		{
			if (killed || owner != null) return;
			if (reached) Render(0);
			pass = 0;
			elapsed = 0;
			playing = false;
		}
	}

	/// <summary>A tween of one Vector3 property of a Transform (or one axis of it).</summary>
	public class Tweener : Tween
	{
		readonly Func<Vector3> getter;
		readonly Action<Vector3> setter;
		readonly Vector3 endValue;
		readonly float duration;
		readonly int axis;
		readonly bool angles;
		Vector3 from, to;

		internal Tweener(Transform target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration, int axis, bool angles)
		{
			this.target = target;
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = Math.Max(0, duration);
			this.axis = axis;
			this.angles = angles;
		}

		Transform transform { get { return (Transform)target; } }

		internal override float Duration { get { return duration; } }
		internal override bool Alive { get { return transform != null; } }

		internal override bool Capture()
		{
			if (transform == null) return false;
			from = getter();
			if (relative) to = from + endValue;
			else if (angles) to = from + new Vector3(DeltaAngle(from.x, endValue.x), DeltaAngle(from.y, endValue.y), DeltaAngle(from.z, endValue.z));
			else if (axis < 0) to = endValue;
			else to = With(from, axis, Get(endValue, axis));
			return true;
		}

		internal override bool Render(float time)
		{
			if (transform == null) return false;
			Vector3 v = Vector3.Lerp(from, to, duration > 0 ? Math.Clamp(time / duration, 0, 1) : 1);
			setter(axis < 0 ? v : With(getter(), axis, Get(v, axis)));
			return true;
		}

		static float DeltaAngle(float a, float b)
		{
			float d = (b - a) % 360;
			if (d > 180) d -= 360;
			else if (d <= -180) d += 360;
			return d;
		}

		static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

		static Vector3 With(Vector3 v, int axis, float value)
		{
			if (axis == 0) v.x = value;
			else if (axis == 1) v.y = value;
			else v.z = value;
			return v;
		}
	}

	/// <summary>Steps played one after another; a step's length is its duration times its loops.</summary>
	public sealed class Sequence : Tween
	{
		readonly List<Tween> steps = new List<Tween>();
		float at;

		internal Sequence() { }

		internal override float Duration
		{
			get
			{
				float sum = 0;
				foreach (Tween step in steps) sum += step.Length;
				return sum;
			}
		}

		internal override bool Empty { get { return steps.Count == 0; } }

		// A sequence locks when it starts: what is appended then is refused and plays on its own.
		internal void Add(Tween t)
		{
			if (t == null || t == this) return;
			if (started)
			{
				Engine.Error("DOTween: Append refused, the sequence has started and is locked");
				return;
			}
			if (killed || t.killed || t.owner != null) return;
			t.owner = this;
			steps.Add(t);
		}

		// Moves from the point shown last to `time`: forward, the steps met in order (each captures
		// its start when first reached); backward, the steps met in reverse order.
		internal override bool Render(float time)
		{
			float from = at;
			at = time;
			bool forward = time >= from;
			float[] starts = new float[steps.Count];
			float sum = 0;
			for (int i = 0; i < steps.Count; i++)
			{
				starts[i] = sum;
				sum += steps[i].Length;
			}
			for (int n = 0; n < steps.Count; n++)
			{
				int i = forward ? n : steps.Count - 1 - n;
				Tween step = steps[i];
				float length = step.Length;
				float end = starts[i] + length;
				bool touch = forward
					? starts[i] <= time && (end > from || !step.reached)
					: step.reached && starts[i] <= from && end >= time;
				if (touch && !step.Goto(Math.Clamp(time - starts[i], 0, length))) return false;
			}
			return true;
		}
	}

	/// <summary>A step of no length that calls back when it is first reached.</summary>
	sealed class Callback : Tween
	{
		readonly TweenCallback callback;

		internal Callback(TweenCallback callback) { this.callback = callback; }

		internal override float Duration { get { return 0; } }
		internal override bool Capture() { DOTween.Fire(callback); return true; }
		internal override bool Render(float time) { return true; }
	}

	public static class TweenSettingsExtensions
	{
		public static Sequence Append(this Sequence s, Tween t)
		{
			if (s != null) s.Add(t);
			return s;
		}

		public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
		{
			if (s != null) s.Add(new Callback(callback));
			return s;
		}

		/// <summary>Waits that many seconds before the tween starts (OnStart fires after it).</summary>
		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			if (t != null && !t.killed) t.delay = delay;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops) where T : Tween
		{
			if (t != null && !t.killed) t.loops = loops < 0 ? -1 : Math.Max(1, loops);
			return t;
		}

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			if (t != null && !t.killed) t.loopType = loopType;
			return t.SetLoops(loops);
		}

		public static T SetRelative<T>(this T t) where T : Tween
		{
			if (t != null && !t.killed) t.relative = true;
			return t;
		}

		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null && !t.killed) t.onStart = action;
			return t;
		}

		public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null && !t.killed) t.onPlay = action;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null && !t.killed) t.onComplete = action;
			return t;
		}
	}

	public static class TweenExtensions
	{
		/// <summary>Stops the tween; with complete, it first jumps to its end and fires OnComplete.</summary>
		public static void Kill(this Tween t, bool complete = false)
		{
			if (t != null) t.Kill(complete);
		}

		/// <summary>Rewinds the tween to its start values and plays it again (OnPlay fires again).</summary>
		public static void Restart(this Tween t, bool includeDelay = true)
		{
			if (t != null) t.Restart();
		}
	}

	public static class ShortcutExtensions
	{
		const int All = -1, X = 0, Y = 1;

		static Tweener Move(Transform t, Vector3 end, float duration, int axis)
		{
			return new Tweener(t, () => t.position, v => t.position = v, end, duration, axis, false);
		}

		static Tweener LocalMove(Transform t, Vector3 end, float duration, int axis)
		{
			return new Tweener(t, () => t.localPosition, v => t.localPosition = v, end, duration, axis, false);
		}

		static Tweener Scale(Transform t, Vector3 end, float duration, int axis)
		{
			return new Tweener(t, () => t.localScale, v => t.localScale = v, end, duration, axis, false);
		}

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) { return Move(target, endValue, duration, All); }
		public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) { return Move(target, new Vector3(endValue, 0, 0), duration, X); }
		public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) { return Move(target, new Vector3(0, endValue, 0), duration, Y); }
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) { return LocalMove(target, endValue, duration, All); }
		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) { return LocalMove(target, new Vector3(endValue, 0, 0), duration, X); }
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) { return LocalMove(target, new Vector3(0, endValue, 0), duration, Y); }
		public static Tweener DOScale(this Transform target, float endValue, float duration) { return Scale(target, new Vector3(endValue, endValue, endValue), duration, All); }
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) { return Scale(target, endValue, duration, All); }
		public static Tweener DOScaleY(this Transform target, float endValue, float duration) { return Scale(target, new Vector3(0, endValue, 0), duration, Y); }

		/// <summary>Turns to the given world Euler angles, each axis the short way (relative: adds them).</summary>
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, () => target.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration, All, true);
		}
	}
}
