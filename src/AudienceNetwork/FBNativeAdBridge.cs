/*
 * Callback delegates for native ads: the internal ones take an int uniqueId, and the public ones
 * take nothing or an error string, plus one that reports validation success as a bool.
 */
using UnityEngine;

namespace AudienceNetwork
{
    internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);
    internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);

    public delegate void FBNativeAdBridgeCallback();
    public delegate void FBNativeAdBridgeErrorCallback(string error);
    public delegate void FBNativeAdHandlerValidationCallback(bool success);
}
