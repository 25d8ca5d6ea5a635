// Stand-in for the ConsoliAds ad SDK: it shows no ads and prints one line for each call. The support
// e-mail and the two addresses are settings, filled by the host as the SDK's inspector would be.
using UnityEngine;

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds();
	public bool hideAds;
	public string supportEmail = "";
	public string moreFunAddress = "";
	public string rateUsAddress = "";

	public void HideBanner() => Debug.Log("ConsoliAds.HideBanner");

	public void ShowBanner() => Debug.Log("ConsoliAds.ShowBanner");

	public void ShowAd(int scene) => Debug.Log("ConsoliAds.ShowAd " + scene);

	public void LogScreen(string screen) => Debug.Log("ConsoliAds.LogScreen " + screen);

	public void LogEvent(string category, string action, string label, int value) =>
		Debug.Log($"ConsoliAds.LogEvent {category} {action} {label} {value}");

	public string MoreFunURL()
	{
		Debug.Log("ConsoliAds.MoreFunURL");
		return moreFunAddress;
	}

	public string RateUsURL()
	{
		Debug.Log("ConsoliAds.RateUsURL");
		return rateUsAddress;
	}
}
