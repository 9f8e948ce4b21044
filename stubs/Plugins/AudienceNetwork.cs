// Stand-in for the rest of the Audience Network ad SDK (its Constants and Delegates are in
// src/AudienceNetwork): InterstitialAd, RewardedVideoAd and AdView, calling the project's delegates.
// The ad service is not rebuilt: a load answers a frame after LoadAd and succeeds, unless the no-fill
// switch is on, when it fails with an error; Show logs the impression. A disposed ad converts to false.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AudienceNetwork
{
    /// <summary>The ad network's side of the stand-in.</summary>
    public static class AdService
    {
        /// <summary>The network has no ads: every load fails.</summary>
        public static bool NoFill;

        /// <summary>Seconds a load waits for its answer; 0 answers on the next frame.</summary>
        public static float AnswerAfter;
    }

    /// <summary>Runs the SDK's callbacks on the game's main loop, on the object the ad is registered to.</summary>
    internal class AdHandler : MonoBehaviour
    {
        readonly List<KeyValuePair<float, Action>> pending = new List<KeyValuePair<float, Action>>();

        internal void Later(Action action) { pending.Add(new KeyValuePair<float, Action>(Time.time + AdService.AnswerAfter, action)); }

        void Update()
        {
            foreach (KeyValuePair<float, Action> p in pending.ToArray())
                if (p.Key <= Time.time + 1e-4f)
                {
                    pending.Remove(p);
                    p.Value();
                }
        }
    }

    public abstract class AdBase : IDisposable
    {
        readonly string placementId;
        AdHandler handler;
        bool disposed;

        protected AdBase(string placementId) { this.placementId = placementId; }

        public void Register(GameObject gameObject) { handler = gameObject.GetComponent<AdHandler>() ?? gameObject.AddComponent<AdHandler>(); }

        public bool LoadAd()
        {
            Debug.Log("[ads] load " + placementId);
            handler.Later(() =>
            {
                if (disposed) return;
                if (AdService.NoFill) Failed("No fill");
                else Loaded();
            });
            return true;
        }

        protected bool Shown()
        {
            Debug.Log("[ads] show " + placementId);
            Impression();
            return true;
        }

        protected abstract void Loaded();
        protected abstract void Failed(string error);
        protected abstract void Impression();

        public void Dispose() { disposed = true; }

        public static implicit operator bool(AdBase ad) { return ad != null && !ad.disposed; }
    }

    public sealed class InterstitialAd : AdBase
    {
        public FBInterstitialAdBridgeCallback InterstitialAdDidLoad;
        public FBInterstitialAdBridgeErrorCallback InterstitialAdDidFailWithError;
        public FBInterstitialAdBridgeCallback InterstitialAdWillLogImpression;
        public FBInterstitialAdBridgeCallback InterstitialAdDidClick;

        public InterstitialAd(string placementId) : base(placementId) { }

        public bool Show() { return Shown(); }

        protected override void Loaded() { InterstitialAdDidLoad?.Invoke(); }
        protected override void Failed(string error) { InterstitialAdDidFailWithError?.Invoke(error); }
        protected override void Impression() { InterstitialAdWillLogImpression?.Invoke(); }
    }

    public sealed class RewardedVideoAd : AdBase
    {
        public FBRewardedVideoAdBridgeCallback RewardedVideoAdDidLoad;
        public FBRewardedVideoAdBridgeErrorCallback RewardedVideoAdDidFailWithError;
        public FBRewardedVideoAdBridgeCallback RewardedVideoAdWillLogImpression;
        public FBRewardedVideoAdBridgeCallback RewardedVideoAdDidClick;

        public RewardedVideoAd(string placementId) : base(placementId) { }

        public bool Show() { return Shown(); }

        protected override void Loaded() { RewardedVideoAdDidLoad?.Invoke(); }
        protected override void Failed(string error) { RewardedVideoAdDidFailWithError?.Invoke(error); }
        protected override void Impression() { RewardedVideoAdWillLogImpression?.Invoke(); }
    }

    public sealed class AdView : AdBase
    {
        public FBAdViewBridgeCallback AdViewDidLoad;
        public FBAdViewBridgeErrorCallback AdViewDidFailWithError;
        public FBAdViewBridgeCallback AdViewWillLogImpression;
        public FBAdViewBridgeCallback AdViewDidClick;

        public AdView(string placementId, AdSize size) : base(placementId) { }

        /// <summary>Shows the banner at a y position in pixels.</summary>
        public bool Show(double y) { return Shown(); }

        public bool Show(AdPosition position) { return Shown(); }

        protected override void Loaded() { AdViewDidLoad?.Invoke(); }
        protected override void Failed(string error) { AdViewDidFailWithError?.Invoke(error); }
        protected override void Impression() { AdViewWillLogImpression?.Invoke(); }
    }
}
