/*
 * A quit confirmation panel for the menu. Start replaces the question text in child 0 and the
 * button sprites in children 1 and 2 for Vietnamese, Chinese and Spanish, loading the sprites from
 * Resources. Other languages keep whatever the panel already shows. Each button plays the click
 * sound, records the choice and starts the "Out" animation. When TriggerOut is called later, it
 * quits on yes and hides the panel otherwise.
 */
using UnityEngine;

public class PnExitGame : MonoBehaviour {
	/// <summary>
	/// 1 means yes and 2 means no. It is 0 before any choice, and TriggerOut treats everything
	/// except 1 as closing the panel.
	/// </summary>
	int typeChoose;
	public Menu menu;
	public Sprite yesVi, noVi;
	public Sprite yesChi, noChi;

	// Use this for initialization
	void Start () {
        if (Application.systemLanguage == SystemLanguage.Vietnamese)
        {
            // Depends on the child order: text first, then the yes image, then the no image.
            transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = "Bạn có muốn thoát game không?";
            transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Sprites/Yes_vi");
            transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Sprites/No_vi");
        }
        else if (Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.Chinese)
        {
            transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = "你不想退出游戏?";
            transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Sprites/Yes_chi");
            transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Sprites/No_chi");
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = "Usted quiere salir del juego?";
            transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Sprites/Yes_span");
            transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Sprites/No_eng");
        }
        
    }

	public void BtnYes(){
		menu.PlayMusicClick ();
		typeChoose = 1;
		gameObject.GetComponent<Animator>().Play ("Out");
	}
	public void BtNo(){
		menu.PlayMusicClick ();
		typeChoose = 2;
		gameObject.GetComponent<Animator>().Play ("Out");
	}

	/// <summary>
	/// Plays the panel-appear sound through Menu, which also checks the music setting.
	/// </summary>
	public void TriggerAppear(){
        menu.PlayMusicAppear ();
	}

	public void TriggerOut(){
		if (typeChoose == 1) {
			// Quits only on yes. The panel is not deactivated first.
			Application.Quit ();
		} else {
			this.gameObject.SetActive (false);
		}
	}
}
