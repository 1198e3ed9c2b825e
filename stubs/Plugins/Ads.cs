// Stand-ins for the MoPub and Heyzap ad plug-ins: an ad network that always has an ad. Each
// call logs one line. A requested rewarded video reports "available" to the Heyzap display
// listener; showing it reports "show", "incentivized_result_complete" and "hide".
using UnityEngine;

public enum MoPubAdPosition { MoPubAdPositionBottom }

public static class MoPubAds
{
	public const string _RemoveAdPrefs = "RemoveAds";
	public const string _bannerAdUnitId = "banner";
	public const string _interstitialOnSelectionId = "interstitial_on_selection";
	public const string _interstitialOnGpEndId = "interstitial_on_gameplay_end";
	public const string _HeyZappVideoRewardId = "rewarded_video";

	public static void initBanner(string adUnitId, MoPubAdPosition position) { Log("initBanner " + adUnitId + " " + position); }
	public static void showBanner() { Log("showBanner"); }
	public static void hideBanner() { Log("hideBanner"); }
	public static void destroyBanner() { Log("destroyBanner"); }
	public static void loadAd(string adUnitId) { Log("loadAd " + adUnitId); }
	public static void showAd(string adUnitId) { Log("showAd " + adUnitId); }
	public static void initializeRewardVideo(string adUnitId) { Log("initializeRewardVideo " + adUnitId); }

	public static void requestRewardVideo(string adUnitId)
	{
		Log("requestRewardVideo " + adUnitId);
		// Here a request reports "available" to the Heyzap listener at once; the MoPub plug-in
		// fetches a video over the network and reports through its own events, not Heyzap's.
		Heyzap.HZIncentivizedAd.Report("available", adUnitId);
	}

	public static void showRewardVideo(string adUnitId)
	{
		Log("showRewardVideo " + adUnitId);
		Heyzap.HZIncentivizedAd.Report("show", adUnitId);
		Heyzap.HZIncentivizedAd.Report("incentivized_result_complete", adUnitId);
		Heyzap.HZIncentivizedAd.Report("hide", adUnitId);
	}

	static void Log(string call) { Debug.Log("MoPubAds: " + call); }
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void ShowDebugLogs() { Debug.Log("HeyzapAds: ShowDebugLogs"); }
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string state, string tag);
		static AdDisplayListener listener;

		public static void SetDisplayListener(AdDisplayListener displayListener)
		{
			Debug.Log("HZIncentivizedAd: SetDisplayListener");
			listener = displayListener;
		}

		internal static void Report(string state, string tag) { listener?.Invoke(state, tag); }
	}
}
