/*
 * Declares a result type whose single member returns its Status.
 */
using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api {
public interface Result {
    Com.Google.Android.Gms.Common.Api.Status getStatus();
}
}
