// Stand-in for the Heyzap ads plug-in: no ad network, each call prints what it would do.
using UnityEngine;

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;

    public static void start(string publisherId, int flags) => Host.Print("Heyzap started");
}

public static class HZInterstitialAd
{
    public static void show(string tag) => Host.Print("Heyzap interstitial shown: " + tag);
}
