/*
 * Prepares a gameplay scene. When ads are on it preloads the gameplay-end interstitial, and it
 * always hides the banner. Unless debug mode is set, it maps the stored current level number to a
 * level enum, then activates the matching level object from the level manager presenter.
 */
using UnityEngine;
using _CustomUtilities;

public class _GameplayManager : MonoBehaviour
{
	private _DataManager _dataManager;
	private _DataManager mDataManager
	{
		get
		{
			if (_dataManager.IsNull())
			{
				_dataManager = GetComponent<_DataManager>();
			}
			return _dataManager;
		}
	}
	private ControllersManager _controllersManager;
	public ControllersManager mControllersManager
	{
		get
		{
			if (_controllersManager.IsNull())
			{
				_controllersManager = FindObjectOfType<ControllersManager> ();
			}
			return _controllersManager;
		}
	}

	[Tooltip ("On enabling, game will not over in any case.")]
	public bool Debug_Mode;
	[Space]
	public LevelManager_ViewPresenter levelManagerViewPresenter;
	public eLevelSelect selectLevel;

	void Start () 
	{
		if (_AdsManager.mShowAds)
		{
			Debug.Log ("GPEND AD LOADED");
			MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);
		}
		MoPubAds.hideBanner ();
		//select level to load
		if (!Debug_Mode)
		{
			Debug.Log ("This is not a debug mode");
			// Maps 0 through 9 to Level_1 through Level_10; any other stored value leaves
			// selectLevel at its inspector value, as debug mode does.
			switch (mDataManager.CurrentLevelNo)
	        {
				case 0:
					selectLevel = eLevelSelect.Level_1;break;
		        case 1:
					selectLevel = eLevelSelect.Level_2;break;
		        case 2:
					selectLevel = eLevelSelect.Level_3;break;
		        case 3:
					selectLevel = eLevelSelect.Level_4;break;
		        case 4:
					selectLevel = eLevelSelect.Level_5;break;
		        case 5:
					selectLevel = eLevelSelect.Level_6;break;
		        case 6:
					selectLevel = eLevelSelect.Level_7;break;
		        case 7:
					selectLevel = eLevelSelect.Level_8;break;
		        case 8:
					selectLevel = eLevelSelect.Level_9;break;
		        case 9:
					selectLevel = eLevelSelect.Level_10;break;
	        }	
		}
		//loading prefab
		levelManagerViewPresenter.levels [(int)(selectLevel)].gameObject.SetActive (true);
	}

}
