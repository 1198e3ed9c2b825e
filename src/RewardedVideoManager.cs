/*
 * Offers a rewarded video that unlocks one more level. Start hides the watch button, registers a
 * display listener and requests a video. The listener calls onLoaded when an ad becomes available,
 * which shows the button while fewer than 9 levels are unlocked. On a completed view it calls
 * onComplete, which raises the unlocked count and refreshes the level selection panel. Other ad
 * states are only logged.
 */
using UnityEngine;

public class RewardedVideoManager : MonoBehaviour 
{
	public GameObject WatchVideoButton;
	public LevelSelection_ViewPresenter _levelSelectionPanel;
	private _DataManager _dataManager;
	private _DataManager mDataManager
	{
		get
		{
			if (_dataManager.IsNull())
			{
				_dataManager = FindObjectOfType<_DataManager>();
			}
			return _dataManager;
		}
	}

	void Start () 
	{
		Debug.Log ("REWARDED Rewarded video test start called");
		// The button stays hidden until the listener reports an available ad.
		WatchVideoButton.SetActive (false);
		InitalizeVideo ();
		LoadVideo ();
	}


	////Video test
	public void InitalizeVideo()
	{
		MoPubAds.initializeRewardVideo (MoPubAds._HeyZappVideoRewardId);
		Heyzap.HeyzapAds.ShowDebugLogs ();

		// HZ Incentivized ads.
		Heyzap.HZIncentivizedAd.SetDisplayListener(
			(string adState, string adTag) =>
			{
				// Each state string is checked in turn; only "available" and
				// "incentivized_result_complete" lead to game logic.
				if (adState.Equals("show"))
				{
					Debug.Log("*** Unity ***  Heyzap Showed *** ");
				}
				if (adState.Equals("hide"))
				{
					Debug.Log("*** Unity ***  Heyzap Hide *** ");
				}
				if (adState.Equals("failed"))
				{
					Debug.Log("*** Unity ***  Heyzap Fail to Show *** ");
				}
				if (adState.Equals("available"))
				{
					Debug.Log("*** Unity ***  Heyzap Ad Available *** ");
					onLoaded();
				}
				if (adState.Equals("fetch_failed"))
				{
					Debug.Log("*** Unity ***  Heyzap Ad Fetching Failed *** ");

				}
				if (adState.Equals("audio_starting"))
				{
					Debug.Log("*** Unity ***  Heyzap Audio Starting *** ");
				}
				if (adState.Equals("audio_finished"))
				{
					Debug.Log("*** Unity ***  Heyzap Audio Finished *** ");
				}
				if (adState.Equals("incentivized_result_complete"))
				{
					Debug.Log("*** Unity ***  Heyzap Incentivised Result Complete  *** ");
					onComplete();
				}
				if (adState.Equals("incentivized_result_incomplete"))
				{
					Debug.Log("*** Unity ***  Heyzap Incentivised Result In-Complete  *** ");
				}
			}
		);

	}

	public void LoadVideo()
	{
		Debug.Log ("REWARDED Load Rewarded video called");
		MoPubAds.requestRewardVideo (MoPubAds._HeyZappVideoRewardId);
	}

	public void ShowVideo()
	{
		Debug.Log ("REWARDED Show Video called");

		MoPubAds.showRewardVideo (MoPubAds._HeyZappVideoRewardId);
	}

	public void Fail()
	{
		Debug.Log("REWARDED***** REWARDED FAIL*********");
	}

	public void Failtoshow()
	{
		Debug.Log("REWARDED***** REWARDED FAIL TO SHOW *********");
	}

	public void onComplete()
	{
		Debug.Log("REWARDED***** REWARDED COMPLETE*********");
		// LevelsUnlocked stores only values higher than the current one, so each completed video
		// adds exactly one level.
		mDataManager.LevelsUnlocked++;
		// At 9 unlocked levels the button is hidden, matching the limit in onLoaded; e.g. going
		// from 8 to 9 hides it here.
		if (mDataManager.LevelsUnlocked >= 9) {
			WatchVideoButton.SetActive (false);
		}
		_levelSelectionPanel.Check_level_unlocked ();
	}
	
	private void onLoaded()
	{
		Debug.Log("Rewarded video loaded");
		if (mDataManager.LevelsUnlocked < 9) {
			WatchVideoButton.SetActive (true);
		}
		else
		{
			WatchVideoButton.SetActive (false);
		}
	}

	public void CloseRewardedVideoPanel()
	{
		WatchVideoButton.SetActive (false);
	}

}
