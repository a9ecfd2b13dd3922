// Stand-in for the Unity Ads service, which is not rebuilt: it shows no ad. After Initialize it is
// ready, and Show reports NextResult (Finished unless a test sets another) through resultCallback.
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
        static bool Initialized;

        /// <summary>Not Unity's API: the result the next Show reports.</summary>
        public static ShowResult NextResult = ShowResult.Finished;

        public static void Initialize(string gameId) { Initialized = true; }
        public static bool IsReady(string placementId) => Initialized;
        public static void Show(string placementId, ShowOptions options) { options.resultCallback?.Invoke(NextResult); }
    }
}
