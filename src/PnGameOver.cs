/*
 * Runs the game-over panel. SetUpScore saves a new high score and shows the score and the record
 * with labels picked by the system language. Menu and Replay play the Out animations and record
 * the choice in typeChoose. TriggerGameOver then clears the static state of DelegateManager,
 * SpawnBall and Slot, and either activates the menu scene that Menu began loading or reloads the
 * current scene. TriggerEndIn starts tears falling from both eyes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class PnGameOver : MonoBehaviour 
{
    public GameObject pnFade;
    public GameObject tear;
    public Transform tranEye1;
    public Transform tranEye2;
    public Text txtScore;
    public Text txtHighscore;
    private int typeChoose;
    private AsyncOperation async;
    public SoundManager soundManager;
    public CanvasController canvasController;

    public void SetUpScore(int score)
    {
        int highscore = ManagerPlayerPref.Instance.GetHighScore();
        // Only a strictly higher score replaces the stored record, so a tie leaves it unchanged.
        if (highscore < score)
        {
            highscore = score;
            ManagerPlayerPref.Instance.SetHighScore(highscore);
            Record();
        }

        string strScore, strRecord;
        if (Application.systemLanguage == SystemLanguage.Vietnamese)
        {
            strScore = "Điểm số: ";
            strRecord = "Kỉ lục: ";
        }
        else if (Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.Chinese)
        {
            strScore = "分数: ";
            strRecord = "记录: ";
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            strScore = "Puntajes: ";
            strRecord = "récord: ";
        }
        else
        {
            strScore = "Score: ";
            strRecord = "Record: ";
        }

        // Pads to four digits: 7 becomes 0007, 42 becomes 0042, and 1234 or more is shown as is.
        if (score < 10)
        {
            txtScore.text = strScore + "000" + score;
        }
        else if (score < 100)
        {
            txtScore.text = strScore + "00" + score;
        }
        else if (score < 1000)
        {
            txtScore.text = strScore + "0" + score;
        }
        else
        {
            txtScore.text = strScore + score;
        }

        if (highscore < 10)
        {
            txtHighscore.text = strRecord + "000" + highscore;
        }
        else if (highscore < 100)
        {
            txtHighscore.text = strRecord + "00" + highscore;
        }
        else if (highscore < 1000)
        {
            txtHighscore.text = strRecord + "0" + highscore;
        }
        else
        {
            txtHighscore.text = strRecord + highscore;
        }
    }

    public void Record()
    {
    }

    IEnumerator SpawnTear(Vector3 posEye)
    {
        while(true)
        {
            // Loops until the coroutine stops, spawning a tear every 1.5 to 3.5 seconds.
            yield return new WaitForSeconds(Random.Range(1.5f, 3.5f));
            Instantiate(tear, posEye, Quaternion.identity);
        }
    }

    public void Menu()
    {
        soundManager.ClickNormal();
        canvasController.bannerView.Destroy();
        pnFade.GetComponent<Animator>().Play("Out");
        gameObject.GetComponent<Animator>().Play("Out");
        typeChoose = 1;
        // Scene 0 loads in the background but waits for TriggerGameOver to allow activation.
        async = Application.LoadLevelAsync(0);
		async.allowSceneActivation = false;
    }

    public void Replay()
    {
        soundManager.ClickNormal();
        typeChoose = 2;
        pnFade.GetComponent<Animator>().Play("Out");
        gameObject.GetComponent<Animator>().Play("Out");
    }

    public void TriggerSound()
    {
        soundManager.SoundPopup();
    }

    public void TriggerGameOver()
    {
        // Static state is reset first, since it would otherwise carry over into the next scene.
        DelegateManager.ResetDelegate();
        SpawnBall.ResetSpawnBall();
        Slot.ResetSlot();
        // A typeChoose of 1 needs the async load that Menu started; any other value reloads the
        // current scene.
        if (typeChoose == 1)
        {
			async.allowSceneActivation = true; 
        }
        else
        {
            Application.LoadLevel(Application.loadedLevel);
        }
    }

    public void TriggerEndIn()
    {
        StartCoroutine(SpawnTear(tranEye1.position));
        StartCoroutine(SpawnTear(tranEye2.position));
    }
}
