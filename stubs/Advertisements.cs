// Stand-in for the ad service behind UnityEngine.Advertisements: not the service. No ad is fetched
// or shown; a shown ad is recorded by its placement and ends with the result that the host sets.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>The host sets this false to say that no ad is ready.</summary>
        public static bool ready = true;
        /// <summary>How the viewer leaves an ad; the host sets it.</summary>
        public static ShowResult result = ShowResult.Finished;
        public static readonly List<string> shown = new();

        public static bool IsReady(string placementId) => ready;
        public static void Show(string placementId) => shown.Add(placementId);

        public static void Show(string placementId, ShowOptions options)
        {
            Show(placementId);
            options.resultCallback(result);
        }
    }
}
