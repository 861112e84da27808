/*
 * Static wrappers pass banner, interstitial and rewarded-video requests on to
 * MediationAds.instance. The component survives scene loads and requests a banner 0.3 s after it
 * starts.
 */
using UnityEngine;
using System.Collections;

public class HDAdsController : MonoBehaviour {

	public static bool showedBanner;
	public static GameObject tempGO;
	
	public static bool isInitAds = false;
	void Start () {
		DontDestroyOnLoad(gameObject);
		StartCoroutine(callbanner());
	}

	IEnumerator callbanner(){
		yield return new WaitForSeconds(.3f);
		HDshowBanner();
	}

	public static void HDshowBanner(){
		MediationAds.instance.RequestBanner();
	}
	
	public static void HDhideBanner(){
		MediationAds.instance.HideBanner();
	}
	
	public static void HDshowInterstitial(){
		MediationAds.instance.ShowInterstitial();
	}
	public static void HDshowVideoRewarded(){
		MediationAds.instance.ShowRewardBasedVideo();
	}
}
