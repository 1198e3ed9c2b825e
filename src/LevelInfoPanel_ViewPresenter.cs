/*
 * Fills and slides a level info panel. Set_Level_Caption takes the level's objective text from the
 * parent level selection presenter and reads the stored best time, headshots and score through
 * _DataManager's static getters. It then tweens the panel to its on-canvas anchor and plays a
 * sound, while Close tweens it back to the away anchor. The level selection and sound managers are
 * found on first use and cached.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level info panel_view presenter.
/// </summary>
public class LevelInfoPanel_ViewPresenter : MonoBehaviour {

	private LevelSelection_ViewPresenter _levelSelection;
	private _SoundManager _soundManager;
	public Text text_levelCaption;
	public Text text_bestTime;
	public Text text_headshots;
	public Text text_score;
	public Transform _sampleInfoPanelCanvas;
	public Transform _sampleInfoPanelAway;
	private LevelSelection_ViewPresenter mLevelSelectionManager
	{
		get
		{
			if (_levelSelection.IsNull ())
			{
				_levelSelection = GetComponentInParent<LevelSelection_ViewPresenter> ();
			}
			return _levelSelection;
		}
	}
	private _SoundManager mSoundManager
	{
		get
		{
			if (_soundManager.IsNull ())
			{
				_soundManager = FindObjectOfType<_SoundManager> ();
			}
			return _soundManager;
		}
	}

	//executed only once at creation of this object
	void Start () 
	{
		
	}

	public void Set_Level_Caption (int levelNo)
	{
		// Only levels 0 to 9 fill the texts; any other number keeps the previous values but still
		// slides the panel in and plays the sound.
		if (levelNo >= 0 && levelNo <= 9)
		{
			text_levelCaption.text = mLevelSelectionManager.LevelObjectives [levelNo];

			float actualTime = _DataManager.GetLevelBestTime (levelNo);
			// Splits seconds into mm:ss, e.g. 125.7 s gives 2 minutes and 5 seconds, shown as
			// 02:05; a level with no stored time shows 00:00.
			float mins = Mathf.Floor (actualTime / 60);
			float secs = Mathf.Floor (actualTime % 60);
			Debug.Log ("time: " + actualTime);
			text_bestTime.text = mins.ToString ("00") + ":" + secs.ToString ("00");
			text_headshots.text = _DataManager.GetLevelHeadshots (levelNo).ToString ("00");
			text_score.text = _DataManager.GetLevelScore (levelNo).ToString ("0000");
		}

		// The final true snaps the tween to whole-number positions.
		this.transform.DOMove (_sampleInfoPanelCanvas.position, 0.2f, true);
		mSoundManager._soundManager_Audio_source.PlayOneShot (mSoundManager.Other_Sfx [1]);
	}

	public void Close ()
	{
		this.transform.DOMove (_sampleInfoPanelAway.position, 0.2f, true);
	}

}
