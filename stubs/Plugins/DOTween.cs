// Stand-in for the DOTween plug-in: DOMove and DOPunchScale on scaled time, advanced once a
// frame by a behaviour of its own.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public class Tween
	{
		internal Transform target;
		internal float duration, elapsed;
		internal System.Action<float> apply;
	}

	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();
		static DOTweenComponent runner;

		internal static Tween Add(Transform target, float duration, System.Action<float> apply)
		{
			if (!runner)
			{
				var go = new GameObject("[DOTween]");
				Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<DOTweenComponent>();
			}
			var t = new Tween { target = target, duration = duration, apply = apply };
			tweens.Add(t);
			return t;
		}

		internal static void Advance(float deltaTime)
		{
			foreach (Tween t in tweens.ToArray())
			{
				t.elapsed += deltaTime;
				float p = t.elapsed >= t.duration - 1e-4f ? 1 : t.elapsed / t.duration;
				if (t.target)
					t.apply(p);
				if (p >= 1 || !t.target)
					tweens.Remove(t);
			}
		}
	}

	public class DOTweenComponent : MonoBehaviour
	{
		void Update() { DOTween.Advance(Time.deltaTime); }
	}

	public static class ShortcutExtensions
	{
		/// <summary>Moves the transform to the target over the duration; snapping rounds to whole units.</summary>
		public static Tween DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			Debug.Log("DOTween: DOMove " + target.name + " to " + endValue + " in " + duration + " s");
			Vector3 start = target.position;
			return DOTween.Add(target, duration, p =>
			{
				Vector3 v = p >= 1 ? endValue : Vector3.Lerp(start, endValue, p);
				target.position = snapping ? new Vector3(Mathf.RoundToInt(v.x), Mathf.RoundToInt(v.y), Mathf.RoundToInt(v.z)) : v;
			});
		}

		/// <summary>Shakes the scale by the punch, dying away, and ends where it began.</summary>
		public static Tween DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
		{
			Debug.Log("DOTween: DOPunchScale " + target.name);
			Vector3 start = target.localScale;
			return DOTween.Add(target, duration, p =>
				target.localScale = p >= 1 ? start : start + punch * ((1 - p) * (float)System.Math.Sin(p * System.Math.PI * (vibrato + 1))));
		}
	}
}
