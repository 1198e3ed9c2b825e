using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// splashscreen
/// </summary>

public class splashscreen : MonoBehaviour 
{

	public string sceneName;
	public float time = 1f;

	//executed only once at creation of this object
	void Start () 
	{
		// Unity pauses while the movie plays, so the scene load below starts once it ends.
		Handheld.PlayFullScreenMovie ("Splash1.mp4", Color.black, FullScreenMovieControlMode.Hidden);
		SceneManager.LoadSceneAsync (sceneName);
	}

	/// <summary>
	/// Waits the given seconds, then loads sceneName.
	/// </summary>
	private IEnumerator SplashRoutine (float wait) 
	{
		yield return new WaitForSeconds (wait);
		SceneManager.LoadSceneAsync (sceneName);	
	}
}
