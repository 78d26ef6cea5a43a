// Stand-in for DOTween (tweening library): the scripts only import its namespace and call nothing in it.
namespace DG.Tweening
{
    // A namespace needs one type to exist; this marker is that type.
    internal static class ImportedOnly
    {
    }
}
