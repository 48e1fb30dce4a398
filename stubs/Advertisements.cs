// Stand-in for Unity's ad service (UnityEngine.Advertisements), which is not on this machine: a
// video is always ready, and showing one prints that it played and reports NextResult.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>What the next videos report; Finished unless a caller sets another.</summary>
        public static ShowResult NextResult { get; set; } = ShowResult.Finished;

        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("[ads] " + placementId + ": video played, " + NextResult);
            showOptions.resultCallback?.Invoke(NextResult);
        }
    }
}
