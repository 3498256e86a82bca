/*
 * Persistent banner-ad holder registered as Global.adsServer; CollectAd must run before RevealAd
 * or HideAd because it fetches the AdMobPlugin, and the hidden flag keeps show and hide from
 * repeating.
 */
using UnityEngine;

public class AdsServer : MonoBehaviour {

	public bool hidden = true;

	private AdMobPlugin admob;
	private const string AD_UNIT_ID = "YOUR_AD_UNIT_ID";


	void Awake(){
		DontDestroyOnLoad(this);
		Global.adsServer = this;
	}

	public void CollectAd(){
		
		admob = GetComponent<AdMobPlugin>();
		
		admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.SMART_BANNER, true, AD_UNIT_ID, false);
		admob.RequestAd();
		admob.HideBanner();
	}
	
		public void RevealAd(){
			if(hidden){
				admob.ShowBanner();
				hidden = false;
			}
		}
	
		public void HideAd(){
			if(!hidden){
				admob.HideBanner();
				hidden = true;
			}
		}
}
