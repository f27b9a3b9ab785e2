/*
 * Asks the player, in their system language where supported, whether to continue a saved game.
 * ActiveGo shows the panel, and Yes or No records the answer and plays "Out". TriggerOut then has
 * SpawnBall either rebuild the saved board or start a normal one, fades the backdrop out and hides
 * the panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class PnAskPlayContinue : MonoBehaviour {
    bool isChooseYes;
    public GameObject pnFade;
    public SoundManager soundManager;
    public Sprite yesVi;
    public Sprite noVi;
    public SpawnBall spawnBall;
    void Start () {
        // Uses the same child layout as the buy prompt: child 0 is the question, and children 1
        // and 2 are the yes and no images. Other languages keep the prefab defaults.
        if (Application.systemLanguage == SystemLanguage.Vietnamese)
        {
            transform.GetChild(0).GetComponent<Text>().text = "Bạn có muốn chơi tiếp không?";
            transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Yes_vi");
            transform.GetChild(2).GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/No_vi");
        }
        else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            transform.GetChild(0).GetComponent<Text>().text = "你想继续玩吗？";
            transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Yes_chi");
            transform.GetChild(2).GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/No_chi");
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            transform.GetChild(0).GetComponent<Text>().text = "Quieres continuar jugando?";
            transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Yes_span");
            transform.GetChild(2).GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/No_eng");
        }
    }
    public void ActiveGo()
    {
        gameObject.SetActive(true);
    }
    public void Yes()
    {
        soundManager.ClickNormal();
        gameObject.GetComponent<Animator>().Play("Out");
        isChooseYes = true;
    }
    public void No()
    {
        soundManager.ClickNormal();
        gameObject.GetComponent<Animator>().Play("Out");
        isChooseYes = false;
    }
    public void TriggerSound()
    {
        soundManager.SoundPopup();
    }
    public void TriggerOut()
    {
        // Exactly one spawn call runs: SpawnByLoad on yes, SpawnNormal on no or when nothing was
        // pressed. After that, the fade is always played out.
        if (isChooseYes)
        {
            spawnBall.SpawnByLoad();
        }
        else
        {
            spawnBall.SpawnNormal();
        }
        pnFade.GetComponent<Animator>().Play("Out");
        gameObject.SetActive(false);
    }
}
