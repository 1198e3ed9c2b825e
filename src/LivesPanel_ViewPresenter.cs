/*
 * Exposes a public Image reference for a health fill bar, with no logic of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class LivesPanel_ViewPresenter : MonoBehaviour
{
    
    public Image _healthFillBar;
    

}
