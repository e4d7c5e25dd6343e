/*
 * Delegate type taking an id, a progress value and a callback that receives a bool.
 */
using UnityEngine;

namespace GooglePlayGames {
internal delegate void ReportProgress(string id,
                                     double progress,
                                     System.Action<bool> callback);
}
