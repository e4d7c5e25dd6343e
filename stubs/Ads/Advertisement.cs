// Stand-in for the video-ad network SDK behind the game's WatchAds: a loaded placement has a video ready, and each shown video is reported watched to the end.
using System;
using System.Collections.Generic;

namespace Ads
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }

    public static class Advertisement
    {
        static readonly HashSet<string> ready = new HashSet<string>();
        static readonly List<string> shown = new List<string>();

        /// <summary>Raised with the placement id when a video has loaded.</summary>
        public static event Action<string> OnReady;

        static Advertisement()
        {
            UnityEngine.Engine.OnReset += () => shown.Clear();
        }

        /// <summary>Loads a video for the placement; the network always has one.</summary>
        public static void Load(string placementId)
        {
            ready.Add(placementId);
            OnReady?.Invoke(placementId);
        }

        public static bool IsReady(string placementId)
        {
            return ready.Contains(placementId);
        }

        /// <summary>Plays the loaded video to its end (Finished), then loads the next one.</summary>
        public static void Show(string placementId, Action<ShowResult> onResult)
        {
            if (!ready.Remove(placementId))
            {
                onResult?.Invoke(ShowResult.Failed);
                return;
            }
            shown.Add(placementId);
            onResult?.Invoke(ShowResult.Finished);
            Load(placementId);
        }

        /// <summary>Stand-in only: the placements of the videos shown since the last Engine.Reset.</summary>
        public static IReadOnlyList<string> Shown
        {
            get { return shown; }
        }
    }
}
