public enum eCheckpointType { Target_Shoot, Secure_The_Base, Fetch_Weapon_N_Ammo, Finish_Line }

/// <summary>
/// Level_1 to Level_10 are 0 to 9, the levels' indices.
/// </summary>
public enum eLevelSelect { Level_1, Level_2, Level_3, Level_4, Level_5, Level_6, Level_7, Level_8, Level_9, Level_10, Level0_1 }

public enum eLevelType { Normal, Tutorial }

public enum eGameState { MainMenu, LevelSelection, Gameplay, GamePause }

public enum eTargetType { Enemy, Friendly, Hostage }

public enum eShotType { Headshot, Bodyshot, other }
