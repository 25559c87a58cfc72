// Stand-in for the Unity Ads service (UnityEngine.Advertisements), which can't be had here. A video
// "shows" for two seconds of unscaled time, then reports Finished, or Failed when not initialized.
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
        public static bool isSupported { get { return true; } }
        public static bool isInitialized { get; private set; }
        public static bool isShowing { get; private set; }

        public static void Initialize(string gameId, bool testMode) { isInitialized = true; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("Ad shows: " + placementId);
            isShowing = true;
            Engine.RunLater(2f, () =>
            {
                isShowing = false;
                showOptions.resultCallback(isInitialized ? ShowResult.Finished : ShowResult.Failed);
            });
        }
    }
}
