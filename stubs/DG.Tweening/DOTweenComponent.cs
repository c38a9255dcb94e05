// Stand-in for DOTween (tweening library): the hidden behaviour whose Update advances the tweens.
using UnityEngine;

namespace DG.Tweening
{
	internal class DOTweenComponent : MonoBehaviour
	{
		void Update()
		{
			DOTween.Update(Time.deltaTime);
		}
	}
}
