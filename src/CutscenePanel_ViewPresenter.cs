/*
 * Types a cutscene line into _dialogText one character every 0.1 seconds, with a typing sound per
 * character. One second later the screen fades in, four seconds after that it fades out, and 0.2
 * seconds later the scene's Level is told the cutscene is finished and the panel is hidden. A
 * 20-character line therefore takes about 2 seconds to type.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CutscenePanel_ViewPresenter : MonoBehaviour
{
    public AudioSource audio;
    public AudioClip _typingSfx;

    public Text _dialogText;

    private _UIController _uiController;
    public _UIController mUIController
    {
        get
        {
            if (_uiController.IsNull())
            {
                _uiController = FindObjectOfType<_UIController>();
                return _uiController;
            }
            else
                return _uiController;
        }
    }

    private string str;

    void Start()
    {
        if (!audio)
            audio = GetComponent<AudioSource>();
    }

    public void Set_Objective_Text(string objective)
    {
        StartCoroutine(AnimateText(objective));
    }

    IEnumerator AnimateText(string strComplete)
    {
        Debug.Log("Objective: " + strComplete);
        int i = 0;
        str = string.Empty;
        while (i < strComplete.Length)
        {
            this.str += strComplete[i++];
            audio.PlayOneShot(_typingSfx);
            _dialogText.text = str;
            yield return new WaitForSeconds(0.1f);
        }
        Debug.Log("I am done");
        Invoke("CutScene_Over", 1.0f);

        yield return null;
    }

    void CutScene_Over()
    {
        mUIController._faderManager.FadeIn1();
        Invoke("Invoke_1", 4.0f);
    }

    void Invoke_1()
    {
        mUIController._faderManager.FadeOut1();
        Invoke("Invoke_2",0.2f);
    }

    void Invoke_2()
    {
        FindObjectOfType<Level>().Start_Cutscene_Completed();
        mUIController.Show_Cutscene_Panel (false);
    }
    /// <summary>
    /// Starts the same fade chain after time seconds without typing any text.
    /// </summary>
    public void Ending_Cutscene_End(float time)
    {
        Invoke("CutScene_Over", time);
    }
}
