using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gameplay HUD references assigned in the inspector: timer text, pause button and level number.
/// </summary>
public class MainUI_ViewPresenter : MonoBehaviour {


    //UI text display for timer
    public Text Timer_Text;
    public Button btn_pauseButton;

    //Text display for level number
    public Text LevelText;

}
