/*
 * While CanvasController.connected is set, lets the player draw a chain through neighbouring big
 * balls of one type and removes the chain on release. A mouse press on an occupied slot starts the
 * chain, and each frame with the button held extends or shortens it. On release, a chain of two or
 * more balls goes to SpawnBall.DeleleBallBig, one Connect helper is spent and connect mode is
 * turned off. lsSlot and lsBallBig grow together, while lsBars holds one bar per link and so has
 * one entry fewer; all three lists are cleared on every release.
 */
using UnityEngine;
using System.Collections.Generic;
public class HelperConnect : MonoBehaviour 
{
    public GameObject preBar;
    public SpawnBall spawnBall;
    public CanvasController canvasController;
    private Vector3 fingerStartPos;
    private Collider2D slotStart;
    private List<GameObject> lsSlot;
    private List<GameObject> lsBallBig;
    private List<GameObject> lsBars;
    private int xSlotCurrentTouch;
    private int ySlotCurrentTouch;
    private int typeBallConnect;
    private bool isTouched;
    public SoundManager soundManager;
	void Start () 
    {
        lsSlot = new List<GameObject>();
        lsBallBig = new List<GameObject>();
        lsBars = new List<GameObject>();
	}
	void Update () 
    {
        if (!CanvasController.connected)
        {
            return;
        }
        // Drag handling runs before the press check, so on the press frame isTouched is still
        // false and only the start of the chain is recorded.
        if (isTouched)
        {
            fingerStartPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 6f));
            Collider2D collider = Physics2D.OverlapPoint(fingerStartPos, 1 << LayerMask.NameToLayer("Slot"));
            if (collider)
            {
                GameObject tranSlot = collider.gameObject;
                // Nothing changes while the pointer stays on the chain's last slot.
                if (tranSlot != lsSlot[lsSlot.Count - 1])
                {
                    // Moving back onto the second-to-last slot undoes the last link: its slot,
                    // ball and bar are dropped and the chain resumes from that slot.
                    if (lsSlot.Count > 1 && tranSlot == lsSlot[lsSlot.Count - 2])
                    {
                        lsSlot.RemoveAt(lsSlot.Count - 1);
                        lsBallBig.RemoveAt(lsBallBig.Count - 1);
                        GameObject barLast = lsBars[lsBars.Count - 1];
                        lsBars.Remove(barLast);
                        Destroy(barLast);
                        //---- set value for xStart and yStart
                        string nameSlot = tranSlot.gameObject.name;
                        // Resuming from the kept slot means the next adjacency check is made
                        // against it.
                        xSlotCurrentTouch = (int)System.Char.GetNumericValue(nameSlot[1]);
                        ySlotCurrentTouch = (int)System.Char.GetNumericValue(nameSlot[2]);
                    }
                    else
                    {   // bỏ qua những slot đã được touch
                        bool isContain = false;
                        // The loop stops before the last slot, which the outer check has already
                        // excluded.
                        for (int i = 0; i < lsSlot.Count - 1; i++)
                        {
                            if (tranSlot == lsSlot[i])
                            {
                                isContain = true;
                            }
                        }
                        if (!isContain)
                        {
                            string nameSlot = tranSlot.gameObject.name;
                            int x = (int)System.Char.GetNumericValue(nameSlot[1]);
                            int y = (int)System.Char.GetNumericValue(nameSlot[2]);
                            // Accepts only the eight neighbours of the chain's current end; for
                            // example, from (2,3) the slot (3,4) passes and (4,3) fails.
                            if (x - 1 <= xSlotCurrentTouch && x + 1 >= xSlotCurrentTouch && y - 1 <= ySlotCurrentTouch && y + 1 >= ySlotCurrentTouch)
                            {
                                GameObject ballBig = GetBallBig(x * ConstantValue.NUMBER_SLOT_ONE_WAY + y);
                                if (ballBig != null)
                                {
                                    //---- add ballBig for listBallBig
                                    if (ballBig.GetComponentInChildren<Ball>().GetTypeBall() == typeBallConnect)
                                    {
                                        lsSlot.Add(tranSlot);
                                        lsBallBig.Add(ballBig);
                                        // The bar sits on the new ball and is turned toward the
                                        // previous end by GetDirection.
                                        float angle = GetDirection(x, y, xSlotCurrentTouch, ySlotCurrentTouch);
                                        GameObject bar = Instantiate(preBar, ballBig.transform.position, Quaternion.Euler(0f, 0f, angle)) as GameObject;
                                        lsBars.Add(bar);
                                        bar.GetComponent<Bars>().SetUpBar(typeBallConnect);
                                        //---- set value for xSlotCurrentTouch and ySlotCurrentTouch
                                        xSlotCurrentTouch = x;
                                        ySlotCurrentTouch = y;

                                        soundManager.SoundConnect();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        
        if (Input.GetMouseButtonDown(0))
        {
            fingerStartPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 6f));
            slotStart = Physics2D.OverlapPoint(fingerStartPos, 1 << LayerMask.NameToLayer("Slot"));
            // A press on a slot with no big ball still sets slotStart, which makes the release
            // play the wrong-connect sound.
            if (slotStart != null)
            {
                string nameSlot = slotStart.gameObject.name;
                xSlotCurrentTouch = (int)System.Char.GetNumericValue(nameSlot[1]);
                ySlotCurrentTouch = (int)System.Char.GetNumericValue(nameSlot[2]);
                GameObject ballBig = GetBallBig(xSlotCurrentTouch * ConstantValue.NUMBER_SLOT_ONE_WAY + ySlotCurrentTouch);
                if (ballBig != null)
                {
                    lsSlot.Add(slotStart.gameObject);
                    lsBallBig.Add(ballBig);
                    // The first ball's type is the one every later link must match.
                    typeBallConnect = ballBig.GetComponentInChildren<Ball>().GetTypeBall();
                    isTouched = true;

                    soundManager.SoundConnect();
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            isTouched = false;
            // A single ball is not a chain; with one ball lsBars is empty, so there is nothing to
            // destroy.
            if (lsBallBig.Count > 1)
            {
                spawnBall.DeleleBallBig(lsBallBig);
                for (int i = 0; i < lsBars.Count; i++)
                {
                    Destroy(lsBars[i]);
                }
                spawnBall.SetCantBack();
                DelegateManager.minusHelper(TypeHelper.Connect);
                canvasController.DisableConnect();
            }
            else if(slotStart != null)
            {
                soundManager.SoundConnectWrong();
            }
            slotStart = null;
            lsSlot.Clear();
            lsBars.Clear();
            lsBallBig.Clear();
        }
	}

    /// <summary>
    /// Scans SpawnBall.listBallBig in order and returns the first big ball at that slot index, or
    /// null if none matches.
    /// </summary>
    public GameObject GetBallBig(int positionCheck)
    {
        GameObject ballBig = null;
        for (int i = 0; i < SpawnBall.listBallBig.Count; i++)
        {
            ballBig = SpawnBall.listBallBig[i];
            if (ballBig.GetComponentInChildren<Ball>().GetPosition() == positionCheck)
            {
                return ballBig;
            }
        }

        return null;
    }

    /// <summary>
    /// Gives the z rotation in degrees for a bar at (xLast, yLast) pointing at (xCurrent,
    /// yCurrent); for example, a new slot (3,4) after (2,3) has y 3 &lt; 4 and x 2 &lt; 3, so the
    /// result is 135.
    /// </summary>
    public float GetDirection(int xLast, int yLast, int xCurrent, int yCurrent)
    {
        if (yCurrent > yLast)
        {
            if (xCurrent < xLast)
            {
                return 45f;
            }
            else if (xCurrent == xLast)
            {
                return 0f;
            }
            else
            {
                return -45f;
            }
        }
        else if (yCurrent == yLast)
        {
            if (xCurrent < xLast)
            {
                return 90f;
            }
            else
            {
                return -90f;
            }
        }
        else
        {
            if (xCurrent < xLast)
            {
                return 135f;
            }
            else if (xCurrent == xLast)
            {
                return 180f;
            }
            else
            {
                return -135f;
            }
        }
    }
}
