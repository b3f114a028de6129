/*
 * Loads Google Mobile Ads banner, rewarded video and interstitial ads when the object starts, and
 * exposes public methods that show an ad only once it has finished loading. A completed rewarded
 * video credits the player's "StarsCoins" balance in PlayerPrefs, the same key the skin shop
 * spends from.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Random = UnityEngine.Random;

public class AdsManager : MonoBehaviour
{
    private BannerView bannerView;
    private RewardBasedVideoAd rewardBasedVideo;
    private InterstitialAd interstitial;

    private void Start()
    {
        this.RequestBanner();
        // The shared rewarded instance is assigned and its reward handler attached before the
        // first load, so the handler is in place before any video from that load can be shown.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        this.RequestRewardedVideo();
        this.RequestInterstitial();
    }


    private void Update()
    {
    }

    private void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
      
        this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);

        AdRequest request = new AdRequest.Builder().Build();
       
        this.bannerView.LoadAd(request);
    }

    private void RequestRewardedVideo()
    {
        string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";
      
        AdRequest request = new AdRequest.Builder().Build();
      
        this.rewardBasedVideo.LoadAd(request, adUnitId);
    }
    
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        print("HandleRewardBasedVideoRewarded event received for "  + amount.ToString() + " " + type);
        // Grants a fixed 10 coins whatever amount the reward reports; for example, a balance of 40
        // becomes 50.
        PlayerPrefs.SetInt("StarsCoins",PlayerPrefs.GetInt("StarsCoins")+10);
    }

    public void ShowRewardedVideo()
    {
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
    }

    /// <summary>
    /// Requests a fresh rewarded video through the same path Start uses.
    /// </summary>
    public void reloadRewardedVideo()
    {   
        this.RequestRewardedVideo();
        Debug.Log("VideoIsReloading");
    }

    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        this.interstitial.LoadAd(request); 
    }

    public void showInterstitial()
    {   
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
        
        
    }
    

}
