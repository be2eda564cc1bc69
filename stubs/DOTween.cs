// Stand-in for DOTween (DG.Tweening): DOMove, DOScale and DOJump, moved frame by frame on a linear curve.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear }

	public class Tweener : MonoBehaviour
	{
		internal Vector3 from, to;
		internal float duration, elapsed, jumpPower;
		internal int numJumps;
		internal Action<Vector3> setter;

		public Tweener SetEase (Ease ease)
		{
			// The ease is ignored and tweens stay linear, unlike DOTween, which applies it.
			return this;
		}

		void Update ()
		{
			elapsed += Time.deltaTime;
			float t = Math.Min (elapsed / duration, 1);
			Vector3 v = Vector3.Lerp (from, to, t);
			v.y += jumpPower * (float)Math.Abs (Math.Sin (Math.PI * numJumps * t));
			setter (v);
			if (t >= 1)
				Destroy (this);
		}
	}

	public static class ShortcutExtensions
	{
		static Tweener To (Transform target, Vector3 from, Vector3 to, float duration, Action<Vector3> setter)
		{
			Tweener t = target.gameObject.AddComponent<Tweener> ();
			t.from = from;
			t.to = to;
			t.duration = duration;
			t.setter = setter;
			return t;
		}

		public static Tweener DOMove (this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return To (target, target.position, endValue, duration, v => target.position = v);
		}

		public static Tweener DOScale (this Transform target, Vector3 endValue, float duration)
		{
			return To (target, target.localScale, endValue, duration, v => target.localScale = v);
		}

		public static Tweener DOJump (this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			Tweener t = target.DOMove (endValue, duration);
			t.jumpPower = jumpPower;
			t.numJumps = numJumps;
			return t;
		}
	}
}
