// Stand-in for the ad service behind GoogleAdmobMobManagera: no ads are shown here; each call
// only writes one line saying what was asked.
using System;

public class GoogleAdmobMobManagera
{
	public static GoogleAdmobMobManagera instance = new GoogleAdmobMobManagera();

	public void RequestInterstitial() { Console.WriteLine("ad: interstitial requested"); }

	public void RequestBanner() { Console.WriteLine("ad: banner requested"); }

	public void BannerAdController(bool show) { Console.WriteLine(show ? "ad: banner shown" : "ad: banner hidden"); }

	public void InterstitialAdController(bool show) { Console.WriteLine(show ? "ad: interstitial shown" : "ad: interstitial hidden"); }
}
