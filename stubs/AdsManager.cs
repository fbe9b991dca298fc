// Stand-in for the ad networks' AdsManager: no ad network is reached and nothing is shown. Each
// call is logged under its own name. It never removes ads.
using UnityEngine;

public class AdsManager
{
    public static AdsManager Instance { get; } = new AdsManager();

    public void ShowAppLovinInt() => Debug.Log("Ad ShowAppLovinInt");

    public void ShowBannerMediamRect() => Debug.Log("Ad ShowBannerMediamRect");

    public void ShowUnityApplovin() => Debug.Log("Ad ShowUnityApplovin");

    public void BannerMEdiamDestroy() => Debug.Log("Ad BannerMEdiamDestroy");

    public void ShowInterstitial() => Debug.Log("Ad ShowInterstitial");

    public void ShowBannerAtTopCenter() => Debug.Log("Ad ShowBannerAtTopCenter");

    public void ShowUnityAddAndAdmob() => Debug.Log("Ad ShowUnityAddAndAdmob");

    public void ShowUnityAdd() => Debug.Log("Ad ShowUnityAdd");
}
