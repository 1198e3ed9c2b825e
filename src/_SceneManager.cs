/*
 * Loads scenes asynchronously by name or by build index through one shared coroutine. The
 * coroutine holds activation back until loading reaches 0.9 progress, then activates the scene
 * either at once or on a key press.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class _SceneManager : _CustomUtilities.PersistentSingleton<_SceneManager>
{
  
    public void LoadNewSceneAsychronous(string sceneName, KeyCode sceneActivationInputKey, bool activateSceneAfterLoading)
    {
        StartCoroutine(AsychronousSceneLoad(sceneActivationInputKey, false, activateSceneAfterLoading, sceneName));
    }

    public void LoadNewSceneAsychronous(int sceneIndex, KeyCode sceneActivationInputKey, bool activateSceneAfterLoading)
    {
        StartCoroutine(AsychronousSceneLoad(sceneActivationInputKey, true, activateSceneAfterLoading, string.Empty, sceneIndex));
    }

    IEnumerator AsychronousSceneLoad(KeyCode keyCode ,bool loadSceneWithSceneIndex, bool activateScene, string sceneName = "", int sceneIndex = -1)
    {
        // Waits one frame before starting the load.
        yield return null;

        AsyncOperation ao = loadSceneWithSceneIndex ? SceneManager.LoadSceneAsync(sceneIndex) : SceneManager.LoadSceneAsync(sceneName);
        ao.allowSceneActivation = false;

        while (!ao.isDone)
        {
            // Unity reports progress only up to 0.9 while activation is held, so dividing by 0.9
            // rescales it to 0–1; e.g. 0.45 logs 50%.
            float progress = Mathf.Clamp01(ao.progress / 0.9f);
            Debug.Log("Loading progress: " + (progress * 100) + "%");
            if (ao.progress == 0.9f)
            {
                Debug.Log("Tap to start...");
                // With activateScene false, this is checked every frame and activation happens
                // only on the frame the given key goes down.
                ao.allowSceneActivation = activateScene ? true : Input.GetKeyDown(keyCode);
            }
            yield return null;
        }
    }
}
