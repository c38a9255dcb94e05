// Stand-in for DOTween (tweening library): the callback a tween calls when it completes.
namespace DG.Tweening
{
	public delegate void TweenCallback();
}
