// Stand-in for Unity Ads, not the ad service: no ad is ready, as with no network, until the example
// or a test makes one ready and says how the viewer ends it.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        // The ready ad, by how the viewer ends it; null when none is ready.
        public static ShowResult? readyAd;

        public static bool IsReady()
        {
            return readyAd != null;
        }

        // Shows the ready ad, which is then used up, and hands its result to the callback.
        public static void Show(string placementId, ShowOptions showOptions)
        {
            var result = readyAd.Value;
            readyAd = null;
            showOptions.resultCallback(result);
        }
    }
}
