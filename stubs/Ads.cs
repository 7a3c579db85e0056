// Stand-ins for the Unity Ads and Unity Analytics services, written for this project; no ad is
// shown and no event is sent: each call prints what it would do.
using System;
using System.Collections.Generic;
using System.Linq;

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
        static bool initialized;
        /// <summary>Test side: the result the next views report.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static void Initialize(string gameId)
        {
            Console.WriteLine("Unity Ads: initialised " + gameId);
            initialized = true;
        }

        public static bool IsReady(string placementId = null)
        {
            return initialized;
        }

        public static void Show(string placementId = "video", ShowOptions options = null)
        {
            Console.WriteLine("Unity Ads: showing " + placementId + ", " + result);
            options?.resultCallback?.Invoke(result);
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Console.WriteLine("Analytics: " + customEventName + " {" + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)) + "}");
        }
    }
}
