// Stand-in for the ad services (banner, native, pause and fail adverts). No ad network is called:
// each method prints one line naming the advert it stands for.
using System;

public class AdsManager
{
    public static AdsManager Instance = new AdsManager();

    static void Ad(string what) => Console.WriteLine("Ad: " + what);

    public void ShowSmartBannerAtTop() => Ad("smart banner at the top");
    public void ShowSmartBannerAtBottom() => Ad("smart banner at the bottom");
    public void ShowBannerAtTop() => Ad("banner at the top");
    public void HideBanner() => Ad("banner hidden");
    public void nativeTopCentersmall() => Ad("small native advert at the top");
    public void NativeTopCenterdestroy() => Ad("small native advert removed");
    public void nativeaddLarge() => Ad("large native advert");
    public void Nativealargedestroy() => Ad("large native advert removed");
    public void PauseAd_Unity_Heyzapp_admob_applovin_Startapp() => Ad("pause advert");
    public void FailAd_Heyzapp_Admob_Unity_Applovin_Startapp() => Ad("fail advert");
}
