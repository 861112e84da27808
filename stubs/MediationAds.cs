// Plain stand-in for the ad mediation wrapper: no ad service is reached. Each request is printed,
// and a rewarded video plays to its end at once, its reward handed back through the select
// screen's own addLittlePoint.
using UnityEngine;

public class MediationAds
{
    public static readonly MediationAds instance = new MediationAds();

    public void RequestBanner() { Engine.Print("ad: banner requested"); }

    public void HideBanner() { Engine.Print("ad: banner hidden"); }

    public void ShowInterstitial() { Engine.Print("ad: interstitial shown"); }

    public void ShowRewardBasedVideo()
    {
        Engine.Print("ad: rewarded video shown");
        Engine.SendToActive("addLittlePoint");
    }
}
