/*
 * Runs the tutorial as a sequence of text steps. Init shows step 0 and, six seconds later, raises
 * OnCheckpointAchieved itself. Each time that event fires, Next_Objective advances the counter and
 * Set_Objective shows the matching text. Some steps also re-enable a control button that
 * Level.Initialize_Level hid and make it blink. The counter is reset both in OnEnable and in Init.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TutorialManager : MonoBehaviour {
    private ControllersManager _controllersManager;
    public ControllersManager mControllersManager
    {
        get
        {
            if (_ClassExtensions.IsNull(_controllersManager))
            {
                _controllersManager = FindObjectOfType<ControllersManager>();
            }

            return _controllersManager;
        }
    }

    _UIController _uiController;
    public _UIController mUIController
    {
        get
        {
            if (_ClassExtensions.IsNull(_uiController))
            {
                _uiController = FindObjectOfType<_UIController>();
            }

            return _uiController;
        }
    }

    public string[] _tutorialObjectives;
    private int _tutorialTextCounter;

    private Text _objectivePanelText;

    void OnEnable(){
        // Subscribed while enabled, so every checkpoint reached advances the tutorial one step.
        _EventManager.OnCheckpointAchieved += Next_Objective;
        Debug.Log("Event Binded");
        _tutorialTextCounter = 0;
    }

    void OnDisable(){
        _EventManager.OnCheckpointAchieved -= Next_Objective;
    }
  
	
    public void Init(){
        Debug.Log("Tutorial scene");
        _tutorialTextCounter = 0;
        
        // The objective text must be on the first child of the HUD's objective panel.
        _objectivePanelText = mUIController.Fps_Panel.objectivePanel.transform.GetChild(0).GetComponent<Text>();
       
        mUIController.Fps_Panel.objectivePanel.SetActive(true);
        Set_Objective (_tutorialTextCounter);

        // After six seconds this raises the checkpoint event, which moves the tutorial from step 0
        // to step 1.
        Invoke("Invoke_For_First_Time", 6);
	}

	
    void Next_Objective(){
        Debug.Log("Next Objective Called");

        // Leaving step 0 hides the movement controls that case 0 showed.
        if(_tutorialTextCounter == 0)
        {
            mUIController.Fps_Panel._movementTouchControls.SetActive(false);
        }

        _tutorialTextCounter++;

        // Once the counter passes the last objective, the text and buttons stop changing.
        if(_tutorialTextCounter < _tutorialObjectives.Length)
            Set_Objective (_tutorialTextCounter);

         
    }


    /// <summary>
    /// Writes the step's text and reveals the control for that step. Step 2 and any step without a
    /// case only change the text.
    /// </summary>
    public void Set_Objective(int ObjectiveNo){
        Debug.Log("Case : " + ObjectiveNo);

        if(mUIController.Fps_Panel.objectivePanel)
        {
            mUIController.Fps_Panel.objectivePanel.SetActive (true);
        }
        if(_objectivePanelText){
            _objectivePanelText.text = _tutorialObjectives[ObjectiveNo];
        }

        switch(ObjectiveNo)
        {
        case 0: Debug.Log("TutorialManager: Executing Case 0");
            if(mUIController.Fps_Panel._movementTouchControls){
                mUIController.Fps_Panel._movementTouchControls.SetActive (true);
            }
            break;
        case 1: Debug.Log("TutorialManager: Executing Case 1");
                if(mUIController.Fps_Panel.btn_jump.gameObject){
                    mUIController.Fps_Panel.btn_jump.gameObject.SetActive (true);
                    mUIController.Fps_Panel.btn_jump.gameObject.GetComponent<Animator> ().SetBool ("Blink", true);
                }
                break;
        case 3:
                Debug.Log("TutorialManager: Executing Case 3");
                if(mUIController.Fps_Panel.btn_fire.gameObject){
                    mUIController.Fps_Panel.btn_fire.gameObject.SetActive (true);
                    mUIController.Fps_Panel.btn_fire.gameObject.GetComponent<Animator> ().SetBool ("Blink", true);
                }
                break;

        case 4:
            if(mUIController.Fps_Panel.btn_zoom.gameObject){
                    Debug.Log("TutorialManager: Executing Case 4");
                    mUIController.Fps_Panel.btn_zoom.gameObject.SetActive (true);
                    mUIController.Fps_Panel.btn_zoom.gameObject.GetComponent<Animator> ().SetBool ("Blink", true);
                }
                break;
        }
    }

    void Invoke_For_First_Time(){
        // Raises the event directly, which reaches Next_Objective through the subscription made in
        // OnEnable.
        _EventManager.OnCheckpointAchieved();
    }
}
