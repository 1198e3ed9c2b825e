/*
 * Waits two seconds after Start, then loads the Scene_MainMenu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour {


	void Start () {
		Invoke("ChangeScene",2);
	}

	void ChangeScene() {
		SceneManager.LoadScene("Scene_MainMenu");
	}
}
