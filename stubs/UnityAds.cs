// Stand-in for Unity Ads (UnityEngine.Advertisements): ready once initialized and online; a shown video reports what
// the viewer did, Finished unless a test sets viewerResult.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static ShowResult viewerResult = ShowResult.Finished;
        public static bool isSupported => true;
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode = false)
        {
            isInitialized = true;
            Debug.Log("Unity Ads started: " + gameId);
        }

        public static bool IsReady(string zoneId = null) => isInitialized && !Host.offline;

        public static void Show(string zoneId = null, ShowOptions options = null)
        {
            if (!IsReady()) return;
            Debug.Log("Unity Ads video shown" + (zoneId == null ? "" : " in " + zoneId));
            options?.resultCallback?.Invoke(viewerResult);
        }
    }
}
