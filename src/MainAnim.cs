/*
 * Enables the logo and menu button animators one at a time, one second apart, in the order logo,
 * play, rate us, settings, exit. Start schedules the first step, and each step enables its
 * animator and then schedules the next by method name through Invoke, so each string must match a
 * method name exactly.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class MainAnim : MonoBehaviour {

    public Animator Play;                       //Play Button Animator
    public Animator Exit;                  //Exit Button Animator
    public Animator Settings;              //Settings Button Animator
    public Animator RateUs;                 //Rate Us Button Animator
    public Animator Logo;                  //Logo Animator

    void Start()
    {
        Invoke("StartLogo", 1f);                 //Calling Starting Logo Anim
    }

    void StartLogo()
    {
        
        Logo.enabled = true;
        Invoke("StartPlay", 1f);                   //Calling Play Anim
    }

    void StartPlay()
    {
       
        Play.enabled = true;
        Invoke("StartRate", 1f);                   //Calling Rate Anim
    }

    void StartRate()
    {
        RateUs.enabled = true;
        Invoke("StartSettings", 1f);                 //Calling Settings Anim
    }
    
    void StartSettings()
    {
        Settings.enabled = true;
        Invoke("StartExit", 1f);                   //Calling Exit Anim
    }

    void StartExit()
    {
        // Runs five seconds after Start and ends the chain.
        Exit.enabled = true;
    }

    // Update is called once per frame
    void Update () {
    }

    void OnDisable()
    {
    }
}
