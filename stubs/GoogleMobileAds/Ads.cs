// Stand-in for the Google Mobile Ads plug-in: no ad network; loaded ads print where they show.
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class AdRequest {

		public class Builder {

			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}


	public enum AdSize { Banner }


	public enum AdPosition { Top }


	public class InterstitialAd {

		bool loaded;

		public InterstitialAd (string adUnitId) {
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
		}

		public void Show () {
			if (loaded) {
				Debug.Log ("Interstitial ad shown");
			}
		}
	}


	public class BannerView {

		AdPosition position;

		public BannerView (string adUnitId, AdSize size, AdPosition position) {
			this.position = position;
		}

		public void LoadAd (AdRequest request) {
			Debug.Log ("Banner ad shown at the " + position);
		}
	}
}
