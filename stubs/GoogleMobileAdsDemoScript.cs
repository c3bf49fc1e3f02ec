// Stand-in for the ad service. It shows no ads: it keeps which banner is up (small, medium or none)
// and counts the interstitials asked for.
public class GoogleMobileAdsDemoScript {
	public static GoogleMobileAdsDemoScript instance = new GoogleMobileAdsDemoScript ();
	public string banner = "none";
	public int interstitials;

	public void RequestSmallBanner () {
		banner = "small";
	}

	public void RequestMediumBanner () {
		banner = "medium";
	}

	public void RemoveAllBanner () {
		banner = "none";
	}

	public void ShowInterstitial () {
		interstitials++;
	}

	public void Winner () {
		interstitials++;
	}
}
