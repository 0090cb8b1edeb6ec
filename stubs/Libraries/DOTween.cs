// Replaces DOTween's namespace, which Damage imports without calling anything in it.
namespace DG.Tweening
{
	public class DOTween { }
}
