// Stand-in for Unity's ads service (UnityEngine.Advertisements), which is not rebuilt: ButtonsUp
// imports the namespace and calls nothing in it, so it holds one empty class.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
    }
}
