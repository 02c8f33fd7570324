/*
 * Shows a banner ad at the bottom of the screen on start. Escape, which is also the Android back
 * button, quits the application, and the banner is released when this object is destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class StartGame : MonoBehaviour
{
	private GoogleMobileAds.Api.BannerView bannerView;

	void Start ()
	{
	    RequestBanner ();
    }

	private void RequestBanner ()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";

		bannerView = new GoogleMobileAds.Api.BannerView (adUnitId, GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Bottom);

		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder ()
			.AddTestDevice ("TEST_DEVICE_ID")
			.Build ();

		bannerView.LoadAd (request);
	}


	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();

		}
	}

	void OnDestroy ()
	{
		// The null check covers this object being destroyed before Start created the banner.
		if (bannerView != null) {
			bannerView.Destroy ();
		}
	}
}
