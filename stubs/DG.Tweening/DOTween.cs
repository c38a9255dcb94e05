// Stand-in for DOTween (tweening library): creates tweens and advances every live one each frame
// through a hidden object kept across scenes.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		internal static List<Tweener> tweens = new List<Tweener>();
		private static DOTweenComponent driver;

		public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
		{
			return new Tweener(duration, null, t => setter(startValue + (endValue - startValue) * t));
		}

		public static void KillAll()
		{
			tweens.Clear();
		}

		internal static void Add(Tweener tween)
		{
			if (!driver)
			{
				var go = new GameObject("[DOTween]");
				go.hideFlags = HideFlags.HideInHierarchy;
				Object.DontDestroyOnLoad(go);
				driver = go.AddComponent<DOTweenComponent>();
			}
			tweens.Add(tween);
		}

		internal static void Update(float deltaTime)
		{
			foreach (Tweener tween in tweens.ToArray())
			{
				// A tween killed by an earlier one's callback this frame is skipped.
				if (!tweens.Contains(tween))
					continue;
				bool running;
				try
				{
					running = tween.Update(deltaTime);
				}
				catch (System.Exception e)
				{
					Debug.LogError(e);
					running = false;
				}
				if (!running)
					tweens.Remove(tween);
			}
		}
	}
}
