// Stand-in for the ad and analytics services (banner, interstitial and rewarded-video ads, event
// logging). Nothing is shown or sent: each call prints one line "ad: ...". A rewarded video is
// reported as watched to the end, and the reward callback is then called.
using System;

public class Advertisement
{
    public static Advertisement Instance { get; } = new Advertisement();

    public Action<string> rewardedDelegate;

    public void InitAdsInGame() => Console.WriteLine("ad: init");

    public void ShowAdmobBar() => Console.WriteLine("ad: show banner");

    public void HideAdmobBar() => Console.WriteLine("ad: hide banner");

    public void ShowChartboostInterstitial() => Console.WriteLine("ad: interstitial");

    public void ShowInterstitialInDuration() => Console.WriteLine("ad: interstitial");

    public void FlurryLogEvent(int level) => Console.WriteLine("ad: event " + level);

    public void ShowRewardedVideo()
    {
        Console.WriteLine("ad: rewarded video watched");
        rewardedDelegate?.Invoke("finished");
    }
}
