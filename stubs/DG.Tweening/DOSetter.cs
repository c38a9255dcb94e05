// Stand-in for DOTween (tweening library): the setter a generic tween writes its value through.
namespace DG.Tweening
{
	public delegate void DOSetter<T>(T pNewValue);
}
