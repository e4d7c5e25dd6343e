/*
 * Declares a callback that receives one loaded result of type R, where R must be a Result.
 */
using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api {
public interface ResultCallback<R> where R : Com.Google.Android.Gms.Common.Api.Result {
    void onResult(R arg_Result_1);
}
}
