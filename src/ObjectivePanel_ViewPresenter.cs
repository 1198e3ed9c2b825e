using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the active level's caption, then prints its primary and secondary objectives. A click once
/// they are shown starts the level and hides this panel.
/// </summary>
public class ObjectivePanel_ViewPresenter : MonoBehaviour
{


    //level mgr instance
    LevelManager_ViewPresenter _levelManager;
    LevelManager_ViewPresenter mLevelManager
    {
        get
        {
            if (_levelManager.IsNull())
            {
                _levelManager = FindObjectOfType<LevelManager_ViewPresenter>();
            }
            return _levelManager;

        }
    }



    //UI contro instance
    _UIController _uiController;
    _UIController mUIController
    {
        get
        {
            if (_uiController == null)
            {
                _uiController = FindObjectOfType<_UIController>();
            }
            return _uiController;

        }

    }


    [Header("*** Add references to the following variables ***")]
    public GameObject _pressKeyToContinue;
    public Text text_caption;
    public Text text_primaryObjective;
    public Text text_secondaryObjective;

    //Camera componenet reference
    Camera _camera;

    //Variable holds if all sentences are printend in objective panel
    bool done;

    //Holds the current string
    char str;

    //Holds the current index for the objective panel text
    int index = 0;


    AudioSource _audioSource;
    public AudioClip _letterTypeSfx;

    // Use this for initialization
    void Start()
    {
        //Get Audio Source instance
        _audioSource = GetComponent<AudioSource>();

        //Initialize strings to null
        text_primaryObjective.text = string.Empty;
        text_secondaryObjective.text = string.Empty;

        //get camera instance
        _camera = FindObjectOfType<Camera>();

        // The continue prompt stays hidden until an objective list has been printed and the wait
        // after it has passed.
        _pressKeyToContinue.SetActive(false);

        //Activate objective panel - set text to the current level
        text_caption.text = mLevelManager._active_Level._levelObjectiveToAchieve._captionObjective;

        MoPubAds.hideBanner();


        Show_Objectives();

    }

    // Update is called once per frame
    void Update()
    {
        // Clicks are ignored until done is set, so the level never starts before objectives have
        // been shown.
        if (Input.GetMouseButtonUp(0))
        {
            if (done)
            {
                //If there is an active level then it will be initialized now
                mLevelManager._active_Level.Initialize_Level();

                //Deactivate this component
                gameObject.SetActive(false);
            }

        }

    }


    void Show_Objectives()
    {

        // Starts with the primary list. The secondary list is started by AnimateText itself once
        // the primary list runs out.
        StartCoroutine(AnimateText(0, text_primaryObjective, mLevelManager._active_Level._levelObjectiveToAchieve._primaryObjective));

    }

    int counter = 0;
    /// <summary>
    /// Types the text : give _index , _text, and element you wish to dislpay - e,g A='caption' ;  B='primary' ; C='secondary' 
    /// </summary>
    /// <param name="_text"></param>
    /// <returns></returns>
    IEnumerator AnimateText(int _index, Text _text, string[] strComplete = null)
    {

        //loop csore shoujld range fro todal number of strings in array:strComplete
        if (_index < strComplete.Length)
        {
            // The inner loop has no yield, so the whole sentence is added in a single frame.
            string tempStr = (strComplete[_index]);      //variable that holds one string -  e.g "Sentence 1 - Days to Build: A0/3"
            for (int i = 0; i < tempStr.Length; i++)
            {
                str = tempStr[i];
                Debug.Log("Str: " + (i + 1));

                _text.text += str;
            }

            str = '\n';
            _text.text += str;              //Forces next word to start at new line
            Debug.Log("I am done");
            // index is a shared field, not the _index argument. Each call prints one sentence and
            // starts the next, so sentences follow each other without waiting.
            index++;                        //When all characters are printed, increment in index for next sentence
            StartCoroutine(AnimateText(index, _text, strComplete));

            // done is only set after this 2 second wait, so an early click does nothing.
            yield return new WaitForSeconds(2f);

            //allow click and press key to continue library introduction
            done = true;
            _pressKeyToContinue.SetActive(true);


        }
        else
        {
            //Once all objectives have been display -> we stop movement and show buttons


            counter++;

            // counter counts finished lists. With 2 primary sentences, the call at index 2 lands
            // here with counter 1 and starts the secondary list. The secondary list's end makes
            // counter 2 and stops the chain.
            yield return new WaitForSeconds(0.5f);
            //Reset for secondary objective text
            index = 0;

            if (counter <= 1)
            {
                //Start displaying the secondary objectives
                StartCoroutine(AnimateText(0, text_secondaryObjective, mLevelManager._active_Level._levelObjectiveToAchieve._secondaryObjective));
            }
            else
            {
                yield return null;
            }

            yield return new WaitForSeconds(1f);

            //allow click and press key to continue library introduction
            done = true;
            _pressKeyToContinue.SetActive(true);

            yield return null;

        }


    }



}
