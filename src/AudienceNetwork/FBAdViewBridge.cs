/*
 * Callback delegates for ad views: the internal ones take an int uniqueId, and the public ones
 * take nothing or an error string.
 */
using UnityEngine;

namespace AudienceNetwork
{
    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);
    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);

    public delegate void FBAdViewBridgeCallback();
    public delegate void FBAdViewBridgeErrorCallback(string error);
}
