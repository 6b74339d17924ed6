// Replaces DOTween (DG.Tweening), which no registry serves: a small working tween engine with the
// members that the game's scripts call, written from those calls. Tweens run on the engine
// stand-in's time, advanced once a frame by its frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback ();

	public enum RotateMode { Fast }

	/// <summary>
	/// Waits out its delay, takes its start value, moves the value to the end over its duration,
	/// ends exactly on the end value, then calls OnComplete once.
	/// </summary>
	public class Tween
	{
		internal GameObject target;
		internal Func<Vector3> get;
		internal Action<Vector3> set;
		internal bool x = true, y = true, z = true;
		internal Vector3 from, to;
		internal float duration, delay, elapsed, jumpPower;
		internal int jumps;
		internal bool begun, playing = true;
		internal object id;
		TweenCallback onComplete;

		public Tween SetDelay (float delay) { this.delay = delay; return this; }
		public Tween OnComplete (TweenCallback action) { onComplete = action; return this; }
		public Tween SetId (object id) { this.id = id; return this; }
		public Tween Pause () { playing = false; return this; }

		/// <summary>Returns true once the tween has ended.</summary>
		internal bool Step (float dt)
		{
			if (delay > 0f) {
				delay -= dt;
				if (delay > 1e-4f)
					return false;
				dt = Math.Max (0f, -delay);
				delay = 0f;
			}
			if (!begun) {
				begun = true;
				from = get ();
			}
			elapsed += dt;
			float k = duration <= 0f ? 1f : Mathf.Clamp (elapsed / duration, 0f, 1f);
			if (k >= 1f - 1e-4f)
				k = 1f;
			var v = new Vector3 (Mathf.Lerp (from.x, to.x, k), Mathf.Lerp (from.y, to.y, k), Mathf.Lerp (from.z, to.z, k));
			if (jumps > 0 && k < 1f)
				v.y += jumpPower * (float)Math.Abs (Math.Sin (k * jumps * Math.PI));
			Vector3 now = get ();
			set (new Vector3 (x ? v.x : now.x, y ? v.y : now.y, z ? v.z : now.z));
			if (k < 1f)
				return false;
			try {
				onComplete?.Invoke ();
			} catch (Exception e) {
				Debug.Log ("DOTween: an OnComplete callback threw " + e.GetType ().Name + ": " + e.Message);
			}
			return true;
		}
	}

	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween> ();
		static bool hooked;

		internal static Tween Add (Transform t, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration)
		{
			if (!hooked) {
				hooked = true;
				Engine.Tick += Update;
			}
			var tween = new Tween { target = t.gameObject, get = get, set = set, to = to, duration = duration };
			tweens.Add (tween);
			return tween;
		}

		/// <summary>Plays the paused tweens with this id.</summary>
		public static int Play (object id) => Set (t => Equals (t.id, id), true);
		public static int PlayForwardAll () => Set (t => true, true);
		public static int PauseAll () => Set (t => true, false);

		static int Set (Func<Tween, bool> which, bool playing)
		{
			int n = 0;
			foreach (Tween t in tweens.Where (which).Where (t => t.playing != playing)) {
				t.playing = playing;
				n++;
			}
			return n;
		}

		/// <summary>Advances every playing tween; one whose target was destroyed is dropped.</summary>
		static void Update ()
		{
			foreach (Tween t in tweens.ToList ()) {
				if (t.target.destroyed)
					tweens.Remove (t);
				else if (t.playing && t.Step (Time.deltaTime))
					tweens.Remove (t);
			}
		}
	}

	public static class ShortcutExtensions
	{
		public static Tween DOMove (this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
			DOTween.Add (t, () => t.position, v => t.position = v, endValue, duration);

		public static Tween DOMoveX (this Transform t, float endValue, float duration, bool snapping = false) =>
			Only (DOMove (t, new Vector3 (endValue, 0f), duration), true, false);

		public static Tween DOMoveY (this Transform t, float endValue, float duration, bool snapping = false) =>
			Only (DOMove (t, new Vector3 (0f, endValue), duration), false, true);

		public static Tween DOLocalMoveX (this Transform t, float endValue, float duration, bool snapping = false) =>
			Only (DOTween.Add (t, () => t.localPosition, v => t.localPosition = v, new Vector3 (endValue, 0f), duration), true, false);

		public static Tween DOLocalMoveY (this Transform t, float endValue, float duration, bool snapping = false) =>
			Only (DOTween.Add (t, () => t.localPosition, v => t.localPosition = v, new Vector3 (0f, endValue), duration), false, true);

		public static Tween DOScale (this Transform t, Vector3 endValue, float duration) =>
			DOTween.Add (t, () => t.localScale, v => t.localScale = v, endValue, duration);

		public static Tween DORotate (this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
			DOTween.Add (t, () => t.eulerAngles, v => t.eulerAngles = v, endValue, duration);

		/// <summary>Arcs numJumps times, jumpPower high, and lands on the end value.</summary>
		public static Tween DOJump (this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			Tween tween = DOMove (t, endValue, duration);
			tween.jumpPower = jumpPower;
			tween.jumps = numJumps;
			return tween;
		}

		static Tween Only (Tween t, bool x, bool y)
		{
			t.x = x;
			t.y = y;
			t.z = false;
			return t;
		}
	}
}
