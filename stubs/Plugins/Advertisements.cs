// Stand-in for the Unity Ads plugin: only the namespace that AdsManager imports.
namespace UnityEngine.Advertisements
{
    public static class Advertisement { }
}
