/*
 * Fades the fader Image's black overlay by stepping its alpha each frame while a fade is in
 * progress, starting with a fade toward clear on Start. FadeIn1 raises the alpha toward 1 and
 * FadeOut1 lowers it toward 0. ResetData stops the stepping once either limit is reached. Fade
 * separately schedules BeginFade(1) after one second and BeginFade(-1) three seconds after that.
 * These only steer the separate alpha field, not the Image color.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
 

public class Fading : MonoBehaviour
{
    
     public float fadeSpeed =0.8f;
    private int drawDepth = -1000;
    private float alpha = 1.0f;
    private int fadeDir = 1;

    public Texture2D fadeOutTexture;
    public Image fader;
    public Color faderColor;
    
    [HideInInspector]
    
    public GameObject LevelLoadFadeobj;
    
    bool isSceneChanging;
    bool sceneChanged;
    private bool co;
    private float alphaAdd = 0.01f;
  

    

    void Start()
    {
        FadeOut1();
       
    }
    public void Fade() {
        StartCoroutine(FaderIn(1f));
        
    }
    public void FadeIn1()
    {
       
        isSceneChanging = true;
        sceneChanged = true;
       
    }
    public void FadeOut1()
    {
       
        isSceneChanging = true;
        sceneChanged = false;
        
    }
    IEnumerator FaderIn(float Time)
    {
        yield return new WaitForSeconds(Time);
        BeginFade(1);
        StartCoroutine(FaderOut(3f));
    }

 
    IEnumerator FaderOut(float Time)
    {
        yield return new WaitForSeconds(Time);
        BeginFade(-1);
    }
    void Update()
    {
        alpha += fadeDir * fadeSpeed * Time.deltaTime;

        alpha = Mathf.Clamp01(alpha);

        if (isSceneChanging)
        {
            float NewAlpha = 0;
            if (sceneChanged)
            {
                // The step is per frame, not scaled by deltaTime, so a full fade at alphaAdd 0.01
                // takes 100 frames.
                NewAlpha = fader.color.a + alphaAdd;
            }
            else
            {
                NewAlpha = fader.color.a - alphaAdd;

            }
            // This local hides the faderColor field, and only its alpha varies.
            Color faderColor = new Color(0, 0, 0, NewAlpha);
            fader.color = faderColor;
            // Reaching 0 or 1 clears the flags, so later frames leave the fader color unchanged.
            if (NewAlpha <= 0 || NewAlpha >= 1) { ResetData(); }
        }
    }
    void ResetBool() {
        sceneChanged = false;
    }


    public float BeginFade(int direction)
    {
        
        
        fadeDir = direction;
        return fadeSpeed;
    }
    public void ResetData() {
        isSceneChanging = false;
        sceneChanged = false;
        co = false;
    }


}
