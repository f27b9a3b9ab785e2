/*
 * Shows a yes/no prompt, localized where possible, before buying a helper item. Init picks the
 * item's image. Yes and No store the answer and start the "Out" animation. TriggerOut then either
 * opens the shop panel or fades the backdrop out and restores canvas raycasts, and it hides the
 * prompt in both cases.
 */
using UnityEngine;
using UnityEngine.UI;
public class PnAskBuy : MonoBehaviour {
    bool isChooseYes;
    public Sprite[] itemBuy;
    public Image iItem;
    public GameObject pnFade;
    public GameObject pnShop;
    public SoundManager soundManager;
   
    void Start () {
        // Children are found by position: child 0 must hold the question Text, child 1 the yes
        // Image and child 2 the no Image. Any other system language keeps the prefab's own text
        // and sprites.
        if (Application.systemLanguage == SystemLanguage.Vietnamese)
        {
            transform.GetChild(0).GetComponent<Text>().text = "Bạn có muốn vật phẩm này không?";
            transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Yes_vi");
            transform.GetChild(2).GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/No_vi");
        }
        else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            transform.GetChild(0).GetComponent<Text>().text = "你要买吗?";
            transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Yes_chi");
            transform.GetChild(2).GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/No_chi");
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            transform.GetChild(0).GetComponent<Text>().text = "Quieres comprar?";
            transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Yes_span");
            transform.GetChild(2).GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/No_eng");
        }
    }
    public void Init(TypeHelper typeHelper)
    {
        // The TypeHelper value is used directly as an array index, so itemBuy must list its
        // sprites in TypeHelper order. SetNativeSize then resizes the image to the chosen sprite.
        iItem.sprite = itemBuy[(int)typeHelper];
        iItem.SetNativeSize();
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
        // isChooseYes holds the last Yes or No press. It starts false, so the prompt closes as a
        // No if neither button was pressed.
        if (isChooseYes)
        {
            pnShop.SetActive(true);
        }
        else
        {
            pnFade.GetComponent<Animator>().Play("Out");
            // Raycasts are restored only on the No path. On Yes, the shop panel that opens next
            // takes over.
            DelegateManager.canvasRaycaster(true);
        }
        gameObject.SetActive(false);
    }
}
