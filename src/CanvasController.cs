using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using GoogleMobileAds.Api;

/// <summary>
/// The play HUD: score, helper counts, the replace and connect mode buttons, pause, and the
/// popups it opens. Registers the DelegateManager callbacks in Start.
/// </summary>
public class CanvasController : MonoBehaviour
{
    public Text txtScore;
    public Text txtShovel;
    public Text txtConnect;
    public Text txtReplace;
    public Text txtUndo;
    public GameObject pnFade;
    public GameObject pnPause;
    public PnGuild pnGuild;
    public PnAskBuy pnAskBuy;
    public PnChooseBall pnChooseBall;
    public PnGameOver pnGameOver;
    public SoundManager soundManager;
    public BannerView bannerView;

    // Replace mode: the next tapped ball is recoloured. Connect mode: a drag links balls.
    public static bool replaced;
    public static bool connected;

    private int score;
    private ManagerPlayerPref managerPlayerPref;
    private GraphicRaycaster graphicRaycaster;

    void Start()
    {
        // The statics outlive the scene, so a reload starts with both modes off.
        replaced = false;
        connected = false;

        managerPlayerPref = ManagerPlayerPref.Instance;
        bannerView = new BannerView("YOUR_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
        graphicRaycaster = gameObject.GetComponent<GraphicRaycaster>();

        DelegateManager.minusHelper = new DelegateManager.MinusHelper(MinusHelper);
        DelegateManager.canvasRaycaster = new DelegateManager.CanvasRaycaster(SetCanvasRaycaster);
        DelegateManager.appearChooseBall = new DelegateManager.AppearChooseBall(AppearChooseBall);

        ShowNumberHelper();
        txtScore.text = score.ToString();

        if (!managerPlayerPref.IsUsedGuild(TypeGuild.GuildArrange))
        {
            pnGuild.Guild(TypeGuild.GuildArrange);
        }
    }

    private void MinusHelper(TypeHelper typeHelper)
    {
        managerPlayerPref.MinusNumberHelper(typeHelper);
        ShowNumberHelper();
    }

    private void SetCanvasRaycaster(bool state)
    {
        graphicRaycaster.enabled = state;
    }

    private void AppearChooseBall(TypeHelper typeHelper, int position, GameObject ballTrigger)
    {
        pnChooseBall.gameObject.SetActive(true);
        pnChooseBall.SetTypeHelper(typeHelper, position, ballTrigger);
    }

    private void ShowNumberHelper()
    {
        txtShovel.text = managerPlayerPref.GetNumberHelper(TypeHelper.Shovel).ToString();
        txtConnect.text = managerPlayerPref.GetNumberHelper(TypeHelper.Connect).ToString();
        txtReplace.text = managerPlayerPref.GetNumberHelper(TypeHelper.Replace).ToString();
        txtUndo.text = managerPlayerPref.GetNumberHelper(TypeHelper.Undo).ToString();
    }

    public void SetScore(int add)
    {
        score += add;
        txtScore.text = score.ToString();
    }

    public int GetScore()
    {
        return score;
    }

    public void GameOver()
    {
        pnFade.SetActive(true);
        pnGameOver.gameObject.SetActive(true);
        pnGameOver.SetUpScore(score);
    }

    /// <summary>
    /// The first clear shows its hint once the explosion has been seen.
    /// </summary>
    public IEnumerator GuildEat()
    {
        yield return new WaitForSeconds(1f);
        pnGuild.Guild(TypeGuild.GuildPlay2);
    }

    public void SetUpPnAskBuy(TypeHelper typeHelper)
    {
        pnFade.SetActive(true);
        pnAskBuy.gameObject.SetActive(true);
        pnAskBuy.Init(typeHelper);
        graphicRaycaster.enabled = false;
    }

    /// <summary>
    /// Toggles replace mode. The "already on" check comes before the count, because
    /// PnChooseBall spends the helper and then calls this to end the mode.
    /// </summary>
    public void Replace()
    {
        if (connected)
        {
            pnGuild.Guild(TypeGuild.GuildCantUseHelper);
        }
        else if (replaced)
        {
            replaced = false;
            if (Slot.slotChoose != null)
            {
                Slot.slotChoose.GetComponent<Slot>().ResetSlotChoose();
            }
        }
        else if (managerPlayerPref.GetNumberHelper(TypeHelper.Replace) > 0)
        {
            soundManager.HelperClick();
            replaced = true;
            if (!managerPlayerPref.IsUsedGuild(TypeGuild.GuildReplace1))
            {
                pnGuild.Guild(TypeGuild.GuildReplace1);
            }
        }
        else
        {
            SetUpPnAskBuy(TypeHelper.Replace);
        }
    }

    /// <summary>
    /// Toggles connect mode; HelperConnect ends it after a chain is cleared.
    /// </summary>
    public void Connect()
    {
        if (replaced)
        {
            pnGuild.Guild(TypeGuild.GuildCantUseHelper);
        }
        else if (connected)
        {
            connected = false;
        }
        else if (managerPlayerPref.GetNumberHelper(TypeHelper.Connect) > 0)
        {
            soundManager.HelperClick();
            connected = true;
            if (!managerPlayerPref.IsUsedGuild(TypeGuild.GuildConnect))
            {
                pnGuild.Guild(TypeGuild.GuildConnect);
            }
        }
        else
        {
            SetUpPnAskBuy(TypeHelper.Connect);
        }
    }

    public void DisableConnect()
    {
        connected = false;
    }

    public void PauseGame()
    {
        soundManager.ClickNormal();
        pnFade.SetActive(true);
        pnPause.SetActive(true);
        graphicRaycaster.enabled = false;
    }
}
