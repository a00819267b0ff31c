// Stand-in for the ad services (AdMob, Unity Ads), which are not rebuilt: it shows no ad and only
// logs each call.
using UnityEngine;

public class AdsManager {
	public static void HideBannerAd () {
		Debug.Log("ads: HideBannerAd");
	}
}

public class ADController {
	public static ADController instance = new ADController();

	public void ShowAdMob () {
		Debug.Log("ads: ShowAdMob");
	}

	public void ShowUnityAd () {
		Debug.Log("ads: ShowUnityAd");
	}
}
