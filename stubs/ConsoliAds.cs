// Stand-in for the ConsoliAds ad SDK: it shows no ads, it prints which interstitial was asked for and
// gives the addresses that its settings hold (the start sets them).
using System;

public class ConsoliAds {
	static ConsoliAds instance;

	public string rateUsURL;
	public string moreFunURL;

	public static ConsoliAds Instance => instance ??= new ConsoliAds();

	public void ShowInterstitial(int sceneIndex) {
		Console.WriteLine("ConsoliAds interstitial " + sceneIndex);
	}

	public string RateUsURL() => rateUsURL;

	public string MoreFunURL() => moreFunURL;
}
