// Stand-in for the HOTween tweening plug-in (Holoville.HOTween): HOTween.To with TweenParms'
// Prop, Ease, Delay, OnPlay and OnComplete. A hidden behaviour's Update advances the tweens each
// frame, as the plug-in's own does: after the delay OnPlay fires, each Vector3 property of the
// target moves from its start to its end value along the ease, lands on the end, and OnComplete
// fires.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween.Core {}

namespace Holoville.HOTween {
	/// <summary>
	/// Only three of HOTween's ease types are defined here.
	/// </summary>
	public enum EaseType { EaseOutQuad, EaseOutBack, EaseOutBounce }

	public class TweenParms {
		internal Dictionary<string, Vector3> props = new Dictionary<string, Vector3>();
		internal EaseType ease = EaseType.EaseOutQuad;
		internal float delay;
		internal Action onPlay, onComplete;

		public TweenParms Prop(string name, Vector3 endValue) { props[name] = endValue; return this; }
		public TweenParms Ease(EaseType type) { ease = type; return this; }
		public TweenParms Delay(float seconds) { delay = seconds; return this; }
		public TweenParms OnPlay(Action callback) { onPlay = callback; return this; }
		public TweenParms OnComplete(Action callback) { onComplete = callback; return this; }
	}

	public class HOTween : MonoBehaviour {
		static HOTween runner;
		List<Tween> tweens = new List<Tween>();

		class Tween {
			public object target;
			public float duration, elapsed;
			public TweenParms parms;
			public Dictionary<string, Vector3> start;
		}

		/// <summary>
		/// Returns nothing here, where HOTween.To returns the Tweener it starts.
		/// </summary>
		public static void To(object target, float duration, TweenParms parms) {
			if (!runner) {
				GameObject o = new GameObject("HOTween");
				DontDestroyOnLoad(o);
				runner = o.AddComponent<HOTween>();
			}
			runner.tweens.Add(new Tween { target = target, duration = duration, parms = parms });
		}

		void Update() {
			foreach (Tween t in tweens.ToArray()) {
				if (t.target is UnityEngine.Object && !(UnityEngine.Object)t.target) {
					tweens.Remove(t);
					continue;
				}
				t.elapsed += Time.deltaTime;
				if (t.elapsed < t.parms.delay) continue;
				if (t.start == null) {
					t.start = new Dictionary<string, Vector3>();
					// Only Vector3 fields and properties can be tweened here, as any other type
					// fails at this cast; HOTween also tweens floats, colors and more.
					foreach (string name in t.parms.props.Keys) t.start[name] = (Vector3)get(t.target, name);
					if (t.parms.onPlay != null) t.parms.onPlay();
				}
				float done = t.duration <= 0 ? 1 : Mathf.Clamp((t.elapsed - t.parms.delay) / t.duration, 0, 1);
				float e = done == 1 ? 1 : ease(t.parms.ease, done);
				foreach (var prop in t.parms.props)
					set(t.target, prop.Key, t.start[prop.Key] + (prop.Value - t.start[prop.Key]) * e);
				if (done == 1) {
					tweens.Remove(t);
					if (t.parms.onComplete != null) t.parms.onComplete();
				}
			}
		}

		static object get(object target, string name) {
			FieldInfo f = target.GetType().GetField(name);
			return f != null ? f.GetValue(target) : target.GetType().GetProperty(name).GetValue(target);
		}

		static void set(object target, string name, object value) {
			FieldInfo f = target.GetType().GetField(name);
			if (f != null) f.SetValue(target, value);
			else target.GetType().GetProperty(name).SetValue(target, value);
		}

		static float ease(EaseType type, float t) {
			if (type == EaseType.EaseOutBack) {
				const float s = 1.70158f;
				t -= 1;
				return t * t * ((s + 1) * t + s) + 1;
			}
			if (type == EaseType.EaseOutBounce) {
				if (t < 1 / 2.75f) return 7.5625f * t * t;
				if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
				if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
				return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
			}
			return t * (2 - t);
		}
	}
}
