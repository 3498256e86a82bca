// Stand-in for the AdMob plug-in: it shows no ads; it logs each call and whether the banner is shown.
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
	public enum AdSize { SMART_BANNER }

	bool shown;

	public void CreateBanner(string adUnitId, AdSize adSize, bool flag, string secondId, bool secondFlag)
	{
		Debug.Log("AdMob: CreateBanner " + adSize + Shown());
	}

	public void RequestAd() { Debug.Log("AdMob: RequestAd" + Shown()); }

	public void ShowBanner()
	{
		shown = true;
		Debug.Log("AdMob: ShowBanner" + Shown());
	}

	public void HideBanner()
	{
		shown = false;
		Debug.Log("AdMob: HideBanner" + Shown());
	}

	string Shown() { return shown ? " (banner shown)" : " (banner hidden)"; }
}
