// Stand-in for Unity Ads (UnityEngine.Advertisements), an ads service: it shows nothing; its video counts as ready
// once the service is initialized.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static string initializedGameId;
        public static void Initialize(string gameId) => initializedGameId = gameId;
        public static bool IsReady() => initializedGameId != null;
    }
}
