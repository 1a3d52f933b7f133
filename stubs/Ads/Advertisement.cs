// Stand-in for Unity Ads (UnityEngine.Advertisements): the network always has an ad ready.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => true;
    }
}
