/*
 * Reloads the current scene when a 2D collider tagged Player enters this object's trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UnityStandardAssets.Copy._2D
{
    public class Restarter : MonoBehaviour
    {
        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.tag == "Player")
            {
                Application.LoadLevel(Application.loadedLevelName);
            }
        }
    }
}
