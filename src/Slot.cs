using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One board cell. A tap selects the big ball on it, sends the selected ball here along a free
/// path, or, in replace mode, picks the ball to recolour.
/// </summary>
public class Slot : MonoBehaviour
{
    public int index;

    // Off while balls spawn or move, so the board takes no taps then.
    public static bool canMoveBall;
    // The last ball moved, walked back by undo.
    public static Ball ballBefore;
    // The slot picked for Replace.
    public static GameObject slotChoose;

    private SpawnBall spawnBall;

    public static void ResetSlot()
    {
        canMoveBall = false;
        ballBefore = null;
        slotChoose = null;
    }

    void OnMouseDown()
    {
        // Connect mode is handled by HelperConnect.
        if (CanvasController.connected)
        {
            return;
        }

        GameObject ballBig = GetBallBig();

        if (CanvasController.replaced)
        {
            if (canMoveBall && ballBig != null)
            {
                // Only one slot is marked at a time.
                if (slotChoose != null)
                {
                    slotChoose.GetComponent<Slot>().ResetSlotChoose();
                }
                slotChoose = gameObject;
                SpawnSlot.ChangeColorSlot(index / ConstantValue.NUMBER_SLOT_ONE_WAY, index % ConstantValue.NUMBER_SLOT_ONE_WAY, ConstantValue.COLOR_CHOOSE_CORRECT);
                DelegateManager.appearChooseBall(TypeHelper.Replace, index, gameObject);
            }
            return;
        }

        if (!canMoveBall)
        {
            return;
        }

        if (ballBig != null)
        {
            ballBig.GetComponentInChildren<Ball>().MouseDown();
        }
        else if (SpawnBall.markBall[index] == -1 && DelegateManager.ressetVarChoose != null)
        {
            // The selected ball registered its own reset, so it is the delegate's target.
            Ball ball = DelegateManager.ressetVarChoose.Target as Ball;
            if (ball == null || !IsOnBoard(ball))
            {
                return;
            }

            BFSAlgorithm.Instance.BFS(new Node(ball.GetPosition()), new Node(index));
            List<Node> path = BFSAlgorithm.Instance.GetResult();
            if (path.Count > 0)
            {
                canMoveBall = false;
                ballBefore = ball;
                // Move drops the selected look, so the ball is no longer chosen.
                DelegateManager.ressetVarChoose = null;
                // A copy: the shared search clears its list on the next search, and undo walks
                // this one back.
                ball.Move(new List<Node>(path));
            }
        }
    }

    /// <summary>
    /// The big ball on this slot is swapped for a new one of typeBall.
    /// </summary>
    public void ReplaceBall(TypeBall typeBall)
    {
        if (spawnBall == null)
        {
            spawnBall = GameObject.FindGameObjectWithTag("Spawn").GetComponent<SpawnBall>();
        }

        GameObject ballOld = GetBallBig();
        if (ballOld != null)
        {
            SpawnBall.listBallBig.Remove(ballOld);
            Destroy(ballOld);
        }

        GameObject goBall = spawnBall.SpawnBallBig(typeBall);
        goBall.transform.position = transform.position;
        Ball ball = goBall.GetComponentInChildren<Ball>();
        ball.Init(index, typeBall);
        ball.ChangeBig();
        SpawnBall.listBallBig.Add(goBall);
        SpawnBall.markBall[index] = (int)typeBall;
    }

    public void ResetSlotChoose()
    {
        SpawnSlot.ChangeColorSlot(index / ConstantValue.NUMBER_SLOT_ONE_WAY, index % ConstantValue.NUMBER_SLOT_ONE_WAY, Color.white);
    }

    /// <summary>
    /// The big ball standing on this slot, or null (bomb and power balls count too).
    /// </summary>
    private GameObject GetBallBig()
    {
        for (int i = 0; i < SpawnBall.listBallBig.Count; i++)
        {
            if (SpawnBall.listBallBig[i].GetComponentInChildren<Ball>().GetPosition() == index)
            {
                return SpawnBall.listBallBig[i];
            }
        }
        return null;
    }

    /// <summary>
    /// A shovelled ball stays selected while it flies off; it must not move.
    /// </summary>
    private bool IsOnBoard(Ball ball)
    {
        for (int i = 0; i < SpawnBall.listBallBig.Count; i++)
        {
            if (SpawnBall.listBallBig[i].GetComponentInChildren<Ball>() == ball)
            {
                return true;
            }
        }
        return false;
    }
}
