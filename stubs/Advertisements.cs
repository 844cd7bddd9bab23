// Stand-in for the ad service (UnityEngine.Advertisements): an ad is always ready and reports
// Finished, unless a test's own call sets another result. Prints "[ads] <placement> <result>".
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
        /// <summary>What the next ads report; only a test sets it to anything but Finished.</summary>
        public static ShowResult TestResult = ShowResult.Finished;

        public static bool IsReady() => true;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("[ads] " + placementId + " " + TestResult);
            showOptions.resultCallback?.Invoke(TestResult);
        }
    }
}
