// Stand-in for the ad service: no ad is shown; each call prints one line.
using System;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager ();

	public void ShowUnityAdd () => Console.WriteLine ("(ad) video ad");
	public void ShowInterstitial () => Console.WriteLine ("(ad) interstitial ad");
}
