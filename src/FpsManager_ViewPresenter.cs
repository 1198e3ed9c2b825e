using UnityEngine;

/// <summary>
/// Fps manager_ view presenter.
/// </summary>
public class FpsManager_ViewPresenter : MonoBehaviour
{
    public FPSPlayer _fpsPlayer;
}
