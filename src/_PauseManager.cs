/*
 * Broadcasts pause and resume to registered IPausable objects through two multicast delegates and
 * tracks whether the game is paused; TogglePause calls whichever of the two applies.
 */
using UnityEngine;
using _CustomUtilities;

public class _PauseManager : PersistentSingleton<_PauseManager>
{
	public delegate void OnPause();
	public delegate void OnResume();
	OnPause onPause;
	OnResume onResume;

	[HideInInspector]
	public bool isPaused;



	public void AddToPause(IPausable p)
	{
		// Each registration adds both handlers; registering the same object twice makes it receive
		// each call twice until it is removed twice.
		onPause += p.OnGamePause;
		onResume += p.OnGameResume;
	}

	public void RemoveFromPause(IPausable p)
	{
		onPause -= p.OnGamePause;
		onResume -= p.OnGameResume;
	}


	public void Pause()
	{
		if(onPause != null)
		{
			onPause();
		}
		isPaused = true;
	}

	public void Resume()
	{
		if(onResume != null)
		{
			onResume();
		}
		isPaused = false;
	}

	public void TogglePause()
	{
		if(isPaused)
		{
			Resume();
		}
		else
		{
			Pause();
		}
	}
}
