/*
 * The rating prompt that Menu shows. Start localizes the title in child 0, the body text in child
 * 1 and the yes, later and no sprites in children 2 to 4 for Vietnamese, Chinese and Spanish.
 * Other languages keep the panel as it is. Each button plays the click sound, stores a
 * StateRateApp value and hides the panel, and yes also opens the store page. Menu shows the panel
 * again only while the stored state is Later, so choosing yes or no ends future prompts.
 */
using UnityEngine;

public class PnRateApp : MonoBehaviour {
    public Menu menu;
    

    // Use this for initialization
    void Start()
    {
        // Relies on child order: two Text children, then three Image children.
        if (Application.systemLanguage == SystemLanguage.Vietnamese)
        {
            transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = "Bạn yêu thích game này chứ?";
            transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text = "Làm ơn giúp mình quảng bá game đến toàn thế giới bằng cách bình chọn cho mình 5 sao trong Google Play. Cảm ơn bạn nhiều lắm :)";
            
            transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Sprites/Yes_vi");
            transform.GetChild(3).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Sprites/Later_vi");
            transform.GetChild(4).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Sprites/No_vi");
        }
        else if (Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.Chinese)
        {
            transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = "你喜这个游戏?";
            transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text = "请帮我推广游戏由他投5星的 Google play。非常感谢你 :)";
            transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Sprites/Yes_chi");
            transform.GetChild(3).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Sprites/Later_chi");
            transform.GetChild(4).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Sprites/No_chi");
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = "Te encanta este juego?";
            transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text = "Por favor, ayúdame a promover el juego al mundo por su voto durante 5 estrellas en Google Play. Muchas gracias :)";
            transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Sprites/Yes_span");
            transform.GetChild(3).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Sprites/Later_span");
            transform.GetChild(4).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Sprites/No_eng");
        }
       
    }

    public void BtnYes()
    {
        menu.PlayMusicClick();
        // The state is saved before the store page opens, so the choice is kept even if the app
        // leaves the foreground.
        ManagerPlayerPref.Instance.SetRateAppState(StateRateApp.Yes);
        Application.OpenURL("http://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
        this.gameObject.SetActive(false);
    }
    public void BtNo()
    {
        menu.PlayMusicClick();
        ManagerPlayerPref.Instance.SetRateAppState(StateRateApp.No);
        this.gameObject.SetActive(false);
    }
    public void BtLate()
    {
        menu.PlayMusicClick();
        // Keeps the prompt active. Menu reset its visit counter to 0 when it showed the panel, so
        // it appears again after further visits.
        ManagerPlayerPref.Instance.SetRateAppState(StateRateApp.Later);
        this.gameObject.SetActive(false);
    }

}
