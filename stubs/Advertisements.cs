// Stand-in for the ad service behind UnityEngine.Advertisements: not the service. No ad is fetched
// or shown; a shown ad is recorded by its placement.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>The host sets this false to say that no ad is ready.</summary>
        public static bool ready = true;
        public static readonly List<string> shown = new();

        public static bool IsReady(string placementId) => ready;
        public static void Show(string placementId) => shown.Add(placementId);
    }
}
