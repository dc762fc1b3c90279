// Stand-in for the DOTween library (DG.Tweening): the scripts only name its namespace.
namespace DG.Tweening
{
    public static class DOTween
    {
    }
}
