/*
 * Wraps the Google Mobile Ads banner, interstitial and rewarded video ads, publishing itself
 * through the static Inst and surviving scene loads. Start assigns the unit IDs and initialize
 * requests an interstitial, a rewarded video and, if bannedEnabled, a banner. Callers go through
 * showInterstitial, showReward and canShowReward; showReward stores a one-shot RewardVideoEvent
 * callback and a DEFINE.AD type that the reward handler later uses to pay out. The close, reward
 * and failure handlers request a replacement ad, with rewarded load failures retried after a
 * growing delay.
 */
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ELNOVO.Global;
using ELNOVO.Manager;
namespace Platform
{
    public class AdmobMgr : MonoBehaviour
    {
        /// <summary>
        /// Receives whether the reward was earned plus the amount and type reported by the SDK; a
        /// close without reward gives false, 0 and an empty string.
        /// </summary>
        public delegate void RewardVideoEvent(bool _succeed, float _rewardAmount, string _rewardType);

        public bool bannedEnabled = true;

        [Tooltip("Search for \"AdRequest.Builder\" in device logs to find device ID")]
        private string _currentBannerAdUnitID;
        public string bannerAdUnitIOS;
        public string bannerAdUnitAndroid;
        public string bannerAdUnitEditor = "unused";

        private string _currentInterstitialAdUnitID;
        public string interstitialAdUnitIOS;
        public string interstitialAdUnitAndroid;
        public string interstitialAdUnitEditor = "unused";

        private string _currentRewardAdUnitID;
        public string rewardAdUnitIOS;
        public string rewardAdUnitAndroid;
        public string rewardAdUnitEditor = "unused";
        /// <summary>
        /// _rewardAdEventListening ensures the reward handlers are attached once,
        /// _rewardAdLoadStarted marks a rewarded load in flight, and _rewardAdReloadAttempts counts
        /// consecutive load failures for the retry delay.
        /// </summary>
        private bool _rewardAdEventListening;
        private bool _rewardAdLoadStarted;
        private int _rewardAdReloadAttempts;
        /// <summary>
        /// Each retry waits attempts times this value, so with the defaults the first retry waits 5
        /// s, the third 15 s and the tenth 50 s.
        /// </summary>
        public float rewardReloadDelayIncrement = 5.0f;//초단위
        public int rewardReloadMaxAttempts = 10;

        private InterstitialAd _interstitialAd;
        private RewardBasedVideoAd _rewardAd;
        private BannerView _bannerAd;
        public static AdmobMgr Inst;

        private DEFINE.AD adType;
        private void Start()
        {
            Inst = this;
            GameObject.DontDestroyOnLoad(gameObject);

            // IDs have to be set before initialize, since each prepare method skips its ad type
            // when its ID is null or empty.
            _currentInterstitialAdUnitID = interstitialAdUnitAndroid;
            _currentBannerAdUnitID = bannerAdUnitAndroid;
            _currentRewardAdUnitID = rewardAdUnitAndroid;
            initialize();
        }
        public void initialize() 
        {
            prepareInterstitial();
            prepareRewardVideo();
            if (bannedEnabled)
            {
                prepareBanner();
            }
        }

        public void prepareInterstitial()
        {
            // A null or empty unit ID leaves _interstitialAd unset, and showInterstitialAd then
            // returns false.
            if (_currentInterstitialAdUnitID != null && _currentInterstitialAdUnitID.Length > 0)
            {
                Debug.Log("Preparing interstitial ad... ");
                // A fresh InterstitialAd is built for every load; each one is shown once and then
                // destroyed in the close handler.
                this._interstitialAd = new InterstitialAd(_currentInterstitialAdUnitID);
                this._interstitialAd.OnAdLoaded += this.onInterstitialAdLoaded;
                this._interstitialAd.OnAdFailedToLoad += this.onInterstitialAdLoadFailed;

                AdRequest request = new AdRequest.Builder().Build();

                this._interstitialAd.LoadAd(request);
                Debug.Log("Interstitial ad load requested");
            }
        }

        public void prepareBanner()
        {
            Debug.Log("prepareBanner");
            if (_currentBannerAdUnitID != null && _currentBannerAdUnitID.Length > 0)
            {
                Debug.Log("Preparing banner ad... ");
                this._bannerAd = new BannerView(_currentBannerAdUnitID, AdSize.Banner, AdPosition.Bottom);

                AdRequest request = new AdRequest.Builder().Build();

                this._bannerAd.LoadAd(request);
                Debug.Log("banner ad load requested");
            }
        }

        public void prepareRewardVideo()
        {
            if (_currentRewardAdUnitID != null && _currentRewardAdUnitID.Length > 0)
            {
                Debug.Log("Preparing reward ad... ");
                this._rewardAd = RewardBasedVideoAd.Instance;
                // prepareRewardVideo runs again after each close, reward and retry, so this flag
                // keeps the handlers from being added more than once.
                if (!_rewardAdEventListening)
                {
                    this._rewardAd.OnAdLoaded += this.onRewardAdLoaded;
                    this._rewardAd.OnAdFailedToLoad += this.onRewardAdLoadFailed;

                    this._rewardAd.OnAdStarted += this.onRewardAdStarted;
                    this._rewardAd.OnAdClosed += this.onRewardAdEnded;
                    this._rewardAd.OnAdRewarded += this.onRewardAdRewarded;

                    this._rewardAdEventListening = true;
                }

                AdRequest request = new AdRequest.Builder().Build();

                this._rewardAd.LoadAd(request, _currentRewardAdUnitID);
                // Cleared by the loaded and failed handlers; while set, showRewardAd does not
                // start another load.
                this._rewardAdLoadStarted = true;

                Debug.Log("Reward ad load requested");
            }
        }

        /// <summary>
        /// Requests interstitial ad to be shown
        /// </summary>
        public bool showInterstitialAd()
        {
            Debug.Log("Want to show an interstitial ad here");
            if (_interstitialAd != null && _interstitialAd.IsLoaded())
            {
                // The close handler is attached only when the ad is shown; it destroys this ad and
                // requests a new one.
                this._interstitialAd.OnAdClosed += this.onInterstitialAdEnded;

                Debug.Log("Interstitial ad is about to shown");
                _interstitialAd.Show();
                return true;
            }
            else
            {
                Debug.Log("Interstitial ad is not ready");
                return false;
            }
        }

        /// <summary>
        /// Ad handler if ad is dismissed while ad is running
        /// </summary>
        private void onInterstitialAdEnded(System.Object _sender, EventArgs _args)
        {
            Debug.Log("An interstitial ad is ended");
            destroyInterstitialAd();

            prepareInterstitial();
        }

        private void onInterstitialAdLoaded(System.Object _sender, EventArgs _args)
        {
            Debug.Log("An interstitial ad is loaded");
        }

        private void onInterstitialAdLoadFailed(System.Object _sender, AdFailedToLoadEventArgs _args)
        {
            Debug.Log("An interstitial ad is failed to load");
            Debug.Log(_args.Message);
            // On failure this ad is discarded and a new InterstitialAd is requested immediately.
            destroyInterstitialAd();
            prepareInterstitial();
        }

        private void destroyInterstitialAd()
        {
            _interstitialAd.OnAdClosed -= this.onInterstitialAdEnded;
            _interstitialAd.OnAdFailedToLoad -= this.onInterstitialAdLoadFailed;
            _interstitialAd.Destroy();
            Debug.Log("Interstitial ad is destroyed");
        }

        public bool showRewardAd()
        {
            Debug.Log("Want to show an reward ad here");
            if (_rewardAd != null && _rewardAd.IsLoaded())
            {
                Debug.Log("reward ad is about to shown");
                _rewardAd.Show();
                return true;
            }
            else
            {
                Debug.Log("reward ad is not ready");
                // A failed show still starts a load when none is running, so a later call may
                // succeed; this call itself returns false.
                if (!_rewardAdLoadStarted)
                {
                    prepareRewardVideo();
                }
                return false;
            }
        }

        public bool canShowRewardAd()
        {
            return _rewardAd != null && _rewardAd.IsLoaded();
        }

        private void onRewardAdLoaded(System.Object _sender, EventArgs _args)
        {
            this._rewardAdLoadStarted = false;
            // A successful load resets the retry count, so the next run of failures starts again
            // from the shortest delay.
            this._rewardAdReloadAttempts = 0;
            Debug.Log("A reward ad is loaded");
        }

        /// <summary>
        /// Ad handler if ad is showing
        /// </summary>
        private void onRewardAdStarted(System.Object _sender, EventArgs _args)
        {
            Debug.Log("A reward ad is started");
        }

        /// <summary>
        /// Ad handler if ad is dismissed while ad is running
        /// </summary>
        private void onRewardAdEnded(System.Object _sender, EventArgs _args)
        {
            Debug.Log("An reward ad is ended");
            // The callback is consumed by whichever of the closed or rewarded handlers runs first:
            // here it reports no reward, and nulling it keeps the other handler from calling it
            // again.
            if (this.rewardVideoEnded != null)
            {
                this.rewardVideoEnded(false, 0, string.Empty);
                this.rewardVideoEnded = null;
            }

            prepareRewardVideo();
        }

        private void onRewardAdLoadFailed(System.Object _sender, AdFailedToLoadEventArgs _args)
        {
            this._rewardAdLoadStarted = false;
            Debug.Log("An reward ad is failed to load");
            Debug.Log(_args.Message);
            // Schedules the delayed retry instead of reloading at once.
            StartCoroutine("reloadRewardAd");
        }

        private void onRewardAdRewarded(System.Object _sender, Reward _args)
        {
            Debug.Log("An reward ad is rewarded");
            if (this.rewardVideoEnded != null)
            {
                this.rewardVideoEnded(true, (float)_args.Amount, _args.Type);
                this.rewardVideoEnded = null;
            }

            prepareRewardVideo();

            // Every reward, whatever the ad type, counts toward the PLAY_ADS achievement and is
            // saved immediately.
            GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.PLAY_ADS]++;
            DataMgr.Inst.SaveAchive((int)DEFINE.ACHIVEMENT.PLAY_ADS);

            // adType was set by the latest showReward call; AD_MONEY has no extra action here,
            // while the popup types look up the GameObject named Popup and call GetReward on the
            // matching child component, which requires that popup to be present under it.
            switch (adType) 
            {
                case DEFINE.AD.AD_SKILL:
                      ((Prj.Skill.RechargeSkill)Prj.Skill.SkillMgr.Inst.skills[(int)DEFINE.SKILL.RECHARGE]).CompletedAd();
                    break;
                case DEFINE.AD.AD_MONEY:
                    break;
                case DEFINE.AD.AD_LOGIN:
                    GameObject.Find("Popup").GetComponentInChildren<Prj.Popup.PopupLogin>().GetReward();
                    break;
                case DEFINE.AD.AD_BOX:
                    GameObject.Find("Popup").GetComponentInChildren<Prj.Popup.PopupAd>().GetReward();
                    break;
                case DEFINE.AD.AD_MINI:
                    GameObject.Find("Popup").GetComponentInChildren<Prj.Popup.PopupMiniResult>().GetReward();
                    break;
                case DEFINE.AD.AD_COOLTIME:
                    GameObject.Find("Popup").GetComponentInChildren<Prj.Popup.PopupCooltime>().GetReward();
                    break;
            }
        }

        private IEnumerator reloadRewardAd()
        {
            Debug.Log("reloadRewardAd");
            this._rewardAdReloadAttempts++;
            // Example: after the second consecutive failure this waits 2 × 5 = 10 seconds of real
            // time, unaffected by Time.timeScale.
            yield return new WaitForSecondsRealtime(this._rewardAdReloadAttempts * rewardReloadDelayIncrement);
            // Once the count passes rewardReloadMaxAttempts the coroutine stops requesting, and no
            // rewarded ad loads again until something calls prepareRewardVideo, such as
            // showRewardAd when no load is running.
            if (_rewardAdReloadAttempts <= rewardReloadMaxAttempts)
            {
                prepareRewardVideo();
            }
        }

        public bool showInterstitial()
        {
            if (Inst != null)
            {
                return Inst.showInterstitialAd();
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The callback replaces any earlier pending one, so only the latest caller is told the
        /// outcome.
        /// </summary>
        public bool showReward(RewardVideoEvent _callback, DEFINE.AD _adType)
        {
            if (Inst != null)
            {
                Inst.rewardVideoEnded = _callback;
                adType = _adType;
                return Inst.showRewardAd();
            }
            else
            {
                return false;
            }
        }

        public bool canShowReward()
        {
            if (Inst != null)
            {
                return Inst.canShowRewardAd();
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Holds at most one pending callback, invoked and cleared by the closed or rewarded
        /// handler.
        /// </summary>
        public event RewardVideoEvent rewardVideoEnded;

        public event RewardVideoEvent feverRewardVideoEnded;

    }
}
