// Stand-in for DOTween (tweening library): a tween that applies its eased progress each frame, calls
// onComplete once at the end, and stops for good when killed.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public class Tweener
	{
		public TweenCallback onComplete;
		internal Ease ease = Ease.OutQuad;
		private Action<float> apply;
		private float duration;
		private float elapsed;
		// The object the tween animates, if any: the tween is killed once it is destroyed.
		private UnityEngine.Object target;

		internal Tweener(float duration, UnityEngine.Object target, Action<float> apply)
		{
			this.duration = duration;
			this.target = target;
			this.apply = apply;
			DOTween.Add(this);
		}

		public void Kill()
		{
			DOTween.tweens.Remove(this);
		}

		// Advances by one frame's time; false once the tween is over.
		internal bool Update(float deltaTime)
		{
			if (!ReferenceEquals(target, null) && !target)
				return false;
			elapsed += deltaTime;
			// The frames' times add up with rounding errors: the end counts as reached a hair early.
			float t = elapsed + 0.0001f >= duration ? 1 : elapsed / duration;
			apply(Evaluate(t));
			if (t < 1)
				return true;
			if (onComplete != null)
				onComplete();
			return false;
		}

		private float Evaluate(float t)
		{
			switch (ease)
			{
				case Ease.InBack:
					const float overshoot = 1.70158f;
					return t * t * ((overshoot + 1) * t - overshoot);
				case Ease.InOutSine:
					return -0.5f * ((float)Math.Cos(Math.PI * t) - 1);
				default:
					return -t * (t - 2);
			}
		}
	}
}
