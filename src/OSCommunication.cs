/*
 * Acts as a static event hub for ad and review requests. Game code calls the Fire methods, and
 * each one raises its event with a null sender and null args only when a handler is attached, so
 * firing with no subscribers does nothing. FullScreenAdAvailable sets
 * GameGlobals.isFullScreenAdAvailable, and FireShowFullScreenAd clears it.
 */
using UnityEngine;
using System;

public static class OSCommunication {
	public static event EventHandler ShowAds;
	public static event EventHandler HideAds;
	public static event EventHandler MoveAdsTop;
	public static event EventHandler MoveAdsBottom;
	public static event EventHandler ShowReview;
	public static event EventHandler RequestFullScreenAd;
	public static event EventHandler ShowFullScreenAd;
	public static event EventHandler RequestReview;
	
	public static void FireMoveAdsTop() {
		if (MoveAdsTop != null) {
			MoveAdsTop(null, null);
		}
	}
	
	public static void FireMoveAdsBottom() {
		if (MoveAdsBottom != null) 
			MoveAdsBottom(null, null);
	}

	public static void FireShowAds() {
		if (ShowAds != null) {
			ShowAds(null, null);
		}
	}
	
	public static void FireHideAds() {
		if (HideAds != null) {
			HideAds(null, null);
		}
	}
	
	public static void FireShowReview() {
		if (ShowReview != null) {
			ShowReview(null, null);
		}
	}
	
	public static void FireRequestFullScreenAd(){
		if (RequestFullScreenAd != null) {
			RequestFullScreenAd(null, null);
		}
	}
	
	public static void FireShowFullScreenAd(){
		if (ShowFullScreenAd != null) {
			// The flag is cleared only when a listener exists; with none, it keeps its value.
			GameGlobals.isFullScreenAdAvailable = false;
			ShowFullScreenAd(null, null);
		}
	}
	
	/// <summary>
	/// This raises no event; callers use it to mark that a full-screen ad can be shown.
	/// </summary>
	public static void FullScreenAdAvailable(){
		GameGlobals.isFullScreenAdAvailable = true;
	}
	public static void FireRequestReview() {
        if (RequestReview != null)
            RequestReview(null, null);
	}
}
