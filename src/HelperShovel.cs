/*
 * Lets the player drag a shovel onto the board to knock one big ball off. Every handler does
 * nothing while replace or connect mode is on, and acts only while at least one Shovel helper is
 * left; with none, OnBeginDrag opens the buy panel instead. OnDrag highlights the slot under the
 * shovel in the same way as the other drag helpers. OnEndDrag flings the ball away with physics,
 * frees its slot, scores a point and spends the helper.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using System.Collections.Generic;
public class HelperShovel : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler 
{
    private Transform tranDragFruit;
    public GameObject preHepl;
    private GameObject help;
    private Transform tranHelp;
    private int colDragCurrent;
    private int rowDragHelp;
    private ManagerPlayerPref managerPlayerPref;
    public SoundManager soundManager;
    public SpawnBall spawnBall;
    public CanvasController canvasController;
    public PnGuild pnGuild;
    void Start()
    {
        managerPlayerPref = ManagerPlayerPref.Instance;
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Only the begin handler shows the guide panel; the other two handlers just return.
        if (CanvasController.replaced || CanvasController.connected)
        {
            pnGuild.Guild(TypeGuild.GuildCantUseHelper);
            return;
        }
        if (managerPlayerPref.GetNumberHelper(TypeHelper.Shovel) > 0)
        {
            soundManager.HelperClick();
            help = Instantiate(preHepl) as GameObject;
            tranHelp = help.transform;
            tranHelp.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 6f));
        }
        else
        {
			canvasController.SetUpPnAskBuy(TypeHelper.Shovel);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (CanvasController.replaced || CanvasController.connected)
        {
            return;
        }
        // Repeating the count check skips drags for which OnBeginDrag made no shovel.
        if (managerPlayerPref.GetNumberHelper(TypeHelper.Shovel) > 0)
        {
            Collider2D collider = Physics2D.OverlapPoint(tranHelp.position, 1 << LayerMask.NameToLayer("Slot"));
            if (collider)
            {
                string nameSlot = collider.gameObject.name;
                SpawnSlot.ChangeColorSlot(colDragCurrent, rowDragHelp, Color.white);
                colDragCurrent = (int)System.Char.GetNumericValue(nameSlot[1]);
                rowDragHelp = (int)System.Char.GetNumericValue(nameSlot[2]);
                if (SpawnBall.markBall[colDragCurrent * ConstantValue.NUMBER_SLOT_ONE_WAY + rowDragHelp] == -1)
                {
                    SpawnSlot.ChangeColorSlot(colDragCurrent, rowDragHelp, ConstantValue.COLOR_CHOOSE_ERROR);
                }
                else
                {
                    SpawnSlot.ChangeColorSlot(colDragCurrent, rowDragHelp, ConstantValue.COLOR_CHOOSE_CORRECT);
                }
            }
            else
            {
                SpawnSlot.ChangeColorSlot(colDragCurrent, rowDragHelp, Color.white);
            }
            tranHelp.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 6f));
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (CanvasController.replaced || CanvasController.connected)
        {
            return;
        }
        if (managerPlayerPref.GetNumberHelper(TypeHelper.Shovel) > 0)
        {
            // Destroy is deferred to the end of the frame, so tranHelp.position below can still be
            // read.
            Destroy(help);
            SpawnSlot.ChangeColorSlot(colDragCurrent, rowDragHelp, Color.white);
            Collider2D collider = Physics2D.OverlapPoint(tranHelp.position, 1 << LayerMask.NameToLayer("Slot"));
            // The slot index is the last one OnDrag hit; the collider only proves that the drop
            // landed on some slot.
            if (collider && SpawnBall.markBall[colDragCurrent * ConstantValue.NUMBER_SLOT_ONE_WAY + rowDragHelp] != -1)
            {
                Ball ball = null;
                GameObject ballBig = null;
                for (int i = 0; i < SpawnBall.listBallBig.Count; i++)
                {
                    ballBig = SpawnBall.listBallBig[i];
                    ball = ballBig.GetComponentInChildren<Ball>();
                    if (ball.GetPosition() == colDragCurrent * ConstantValue.NUMBER_SLOT_ONE_WAY + rowDragHelp)
                    {
                        // Adding a Rigidbody2D hands the ball to physics, and the force throws it
                        // up and to the left.
                        ballBig.AddComponent<Rigidbody2D>().AddForce(new Vector2(-70f, 200f));
                        ball.ActiveTrail();
                        // The slot is freed and the ball is taken out of listBallBig at once, so
                        // later scans ignore it while it is still falling; the break is needed
                        // because the list has just shrunk.
                        SpawnBall.markBall[ball.GetPosition()] = -1;
                        SpawnBall.listBallBig.RemoveAt(i);
                        StartCoroutine(DeleteBall(ballBig));

                        canvasController.SetScore(1);
                        break;
                    }
                }
                // These run once the slot is marked occupied, whether or not the scan found a
                // ball.
                soundManager.HelperCant();
                spawnBall.SetCantBack();
                DelegateManager.minusHelper(TypeHelper.Shovel);
            }
        }
    }

    IEnumerator DeleteBall(GameObject ballDelete)
    {
        // Gives the ball 1.5 seconds of flight before it is removed.
        yield return new WaitForSeconds(1.5f);
        Destroy(ballDelete);
    }
}
