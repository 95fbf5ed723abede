// Stand-in for the AdMob plug-in's ad service: no ad network is reached here. It counts and prints
// each interstitial ad request.
using System;

public class AdmobAd
{
	private static AdmobAd instance = new AdmobAd();
	public int interstitialRequests;

	public static AdmobAd Instance()
	{
		return instance;
	}

	public void LoadInterstitialAd()
	{
		interstitialRequests++;
		Console.WriteLine("ad: interstitial ad requested (" + interstitialRequests + ")");
	}
}
