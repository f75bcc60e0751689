// Stand-in for the ad network: each call prints the ad it stands for; no ads are shown.
using System;

public static class AdNetwork
{
	public static void PreLoad_AdMobInterstitial () => Console.WriteLine ("ad: interstitial preloaded");

	public static void hideAdmob () => Console.WriteLine ("ad: banner hidden");

	public static void showAdMobInterstitial () => Console.WriteLine ("ad: interstitial");

	public static void Game_Over_Pause_Ads () => Console.WriteLine ("ad: pause ad");

	public static void Show_Interstitials_Iron_nd_AdMob () => Console.WriteLine ("ad: interstitial (two networks)");

	public static string rateUsLink () => "https://play.google.com/store/apps/details?id=com.example.app";

	public static string moreAppsLink () => "http://studio.example/apps.html";
}
