/*
 * Holds game-wide static event hooks on a persistent singleton, plus a win counter. Each hook
 * starts with an empty handler, so raising it with no subscribers needs no null check.
 */
using UnityEngine;
using _CustomUtilities;

public class _EventManager : PersistentSingleton<_EventManager>
{
	public static System.Action<bool> OnGamePaused = (bool a) => {};
	public static System.Action OnLevelPassed = () => {};
	public static System.Action OnLevelFailed = () => {};
	public static System.Action OnCheckpointAchieved = () => {};
	public static System.Action <bool>OnEnemyTargetLocated = (bool a) => {};
	public int _winCounter;
}
