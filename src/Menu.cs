/*
 * Drives the menu scene. Start takes the AudioSources on this object: index 0 is played for
 * clicks, 1 when the menu starts and 2 when a panel appears, each only when music is on. It then
 * counts menu visits for the rate panel, but only while the stored rate state is Later. Escape
 * opens the exit panel. Play shows an effect and loads the Play scene asynchronously, keeping the
 * menu on screen for at least 0.8 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections.Generic;

public class Menu : MonoBehaviour {
	public GameObject effect;
    public GameObject btnPlay;
	public GameObject pnExitGame;
    public GameObject pnRateApp;
	public AudioSource[] audioMenu;

    private ManagerPlayerPref managerPlayerPref;
    
	// Use this for initialization
	void Start () {
        // Replaces any array set in the Inspector. The object needs at least three AudioSource
        // components for the indices used below.
        audioMenu = this.gameObject.GetComponents<AudioSource>();
        managerPlayerPref = ManagerPlayerPref.Instance;
        if(managerPlayerPref.GetStateMusic())
        {
            audioMenu[1].Play();
        }
        
        if(managerPlayerPref.GetRateAppState() == (int)StateRateApp.Later)
        {
            // After a reset the stored count goes 0 to 5 over five visits. On the sixth visit it
            // reads 5, the panel shows and the count goes back to 0.
            if (managerPlayerPref.GetNumberComeToMenu() >= 5)
            {
                pnRateApp.SetActive(true);
                managerPlayerPref.SetNumberComeToMenu(0);
            }
            else
            {
                int temp = managerPlayerPref.GetNumberComeToMenu() + 1;
                managerPlayerPref.SetNumberComeToMenu(temp);
            }
        }
	}
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            ExitGame();
        }
    }


    public void Play()
    {
        if(managerPlayerPref.GetStateMusic())
        {
            audioMenu[0].Play();
        }
        effect.transform.parent = null;
        effect.SetActive(true);
        btnPlay.SetActive(false);

        StartCoroutine(LoadSynSence("Play", 0.8f));
    }

	public IEnumerator LoadSynSence(string sence,float timeLoad)
	{
		AsyncOperation async = Application.LoadLevelAsync (sence);
		// Holding activation lets the scene load in the background while the effect plays.
		// Activation is allowed once timeLoad has passed, checked every 0.05 seconds.
		async.allowSceneActivation = false;
        float timeStart = Time.time;
        while (Time.time - timeStart < timeLoad)
        {
            yield return new WaitForSeconds(0.05f);
        }
		async.allowSceneActivation = true;
	}


    /// <summary>
    /// Only plays the click sound.
    /// </summary>
    public void Facebook()
    {
        if(managerPlayerPref.GetStateMusic())
        {
            audioMenu[0].Play();
        }
    }

    public void Rate()
    {
        if(managerPlayerPref.GetStateMusic())
        {
            audioMenu[0].Play();
        }
        Application.OpenURL("http://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
    }

	public void ExitGame()
	{
        if(managerPlayerPref.GetStateMusic())
        {
            audioMenu[0].Play();
        }
		pnExitGame.SetActive (true);
	}

	public void PlayMusicClick()
	{
        if(managerPlayerPref.GetStateMusic())
        {
		    audioMenu[0].Play ();
        }
	}

	public void PlayMusicAppear()
	{
        if(managerPlayerPref.GetStateMusic())
        {
		audioMenu [2].Play ();
        }
	}
}
