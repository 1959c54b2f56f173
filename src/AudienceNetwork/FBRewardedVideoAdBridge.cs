/*
 * Callback delegates for rewarded video ads: the internal ones take an int uniqueId, and the
 * public ones take nothing or an error string.
 */
using UnityEngine;

namespace AudienceNetwork
{
    internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);
    internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);

    public delegate void FBRewardedVideoAdBridgeCallback();
    public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);
}
