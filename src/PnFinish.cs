/*
 * Plays the end-of-level star reveal. Start reads the music setting once and starts Explosion,
 * which sets off the yellow stars one after another, each with its own sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class PnFinish : MonoBehaviour {
    public Animator[] animStarYellow;
    public int numberStar;
    AudioSource audioStar;
    public AudioClip[] audioStarExplosions;
    bool stateMusic;
    // Use this for initialization
    void Start () {
        stateMusic = ManagerPlayerPref.Instance.GetStateMusic();
        if (stateMusic)
        {
            audioStar = gameObject.GetComponent<AudioSource>();
        }
        StartCoroutine(Explosion());
	}
    IEnumerator Explosion()
    {
        // Star i explodes after (i+1) × 0.7 s, so 3 stars go off at 0.7, 1.4 and 2.1 s. numberStar
        // must not exceed either array's length, and a value of 0 plays nothing.
        for(int i=0;i< numberStar; i++)
        {
            yield return new WaitForSeconds(0.7f);
            animStarYellow[i].SetBool("explosion", true);
            if (stateMusic)
            {
                audioStar.clip = audioStarExplosions[i];
                audioStar.Play();
            }
        }
        
    }
    public void Menu()
    {

    }
    public void Replay()
    {

    }
    public void NextLevel()
    {

    }
    public void ShowStar()
    {

    }
}
