// Stand-in for the Google Mobile Ads service: banners and interstitials that print what they do.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class AdSize {
		public static AdSize Banner = new AdSize ();
	}

	public class AdFailedToLoadEventArgs : EventArgs {
	}

	public class BannerView {
		AdPosition position;

		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.position = position;
		}

		/// <summary>
		/// AdLoaded is raised at once and AdFailedToLoad never is; the real SDK loads over the
		/// network and reports either one later.
		/// </summary>
		public void LoadAd (AdRequest request) {
			Debug.Log ("AdMob banner " + position + " loads");
			if (AdLoaded != null) {
				AdLoaded (this, EventArgs.Empty);
			}
		}

		public void Show () { Debug.Log ("AdMob banner " + position + " shows"); }
		public void Hide () { Debug.Log ("AdMob banner " + position + " hides"); }
		public void Destroy () { Debug.Log ("AdMob banner " + position + " destroyed"); }
	}

	public class InterstitialAd {
		bool loaded;

		public InterstitialAd (string adUnitId) {
		}

		public void LoadAd (AdRequest request) {
			Debug.Log ("AdMob interstitial loads");
			loaded = true;
		}

		public bool IsLoaded () { return loaded; }

		public void Show () {
			Debug.Log ("AdMob interstitial shows");
			loaded = false;
		}
	}
}
