/*
 * Controls banner and interstitial ads behind a remove-ads flag kept in PlayerPrefs. Start shows
 * the banner and preloads the selection interstitial. Level pass and fail events show the
 * gameplay-end interstitial, and menus call the static show_Menu_Ads. None of these show anything
 * once ads are removed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class _AdsManager : MonoBehaviour 
{

	private bool _showAds;
	public static bool mShowAds 
	{
		get 
		{
			// Ads stay on unless the pref holds exactly 1; a missing key reads as 0, so new
			// installs show ads.
			return PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs , 0) != 1 ? true : false;
		}
		set
		{
			// Setting false stores 1 and setting true stores 0.
			if (value == false)
				PlayerPrefs.SetInt (MoPubAds._RemoveAdPrefs, 1) ;
			else
				PlayerPrefs.SetInt (MoPubAds._RemoveAdPrefs, 0) ;
		}
	}

	void OnEnable ()
	{
		_EventManager.OnLevelFailed += Show_Gameplay_Ads;
		_EventManager.OnLevelPassed += Show_Gameplay_Ads;
	}

	void OnDisable ()
	{
		_EventManager.OnLevelFailed -= Show_Gameplay_Ads;
		_EventManager.OnLevelPassed -= Show_Gameplay_Ads;
	}
		
	void Start () 
    {
		if (mShowAds)
		{
			//banner
			MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.MoPubAdPositionBottom);
			MoPubAds.showBanner ();
			//load interstitial ad
			MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);
		}
	}

	public static void Show_Gameplay_Ads ()
	{
		if (mShowAds)
		{	
			Debug.Log ("*** GAMEPLAY AD SHOWN ***");
			MoPubAds.showBanner ();
			MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
		}
	}

	public static void show_Menu_Ads () 
	{
		if (mShowAds)
		{	
			Debug.Log ("*** MENU ADS SHOWN ***");
			MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
		}
	}



}
