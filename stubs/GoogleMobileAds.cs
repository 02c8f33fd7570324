// Stand-in for the Google Mobile Ads plug-in, not the plug-in: ads load at once; a shown ad is a line.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdSize { Banner }

	public enum AdPosition { Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice (string deviceId) => this;
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class InterstitialAd
	{
		private bool loaded;
		public InterstitialAd (string adUnitId) { }

		public void LoadAd (AdRequest request) => loaded = true;
		public bool IsLoaded () => loaded;
		public void Show () => Console.WriteLine ("Ad: interstitial shown");
	}

	public class BannerView
	{
		private AdPosition position;
		public BannerView (string adUnitId, AdSize size, AdPosition position) => this.position = position;
		public void LoadAd (AdRequest request) => Console.WriteLine ("Ad: banner shown at " + position);
		public void Destroy () => Console.WriteLine ("Ad: banner removed");
	}
}
