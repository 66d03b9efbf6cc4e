// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api; ads are not served here): loads succeed at once, shows only log.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        Bottom
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class InterstitialAd
    {
        string sAdUnitId;
        bool bLoaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId)
        {
            sAdUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            // The request is ignored, and OnAdLoaded fires before LoadAd returns. OnAdFailedToLoad
            // is never raised in this stub, whereas the SDK loads over the network and reports
            // later.
            bLoaded = true;
            if (OnAdLoaded != null)
            {
                OnAdLoaded(this, EventArgs.Empty);
            }
        }

        public bool IsLoaded()
        {
            return bLoaded;
        }

        public void Show()
        {
            bLoaded = false;
            Debug.Log("Ads: interstitial " + sAdUnitId + " shown (stand-in, no ad served)");
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }

        public void Destroy()
        {
            bLoaded = false;
        }
    }

    public class BannerView
    {
        /// <summary>
        /// The arguments are ignored and LoadAd has an empty body, so no banner appears, whereas
        /// the SDK loads one and shows it at the given position.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
        }
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;

        string sAdUnitId;
        bool bLoaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<Reward> OnAdRewarded;

        RewardBasedVideoAd()
        {
        }

        static RewardBasedVideoAd()
        {
            instance = new RewardBasedVideoAd();
            PlayerLoop.Cleared += OnCleared;
        }

        // PlayerLoop.Cleared: no handlers, nothing loaded
        static void OnCleared()
        {
            instance = new RewardBasedVideoAd();
        }

        public static RewardBasedVideoAd Instance
        {
            get { return instance; }
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            sAdUnitId = adUnitId;
            bLoaded = true;
            if (OnAdLoaded != null)
            {
                OnAdLoaded(this, EventArgs.Empty);
            }
        }

        public bool IsLoaded()
        {
            return bLoaded;
        }

        // A loaded ad "plays" at once: started, rewarded, closed. It needs a new LoadAd before the next Show.
        public void Show()
        {
            if (bLoaded == false)
            {
                return;
            }
            bLoaded = false;
            Debug.Log("Ads: reward video " + sAdUnitId + " shown (stand-in, no ad served)");
            if (OnAdStarted != null)
            {
                OnAdStarted(this, EventArgs.Empty);
            }
            if (OnAdRewarded != null)
            {
                Reward reward = new Reward();
                reward.Type = "Reward";
                // Type and Amount are fixed in this stub, whereas the SDK takes them from the ad
                // unit's reward settings.
                reward.Amount = 1;
                OnAdRewarded(this, reward);
            }
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }
    }
}
