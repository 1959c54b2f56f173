/*
 * Callback delegates for interstitial ads: the internal ones take an int uniqueId, and the public
 * ones take nothing or an error string.
 */
using UnityEngine;

namespace AudienceNetwork
{
    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);
    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);

    public delegate void FBInterstitialAdBridgeCallback();
    public delegate void FBInterstitialAdBridgeErrorCallback(string error);
}
