/*
 * Holds one AdMob interstitial shared across scenes. InitInterstitialAd creates it once and starts
 * a load. Showing does nothing, and the availability check returns false, until it exists and has
 * loaded.
 */
using System;
using UnityEngine;

using GoogleMobileAds.Api;

/// <summary>
/// An attribute that takes a type and keeps none of it.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute 
{
	public MonoPInvokeCallbackAttribute(Type type) {}
}

public static class GoogleAdsHandler
{
	public static InterstitialAd interstitialAd;

	public static void InitInterstitialAd()
	{
		if(interstitialAd == null){

			interstitialAd = new InterstitialAd("ca-app-pub-0000000000000000/0000000000");
			                             
			InterstitialAdRequestNewAd();

			Utils.DebugLog("AdMob init done!");

	
		}
	}

	/// <summary>
	/// Builds and loads a fresh default request only when the shared ad exists; the log line runs
	/// either way.
	/// </summary>
	public static void InterstitialAdRequestNewAd()
	{
		if(interstitialAd != null){
			// Load the interstitial with the request.
			AdRequest.Builder adBuilder = new AdRequest.Builder();
			AdRequest adRequest =  adBuilder.Build();
			interstitialAd.LoadAd(adRequest);
		}

		Utils.DebugLog("AdMob InterstitialAdRequestNewAd");
	}

	public static void ShowInterstitialAd()
	{		 
		if(interstitialAd != null && interstitialAd.IsLoaded()){
			interstitialAd.Show();
		}
	}

	public static bool IsInterstitialAdAvailable()
	{
		if(interstitialAd != null && interstitialAd.IsLoaded())
		{
			return true;
		}
		else{
			return false;
		}
	}
}
