/*
 * Main menu presenter that lazily finds the _UIController on the object named UI and hides the
 * remove-ads button on enable when ads are off.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuViewPresenter : MonoBehaviour
{
    #region Component singletons

    //UI control instance
    _UIController _uiController;
    public _UIController mUIController
    {

        get
        {
            // ReferenceEquals tests only the C# reference, so a destroyed Unity component, which
            // == reports as null, is still returned.
            if (object.ReferenceEquals(_uiController, null))
            {
                _uiController = GameObject.Find("UI").GetComponent<_UIController>();
            }
            return _uiController;
        }
        // Assigned values are discarded; only the getter fills the field.
        set { }
    }
    #endregion


    //UI Objest Instances


    [Header("*** Add refernces to the following variables ***")]

    public Button btnPlay;
    public Button _removeAds;
    public Button btnMoreApps;


    public void OnButtonClick(GameObject button)
    {
        
        if (button.name == "PlayButton")
        {

        }
        else if (button.name == "SettingsButton")
        {

        }
        else if (button.name == "MoreAppsButton")
        {

        }



    }

    void OnEnable()
    {
        //If full version -> disable option to remove ads 
        if(!_AdsManager.mShowAds)
        {
            // OnEnable runs on every enable, but nothing here shows the button again if mShowAds
            // later becomes true.
            _removeAds.gameObject.SetActive(false);
        }



    }
    
}
