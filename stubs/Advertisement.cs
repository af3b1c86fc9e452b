// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no network, no real ads;
// showing an ad prints a line saying so.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        public static bool isSupported => true;

        /// <summary>
        /// Both arguments are ignored.
        /// </summary>
        public static void Initialize(string gameId, bool testMode) => initialized = true;

        public static bool IsReady() => initialized;

        public static void Show() => System.Console.WriteLine("Ad shown");
    }
}
