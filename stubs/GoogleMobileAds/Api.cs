// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api; not its code, no network): each step is reported
// as a line of text. An interstitial loads at once when asked, and a loaded one shows once and is then used up.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class MobileAds
	{
		public static void Initialize (string appId)
		{
			Engine.Report ("ad SDK initialised " + appId);
		}
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class InterstitialAd
	{
		private string adUnitId;
		private bool loaded;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			Engine.Report ("interstitial requested " + adUnitId);
			loaded = true;
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Show ()
		{
			if (loaded) {
				Engine.Report ("interstitial shown " + adUnitId);
				loaded = false;
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}
}
