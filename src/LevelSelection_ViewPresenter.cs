using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

/// <summary>
/// Level selection screen. It enables buttons for unlocked levels, records the chosen level and
/// loads the gameplay scene.
/// </summary>
public class LevelSelection_ViewPresenter : MonoBehaviour
{

    #region component singleton's
    

    _DataManager _dataManager;
    _DataManager mDataManager
    {
        get
        {
            if(_dataManager.IsNull())
            {
                _dataManager = FindObjectOfType<_DataManager>();
            }
            return _dataManager;
        }
    }
    

    MenuManager _menuManager;
    MenuManager mMenuManager
    {
        get
        {
            if(_menuManager.IsNull())
            {
                _menuManager = FindObjectOfType<MenuManager>();
            }
            return _menuManager;
        }
    }

    #endregion


    _SoundManager _soundManager;
    _SoundManager mSoundManager
    {
        get
        {
            if (_soundManager.IsNull())
            {
                _soundManager = FindObjectOfType<_SoundManager>();
            }
            return _soundManager;
        }
    }

    //UI Level Panel Info instance
    #region
    public LevelInfoPanel_ViewPresenter _levelInfoPanel;
    #endregion
    

    #region UI Component Refereneces - Set in inspector.
    //Panels - Canvas
    public GameObject Level_Selection_Panel;

    public GameObject Level_Locked_Panel;

    public LevelObjectivePanel_ViewPresenter Objective_Panel;
    
    //PAnel positions and target transforms
    public Transform _sampleCanvasPosition;
    //Transform positions of panels which are out of view
    public Transform _sampleAwayPosition;

    //Button holding back function to menu
    public Button btn_back;

    //To select a level if it has be unlocked
    public Button btn_select;

    //Rewarded video buttons to be enabled on the 3rd and 5th level if they have not been unlocked yet
    public Button rewardedVideo;

    //Level buttons to display to user -> adding new objects cna be done by simple incrementing NoOfLevels in _Data
    public Button[] btn_levels;
    #endregion

    /// <summary>
    /// Sets the current level asset to a specific level
    /// Used when user selects a level to play and it us unlocked accrodingly
    /// </summary>
    /// <param name="levelNo"></param>
    public void Select_Level(int levelNo)
    {

        Debug.Log("Selected Level no: " + mDataManager.CurrentLevelNo);
        // Only unlocked levels become current. With LevelsUnlocked 3, levels 1 to 3 set
        // CurrentLevelNo and the caption, while level 4 changes nothing.
        if (levelNo <= mDataManager.LevelsUnlocked)
        {
            mDataManager.CurrentLevelNo = levelNo;
            _levelInfoPanel.Set_Level_Caption(levelNo);
        }
        



    }

    public string[] LevelObjectives;

    /// <summary>
    /// Runs every time the panel is shown, so buttons reflect levels unlocked since the last visit.
    /// </summary>
    void OnEnable()
    {
        Debug.Log("Checking levels in OnEnable");
        Check_level_unlocked();

    }

    void OnDisable()
    {
    }


    // Use this for initialization
    void Start()
    {


    }


    /// <summary>
    /// Checks to see if a level has been unlocked or not
    /// Needs to match the current level ssetings in menu mangaer with data manager
    /// </summary>
    /// <param name="Level_No"></param>

    void Check_Level(int Level_no)
    {
        Debug.Log("Level no: " + Level_no + " / Levels Unlocked: " + mDataManager.LevelsUnlocked);
        // Levels are numbered from 1. A level is unlocked when its number is at most
        // LevelsUnlocked.
        if (Level_no <= mDataManager.LevelsUnlocked)
        {
            mDataManager.CurrentLevelNo = Level_no;
            
        }

        else if(mMenuManager.Debug_Mode)
        {
            // In debug mode a locked level can become current as well.
            mDataManager.CurrentLevelNo = Level_no;
        }
    }

    /// <summary>
    /// If a locked level is displayed to player then function executes to hide popup
    /// </summary>
    public void Ok_Pressed_LockedLevel()
    {
        // Tweens run at the same time; the locked panel leaves in 0.3 s and the selection panel
        // returns in 0.4 s.
        Level_Locked_Panel.transform.DOMove(_sampleAwayPosition.position, 0.3f);       //push locked panel away from view
        Level_Selection_Panel.transform.DOMove(_sampleCanvasPosition.position, 0.4f);        //move level selection back into view

        // Other_Sfx needs at least two entries; index 1 is the ok-button sound.
        mSoundManager._soundManager_Audio_source.PlayOneShot(mSoundManager.Other_Sfx[1]);                              //Sound for button press ok

    }

    //* Objective Panel function not used for level selection and therefore not to be used
    /// <summary>
    /// If an unlocked level is selected for the fiorts time the 
    /// objectives are diplayed to the player
    /// </summary>
    void OkPressed_ObjectivePanel()
    {
       
        Objective_Panel.transform.DOMove(_sampleAwayPosition.position, 0.3f);       //push locked panel away from view
        Level_Selection_Panel.transform.DOMove(_sampleCanvasPosition.position, 0.4f);        //move level selection back into view

        mSoundManager._soundManager_Audio_source.PlayOneShot(mSoundManager.Other_Sfx[1]);                              //Sound for button press ok


    }

    /// <summary>
    /// Checks to see if users wish to go back to the maun menu in the level selection menu
    /// </summary>
    public void On_Back_Pressed()
    {
        //Show main panel
        mMenuManager._mainMenu_Panel.gameObject.SetActive(true);


        //Deactivate self
        mMenuManager._levelSelection_Panel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only ever enables buttons and never disables one. Level n maps to btn_levels[n], and index 0
    /// is left untouched.
    /// </summary>
    public void Check_level_unlocked()
    {
        Debug.Log("Checking levels unlocked --- unlocked levels: " + mDataManager.LevelsUnlocked);


        //Checks if in debug mode or not - if in debug mode then show all levels
        if (mMenuManager.Debug_Mode)
        {
            //Check with respect to total number of levels 
            for (int i = 1; i <= btn_levels.Length; i++)
            {
                // The loop runs up to Length inclusive, and this check keeps i == Length from
                // going past the array.
                if (i < btn_levels.Length)
                {
                    btn_levels[i].interactable = true;
                }
            }
        }

        //Not in debug mode -> hos unlocked levels
        else
        {

            //There are as many levels as buttons - however one of the buttons is the BACK TO SELECTION MENU
            for (int i = 1; i <= mDataManager.LevelsUnlocked; i++)
            {
                // Unlocked counts beyond the buttons are ignored. With 5 buttons and
                // LevelsUnlocked 7, buttons 1 to 4 are enabled.
                if (i < btn_levels.Length)
                {
                    btn_levels[i].interactable = true;
                }
            }
        }

    }

    /// <summary>
    /// If player selects a level and it has been unlocked function loads level scene
    /// </summary>
    public void OnSelectPress()
    {

        //Activate loading screen image
        mMenuManager.Loading_Image.gameObject.SetActive(true);

        //deactivate level selection panel
        mMenuManager._levelSelection_Panel.gameObject.SetActive(false);

        //Load Gameplay Scene
        SceneManager.LoadScene("Scene_Gameplay");
    }


    /// <summary>
    /// Update only runs while this panel is active, so Escape only returns to the menu from level
    /// selection.
    /// </summary>
    private void Update()
    {
        //for android phone back button to return to selection menu
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            // On Android the back button arrives as KeyCode.Escape.
            On_Back_Pressed();
        }

    }

}
