// Stand-in for the ad network: no ads are shown; each ad asked for prints one line.
using System;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();
    public string bundleIdentifier = "com.example.cargame";

    public string MoreFunURL() => "https://example.com/more-games";

    public void ShowBanner(int index) => Console.WriteLine("banner " + index);

    public void ShowInterstitial(int index) => Console.WriteLine("interstitial " + index);
}
