/*
 * Runs the ball-picker panel shared by two helpers. SetTypeHelper records which helper opened the
 * picker and which board position it acts on. BtnChooseBall then either recolors the ball in the
 * chosen slot (Replace) or passes the picked index and position to SpawnBall.DeleteBallByPower
 * (Power). TriggerOut restores the picker and clears the selection. The ball-in and ball-out
 * triggers play the panel's two sounds, and ball-in shows a guide hint the first time.
 */
using UnityEngine;
using UnityEngine.UI;
public class PnChooseBall : MonoBehaviour {
    public GameObject[] ballChoose;
    public GameObject effectChangeBall;
    GameObject ballDisable;
    public CanvasController canvasController;
    public SpawnBall spawnBall;
    TypeHelper typeHelper;
    /// <summary>
    ///vị trí trước đó 
    /// </summary>
    int positionChange = -1;
    ManagerPlayerPref managerPlayerPref;
    AudioSource[] audioSoure;
    public PnGuild pnGuild;

    // Use this for initialization
    void Start () {
        // Both triggers index this array, so the object needs at least two AudioSource components:
        // the first for ball in, the second for ball out.
        audioSoure = gameObject.GetComponents<AudioSource>();
        managerPlayerPref = ManagerPlayerPref.Instance;
    }

    public void TriggerOut()
    {
        // The ball button hidden by the last pick is shown again, so the next opening offers every
        // color.
        if (ballDisable != null)
        {
            ballDisable.SetActive(true);
        }
        if (typeHelper != TypeHelper.Power)
        {
            // Only the Replace path releases the chosen slot. The Power path skips this reset.
            Slot.slotChoose.GetComponent<Slot>().ResetSlotChoose();
        }
        // Returning to -1 means "no position", so the next Power open never matches a stale
        // position.
        positionChange = -1;
        gameObject.SetActive(false);
    }
    public void TriggerBallIn()
    {
        if (managerPlayerPref.GetStateMusic())
        {
            audioSoure[0].Play();
        }
        // Each helper shows its own hint, and only until ManagerPlayerPref records that the hint
        // was used.
        if (typeHelper == TypeHelper.Power)
        {
            if (!managerPlayerPref.IsUsedGuild(TypeGuild.GuildPower))
            {
                pnGuild.Guild(TypeGuild.GuildPower);
            }
        }
        else
        {
            if (!managerPlayerPref.IsUsedGuild(TypeGuild.GuildReplace2))
            {
                pnGuild.Guild(TypeGuild.GuildReplace2);
            }
        }
    }
    public void TriggerBallOut()
    {
        if (managerPlayerPref.GetStateMusic())
        {
            audioSoure[1].Play();
        }
    }
    public void BtnChooseBall(int orderBall)
    {
        // orderBall indexes ballChoose and is also cast to TypeBall, so both must share the same
        // order.
        ballDisable = ballChoose[orderBall];
        ballDisable.SetActive(false);
        gameObject.GetComponent<Animator>().Play("Out");
        
        if (typeHelper != TypeHelper.Power)
        {
            effectChangeBall.transform.position =  Slot.slotChoose.transform.position;
            // Switching the effect off and then on restarts it, even if it is still active from a
            // previous change.
            effectChangeBall.SetActive(false);
            effectChangeBall.SetActive(true);
            Slot.slotChoose.GetComponent<Slot>().ReplaceBall((TypeBall)orderBall);
            DelegateManager.minusHelper(TypeHelper.Replace);
            canvasController.Replace();
            spawnBall.DeleteBallNormal(positionChange);
            spawnBall.SetCantBack();
        }
        else
        {
            spawnBall.DeleteBallByPower(orderBall, positionChange);
        }
        // Clearing this delegate ends the pending choice once either helper has been applied.
        DelegateManager.ressetVarChoose = null;
    }
   public void SetTypeHelper(TypeHelper _typeHelper, int _postionChange,GameObject ballTrigger)
    {
        typeHelper = _typeHelper;
        if (typeHelper == TypeHelper.Power)
        {
            // Under Power, choosing the same position twice closes the picker. For example, with
            // positionChange at 3, a call with 3 plays Out, resets it to -1 and hides ballTrigger.
            // A call with 5 instead shows ballTrigger and stores 5.
            if (positionChange == _postionChange)
            {
                gameObject.GetComponent<Animator>().Play("Out");
                positionChange = -1;
                ballTrigger.SetActive(false);
                return;
            }
            else
            {
                ballTrigger.SetActive(true);
            }
        }
        positionChange = _postionChange;
        
    }
 
}
