// Stand-in for DOTween (tweening library): tweens that move or turn a transform, or type out a text.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 start = target.position;
			return new Tweener(duration, target, t => target.position = start + (endValue - start) * t);
		}

		// Each angle turns the short way round and reads between 0 and 360, as Unity gives it.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 start = target.eulerAngles;
			var change = new Vector3(Turn(start.x, endValue.x), Turn(start.y, endValue.y), Turn(start.z, endValue.z));
			return new Tweener(duration, target, t =>
			{
				Vector3 angles = start + change * t;
				target.eulerAngles = new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z));
			});
		}

		// The new text is written over the old one from the left while the rest of the old one shrinks away.
		public static Tweener DOText(this Text target, string endValue, float duration)
		{
			string start = target.text ?? "";
			return new Tweener(duration, target, t =>
			{
				int written = (int)System.Math.Round(endValue.Length * t);
				int oldEnd = System.Math.Min(start.Length, written + (int)System.Math.Round(start.Length * (1 - t)));
				target.text = endValue.Substring(0, written) + (written < oldEnd ? start.Substring(written, oldEnd - written) : "");
			});
		}

		static float Turn(float from, float to)
		{
			return Wrap(to - from + 180) - 180;
		}

		static float Wrap(float angle)
		{
			return ((angle % 360) + 360) % 360;
		}
	}
}
