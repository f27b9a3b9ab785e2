/*
 * Runs the in-game pause panel. Menu, RePlay and Exit each store a choice in buttonClick and start
 * the "Out" animations on the fade and on the panel. TriggerPause then acts on that stored choice:
 * it lets the preloaded menu scene activate, reloads the current scene, or hides the panel. Sound
 * switches the saved music setting and swaps the icon to match.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Pause : MonoBehaviour {
    /// <summary>
    /// load 
    /// </summary>
    AsyncOperation async;
    // thông báo đã click vào menu hay replay hay exit
    int buttonClick;
    public Animator animFade;
    public Sprite spriteSoundOff;
    public Sprite spriteSoundOn;
    public Image iSound;
    ManagerPlayerPref managerPlayerPref;
    public SoundManager soundManager;
    public CanvasController canvasController;
    /// <summary>
    /// Sets the sound icon from the saved music state so the panel matches the setting before any
    /// toggle.
    /// </summary>
    void Start () {
        managerPlayerPref = ManagerPlayerPref.Instance;
        if (managerPlayerPref.GetStateMusic())
        {
            iSound.sprite = spriteSoundOn;
        }
        else
        {
            iSound.sprite = spriteSoundOff;
        }
    }
    
    public void TriggerPause()
    {
        DelegateManager.canvasRaycaster(true);
        // The codes are 1 for Menu, 2 for RePlay and 3 for Exit. If buttonClick is still 0, no
        // branch runs, but the resets below still do.
        if(buttonClick==1)
        {
            // async is assigned only in Menu, which is also the only place buttonClick becomes 1.
            // Setting this flag lets the held menu load finish and switch scenes.
            async.allowSceneActivation = true;
        }
        else if(buttonClick==2)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        else if(buttonClick==3)
        {
            gameObject.SetActive(false);
        }
        // Exit only hides the panel, so game state stays as it is. Leaving or reloading clears the
        // delegates, the spawned ball lists and the slots through their static reset calls.
        if (buttonClick != 3)
        {
            DelegateManager.ResetDelegate();
            SpawnBall.ResetSpawnBall();
            Slot.ResetSlot();
        }
        
    }
    public void Menu()
    {
        soundManager.ClickNormal();
        async = SceneManager.LoadSceneAsync("Menu");
        // Holding activation stops the menu scene from replacing this one until TriggerPause
        // allows it, so the fade can play out first.
        async.allowSceneActivation = false;
        buttonClick = 1;
        canvasController.bannerView.Destroy();
        animFade.Play("Out");
        GetComponent<Animator>().Play("Out");
        // A board with balls is saved with the current score and flagged to continue. An empty
        // board leaves the saved map and flag unchanged.
        if (SpawnBall.listBallBig.Count != 0)
        {
            managerPlayerPref.SetStatePlayContinue(true);
            managerPlayerPref.SaveMap(SpawnBall.listBallBig, SpawnBall.listBallSmall,canvasController.GetScore());
        }
    }
    public void RePlay()
    {
        soundManager.ClickNormal();
        // The score is stored before TriggerPause reloads the scene and discards it.
        managerPlayerPref.SetNumberExp(canvasController.GetScore());
        buttonClick = 2;
        animFade.Play("Out");
        GetComponent<Animator>().Play("Out");
    }
    public void Sound()
    {
        if (managerPlayerPref.GetStateMusic())
        {
            managerPlayerPref.SetUpMusic(false);
            iSound.sprite = spriteSoundOff;
            soundManager.SetUpSounBg(false);
        }
        else
        {
            managerPlayerPref.SetUpMusic(true);
            iSound.sprite = spriteSoundOn;
            soundManager.SetUpSounBg(true);
            // The click plays only after background sound is switched back on. Turning sound off
            // plays no click.
            soundManager.ClickNormal();
        }
    }
    /// <summary>
    /// quay lại
    /// </summary>
    public void Exit()
    {
        buttonClick = 3;
        animFade.Play("Out");
        GetComponent<Animator>().Play("Out");
    }
    public void TriggerSound()
    {
        soundManager.SoundPopup();
    }
}
