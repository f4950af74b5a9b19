// Stand-in for the Google Mobile Ads plug-in. There is no ad network here: every load fails
// (OnAdFailedToLoad) and nothing is ever shown.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        Top
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request) => Debug.Log("Banner failed to load: no ad network");
        public void Show() { }
        public void Destroy() => Debug.Log("Banner removed");
    }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId) { }

        /// <summary>
        /// This stub raises OnAdFailedToLoad inside LoadAd, before the call returns, whereas the
        /// real plug-in raises its load events later, once the request completes.
        /// </summary>
        public void LoadAd(AdRequest request) =>
            OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad network" });

        public bool IsLoaded() => false;
        public void Show() { }
        public void Destroy() { }
    }
}
