// Stand-in for DOTween (tweening library): the scripts only import its namespace and call nothing in it.
namespace DG.Tweening
{
}
