// Stand-in for the AdMob plug-in (GoogleMobileAds.Api): no ad network; a load succeeds at once and raises
// AdLoaded, an interstitial's Show opens and closes as if the player closed it, a banner's Show/Hide print.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }
    public enum Gender { Unknown, Male, Female }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        /// <summary>Nothing reads a request here: no ad network to send it to.</summary>
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) => this;
            public Builder AddKeyword(string keyword) => this;
            public Builder SetGender(Gender gender) => this;
            public Builder SetBirthday(DateTime birthday) => this;
            public Builder TagForChildDirectedTreatment(bool tag) => this;
            public Builder AddExtra(string key, string value) => this;
            public AdRequest Build() => new AdRequest();
        }
    }

    public class Ad
    {
        public readonly string adUnitId;
        protected bool loaded;

        public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
        /// <summary>
        /// This stub never raises AdFailedToLoad, since every load succeeds; the real plug-in
        /// raises it when a request fails.
        /// </summary>
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

        protected Ad(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            AdLoaded?.Invoke(this, EventArgs.Empty);
        }

        protected void Opened() => AdOpened?.Invoke(this, EventArgs.Empty);

        protected void Closed()
        {
            AdClosing?.Invoke(this, EventArgs.Empty);
            AdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : Ad
    {
        /// <summary>
        /// The size and position are ignored here, while the real plug-in uses them to size and
        /// place the banner on screen.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId) { }

        public void Show() => Host.Print("Banner shown");
        public void Hide() => Host.Print("Banner hidden");
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) : base(adUnitId) { }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            Host.Print("Interstitial shown");
            loaded = false;
            Opened();
            Closed();
        }
    }
}
