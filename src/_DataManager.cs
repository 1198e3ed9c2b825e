/*
 * Keeps progress in PlayerPrefs. Instance properties hold the current level, the unlocked levels,
 * a rate-us value and an overall score. Static per-level getters and setters build their keys from
 * the level number. Unlocked levels and the overall score only grow, the per-level best time keeps
 * the lowest non-zero value, and the per-level score accumulates.
 */
using UnityEngine;

public class _DataManager : MonoBehaviour 
{
	string _currentLevelNoPrefKey = "CurrentLevelNo";
	string _levelsUnlockedPrefKey = "LevelsUnlocked";
	string _rateUsPrefsKey = "Rate Us";
	string _playerScore = "_highScore";
	public int CurrentLevelNo
	{
		get { return PlayerPrefs.GetInt (_currentLevelNoPrefKey, 0);}
		set { PlayerPrefs.SetInt (_currentLevelNoPrefKey, value); PlayerPrefs.Save (); }
	}
	public int LevelsUnlocked
	{
		get { return PlayerPrefs.GetInt (_levelsUnlockedPrefKey, 0);}
		set 
		{
			// Only increases are stored; e.g. with 3 unlocked, setting 2 is ignored and setting 5
			// saves 5.
			if(value > LevelsUnlocked)
			{
				PlayerPrefs.SetInt(_levelsUnlockedPrefKey, value);
				PlayerPrefs.Save ();
			}
		}
	}
	public int RateUs
	{
		get { return PlayerPrefs.GetInt (_rateUsPrefsKey, 0);}
		set { PlayerPrefs.SetInt (_rateUsPrefsKey, value); PlayerPrefs.Save (); }
	}
	public int mPlayerScore
	{
		get { return PlayerPrefs.GetInt (_playerScore, 0);}
		set 
		{
			if(value > mPlayerScore)
			{
				PlayerPrefs.SetInt(_playerScore, value);
			}
			PlayerPrefs.Save ();	
		}
	}

	public static int GetLevelHeadshots( int levelNo)
    {
		// The key embeds the level number, e.g. level 3 reads "Level 3 Headshots".
		return PlayerPrefs.GetInt ("Level " + levelNo + " Headshots", 0);
	}

	public static void SetLevelHeadshots( int levelNo, int headshotCount)
    {
		PlayerPrefs.SetInt ("Level " + levelNo + " Headshots", headshotCount);
	}

	public static float GetLevelBestTime( int levelNo)
    {
		return PlayerPrefs.GetFloat ("Level " + levelNo + " BestTime", 0);
	}

	public static void SetLevelBestTime( int levelNo, float bestTime)
    {
		Debug.Log("Time difference " + GetLevelBestTime(levelNo) + " / " + bestTime);

		// A stored 0 means no time yet, so the first finish is always saved; after that only a
		// faster time replaces it, e.g. stored 80 and new 75 saves 75.
		if(GetLevelBestTime(levelNo) == 0 ||  GetLevelBestTime(levelNo) > bestTime)
        {
			Debug.Log ("Setting playerprefs");
			PlayerPrefs.SetFloat ("Level " + levelNo + " BestTime", bestTime);
		}
	}

	public static int GetLevelScore( int levelNo)
    {
		return PlayerPrefs.GetInt ("Level " + levelNo + " HighScore", 0);
	}

	public static void SetLevelScore( int levelNo, int highScore)
    {
		// Adds the new score to the stored total instead of keeping a maximum: a stored 300 plus
		// 150 saves 450.
		PlayerPrefs.SetInt ("Level " + levelNo + " HighScore", GetLevelScore(levelNo) + highScore);
	}


}
