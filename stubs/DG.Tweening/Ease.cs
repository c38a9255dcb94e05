// Stand-in for DOTween (tweening library): the ease curves a tween can follow.
namespace DG.Tweening
{
	public enum Ease
	{
		InBack,
		InOutSine,
		OutQuad
	}
}
