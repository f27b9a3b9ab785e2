/*
 * Runs the board of a ball-matching game on a square grid of slots. It places balls at random free
 * slots, grows the three small preview balls into big ones after a move that clears nothing, and
 * removes lines of five or more, 3x3 blasts and same-type sweeps. State is shared through the
 * static markBall grid, which holds each big ball's type or -1, and the static lists of big and
 * small ball GameObjects. A normal turn runs DeleteBallNormal, then SpawnNewBall if nothing
 * cleared, then SpawnBallSmall, which sets Slot.canMoveBall back to true. SpawnNewBall snapshots
 * the preview balls so BackGame can undo that turn once, and any clear turns undo off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpawnBall : MonoBehaviour
{
    /// <summary>
    /// Prefabs indexed by type: 0 to 6 are the random spawn types, 7 is the Boom ball and 8 the
    /// Power ball.
    /// </summary>
    public GameObject[] balls;
    public GameObject preLightning;
    /// <summary>
    /// Parent transform given to every ball this class instantiates.
    /// </summary>
    public Transform _diamin;

    /// <summary>
    /// Big balls currently on the board. Their Ball positions are what RandomLocation treats as
    /// occupied and what the delete methods search.
    /// </summary>
    public static List<GameObject> listBallBig;
    public static List<GameObject> listBallSmall;
    /// <summary>
    /// Row-major grid indexed x * NUMBER_SLOT_ONE_WAY + y, with -1 for empty. Small balls are never
    /// written here, so line checks treat their slots as empty.
    /// </summary>
    public static int[] markBall;

    /// <summary>
    /// Indexed by the spawn loop counter 0 to 2, so at least three transforms with a ParticleSystem
    /// are needed.
    /// </summary>
    public Transform[] effectSpawn;
    public GameObject effectExplosion;

    /// <summary>
    /// GameObjects that SpawnNewBall grew from small to big on the last turn; BackGame shrinks
    /// these same objects back.
    /// </summary>
    List<GameObject> listBallSmallBefore;
    /// <summary>
    /// True only after a move that cleared no line. iUndo's colour and raycastTarget are kept in
    /// step with it.
    /// </summary>
    bool canBack = false;
    public Image iUndo;

    public CanvasController canvasController;
    public SoundManager soundManager;
    public PnGuild pnGuild;
    ManagerPlayerPref managerPlayerPref;

    public PnAskPlayContinue pnAskPlayContinue;

    public GameObject pnFade;


    // Use this for initialization
    void Start()
    {
        // The static collections are rebuilt on every Start, so anything left from an earlier
        // board is dropped here.
        listBallBig = new List<GameObject>();
        listBallSmall = new List<GameObject>();
        listBallSmallBefore = new List<GameObject>();

        // Every slot starts empty (-1); types begin at 0, so -1 never matches a ball in line
        // checks.
        markBall = new int[ConstantValue.NUMBER_SLOT_ONE_WAY * ConstantValue.NUMBER_SLOT_ONE_WAY];
        for (int i = 0; i < markBall.Length; i++)
        {
            markBall[i] = -1;
        }

        managerPlayerPref = ManagerPlayerPref.Instance;

        // A saved game shows the continue prompt; otherwise a fresh board spawns after a
        // two-second delay.
        bool statePlayContinue = managerPlayerPref.GetStatePlayContinue();
        if (statePlayContinue)
        {
            StartCoroutine(PlayContinue());
        }
        else
        {
            StartCoroutine(Spawn(2));
        }
    }

    /// <summary>
    /// Only shows the continue panel and fade after 1.5 seconds. Restoring the saved board is done
    /// by SpawnByLoad.
    /// </summary>
    public IEnumerator PlayContinue()
    {
        yield return new WaitForSeconds(1.5f);
        pnAskPlayContinue.ActiveGo();
        pnFade.SetActive(true);
    }

    /// <summary>
    /// Rebuilds a saved board. Big balls are marked in markBall and grown, while small balls are
    /// only listed and get a spawn effect.
    /// </summary>
    public void SpawnByLoad()
    {
        canvasController.SetScore(managerPlayerPref.GetScoreCurrent());

        List<AttributeBall> listBig = managerPlayerPref.LoadBallBig();
        List<AttributeBall> listSmall = managerPlayerPref.LoadBallSmall();

        int _position;
        int _typeBall;
        GameObject goBall;
        Vector3 posSlot;

        for (int i = 0; i < listBig.Count; i++)
        {
            _position = listBig[i].position;
            _typeBall = listBig[i].typeBall;
            markBall[_position] = _typeBall;
            posSlot = SpawnSlot.slot[_position].transform.position;
            goBall = Instantiate(balls[_typeBall], posSlot, Quaternion.identity) as GameObject;
            goBall.transform.parent = _diamin;
            Ball ball = goBall.GetComponentInChildren<Ball>();
            ball.Init(_position, (TypeBall)_typeBall);
            ball.ChangeBig();
            listBallBig.Add(goBall);
        }

        // Reads exactly three saved small-ball entries, pairing each with effectSpawn[i].
        for (int i = 0; i < 3; i++)
        {
            _position = listSmall[i].position;
            _typeBall = listSmall[i].typeBall;
            posSlot = SpawnSlot.slot[_position].transform.position;
            effectSpawn[i].position = posSlot;
            effectSpawn[i].GetComponent<ParticleSystem>().Play();
            goBall = Instantiate(balls[_typeBall], posSlot, Quaternion.identity) as GameObject;
            goBall.transform.parent = _diamin;
            goBall.GetComponentInChildren<Ball>().Init(_position, (TypeBall)_typeBall);
            listBallSmall.Add(goBall);
        }

        // Loading ends with the player allowed to move, like the end of SpawnBallSmall.
        Slot.canMoveBall = true;
    }

    public void SpawnNormal()
    {
        // Sets the exp value from the current score before a new board is spawned with no delay.
        managerPlayerPref.SetNumberExp(managerPlayerPref.GetScoreCurrent());
        StartCoroutine(Spawn(0));
    }

    /// <summary>
    /// Places three big balls at random free slots, then chains into SpawnBallSmall for the three
    /// previews.
    /// </summary>
    public IEnumerator Spawn(float timeWait)
    {
        yield return new WaitForSeconds(timeWait);

        int _position;
        int typeBall;

        for (int i = 0; i < 3; i++)
        {
            _position = RandomLocation();
            // The integer Random.Range excludes its upper bound, so types are 0 to 6 and Boom or
            // Power never spawn at random.
            typeBall = UnityEngine.Random.Range(0, 7);

            markBall[_position] = typeBall;

            Vector3 posSlot = SpawnSlot.slot[_position].transform.position;
            GameObject goBall = Instantiate(balls[typeBall], posSlot, Quaternion.identity) as GameObject;
            goBall.transform.parent = _diamin;

            Ball ball = goBall.GetComponentInChildren<Ball>();
            ball.Init(_position, (TypeBall)typeBall);
            ball.ChangeBig();

            // Adding to listBallBig inside the loop keeps the next RandomLocation call from
            // picking the same slot.
            listBallBig.Add(goBall);
        }

        StartCoroutine(SpawnBallSmall());
    }

    /// <summary>
    /// Places up to three small balls at free slots, waiting one frame after the spawn effect and
    /// one after each instantiation.
    /// </summary>
    IEnumerator SpawnBallSmall()
    {
        int _position;
        int typeBall;
        GameObject goBall;
        Vector3 posSlot;
        for (int i = 0; i < 3; i++)
        {
            _position = RandomLocation();

            if (_position == 100)
            {
                canvasController.GameOver();
                break;
            }

            typeBall = UnityEngine.Random.Range(0, 7);
            posSlot = SpawnSlot.slot[_position].transform.position;
            effectSpawn[i].position = posSlot;
            effectSpawn[i].GetComponent<ParticleSystem>().Play();
            yield return null;


            goBall = Instantiate(balls[typeBall], posSlot, Quaternion.identity) as GameObject;
            goBall.transform.parent = _diamin;

            goBall.GetComponentInChildren<Ball>().Init(_position, (TypeBall)typeBall);

            listBallSmall.Add(goBall);
            yield return null;

        }
        Slot.canMoveBall = true;
    }

    public void SpawnNewBall()
    {

        // The snapshot must be taken before the loop below empties listBallSmall, so BackGame can
        // find these objects later.
        listBallSmallBefore.Clear();
        listBallSmallBefore.AddRange(listBallSmall);

        Ball ball = null;
        // Walks backwards so RemoveAt(i) does not shift entries that have not been visited yet.
        for (int i = listBallSmall.Count - 1; i >= 0; i--)
        {
            ball = listBallSmall[i].GetComponentInChildren<Ball>();
            ball.ChangeBig();
            markBall[ball.GetPosition()] = ball.GetTypeBall();

            listBallBig.Add(listBallSmall[i]);
            listBallSmall.RemoveAt(i);
        }

        StartCoroutine(SpawnBallSmall());
    }

    /// <summary>
    /// Returns an unpositioned ball with no Init call and not added to any list; the caller must do
    /// that.
    /// </summary>
    public GameObject SpawnBallBig(TypeBall typeBall)
    {
        GameObject go = Instantiate(balls[(int)typeBall]);
        go.transform.parent = _diamin;
        return go;
    }

    /// <summary>
    /// Picks a uniformly random slot not held by a big or small ball. For example, with 81 slots
    /// and 78 taken, it chooses among the remaining 3. It returns 100 when none are free.
    /// </summary>
    public int RandomLocation()
    {
        List<int> list = new List<int>();
        for (int i = 0; i < ConstantValue.NUMBER_SLOT_ONE_WAY * ConstantValue.NUMBER_SLOT_ONE_WAY; i++)
        {
            list.Add(i);
        }

        List<int> posBallInBallBig = new List<int>();
        for (int i = 0; i < listBallBig.Count; i++)
        {
            posBallInBallBig.Add(listBallBig[i].GetComponentInChildren<Ball>().GetPosition());
        }
        list.RemoveAll(i => posBallInBallBig.Contains(i));

        List<int> posBallInBallSmall = new List<int>();
        for (int i = 0; i < listBallSmall.Count; i++)
        {
            posBallInBallSmall.Add(listBallSmall[i].GetComponentInChildren<Ball>().GetPosition());
        }
        list.RemoveAll(i => posBallInBallSmall.Contains(i));

        if (list.Count == 0)
        {
            return 100;
        }
        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    /// <summary>
    /// Called with the slot a ball has just moved to. It counts same-type neighbours in the four
    /// line directions, clears each line that reaches five with the moved ball, and otherwise ends
    /// the turn by spawning.
    /// </summary>
    public void DeleteBallNormal(int position)
    {
        List<int> ballRow = new List<int>();
        List<int> ballCol = new List<int>();
        List<int> ballCross1 = new List<int>();
        List<int> ballCross2 = new List<int>();

        // x is the row index and y the column index of the slot.
        int x = position / ConstantValue.NUMBER_SLOT_ONE_WAY;
        int y = position % ConstantValue.NUMBER_SLOT_ONE_WAY;

        // ballRow walks along x with y fixed, ballCol along y with x fixed, ballCross1 on the
        // (x-1,y+1)/(x+1,y-1) diagonal and ballCross2 on the other diagonal. Each loop stops at
        // the edge or at the first different mark.
        for (int i = x - 1; i >= 0 && markBall[i * ConstantValue.NUMBER_SLOT_ONE_WAY + y] == markBall[position]; i--)
        {
            ballRow.Add(i * ConstantValue.NUMBER_SLOT_ONE_WAY + y);
        }

        for (int i = x + 1; i < ConstantValue.NUMBER_SLOT_ONE_WAY && markBall[i * ConstantValue.NUMBER_SLOT_ONE_WAY + y] == markBall[position]; i++)
        {
            ballRow.Add(i * ConstantValue.NUMBER_SLOT_ONE_WAY + y);
        }

        for (int i = y - 1; i >= 0 && markBall[x * ConstantValue.NUMBER_SLOT_ONE_WAY + i] == markBall[position]; i--)
        {
            ballCol.Add(x * ConstantValue.NUMBER_SLOT_ONE_WAY + i);
        }

        for (int i = y + 1; i < ConstantValue.NUMBER_SLOT_ONE_WAY && markBall[x * ConstantValue.NUMBER_SLOT_ONE_WAY + i] == markBall[position]; i++)
        {
            ballCol.Add(x * ConstantValue.NUMBER_SLOT_ONE_WAY + i);
        }

        for (int i = x - 1, j = y + 1; i >= 0 && j < ConstantValue.NUMBER_SLOT_ONE_WAY && markBall[i * ConstantValue.NUMBER_SLOT_ONE_WAY + j] == markBall[position]; i--, j++)
        {
            ballCross1.Add(i * ConstantValue.NUMBER_SLOT_ONE_WAY + j);
        }

        for (int i = x + 1, j = y - 1; i < ConstantValue.NUMBER_SLOT_ONE_WAY && j >= 0 && markBall[i * ConstantValue.NUMBER_SLOT_ONE_WAY + j] == markBall[position]; i++, j--)
        {
            ballCross1.Add(i * ConstantValue.NUMBER_SLOT_ONE_WAY + j);
        }

        for (int i = x - 1, j = y - 1; i >= 0 && j >= 0 && markBall[i * ConstantValue.NUMBER_SLOT_ONE_WAY + j] == markBall[position]; i--, j--)
        {
            ballCross2.Add(i * ConstantValue.NUMBER_SLOT_ONE_WAY + j);
        }

        for (int i = x + 1, j = y + 1; i <= 8 && j < ConstantValue.NUMBER_SLOT_ONE_WAY && markBall[i * ConstantValue.NUMBER_SLOT_ONE_WAY + j] == markBall[position]; i++, j++)
        {
            ballCross2.Add(i * ConstantValue.NUMBER_SLOT_ONE_WAY + j);
        }

        bool canDelete = false;

        // The counts exclude the moved ball, hence the +1. Four matching neighbours plus the moved
        // ball make five.
        if (ballRow.Count + 1 >= 5)
        {
            canDelete = true;
            deleteBallInListBall(ballRow);
        }

        if (ballCol.Count + 1 >= 5)
        {
            canDelete = true;
            deleteBallInListBall(ballCol);
        }

        if (ballCross1.Count + 1 >= 5)
        {
            canDelete = true;
            deleteBallInListBall(ballCross1);
        }

        if (ballCross2.Count + 1 >= 5)
        {
            canDelete = true;
            deleteBallInListBall(ballCross2);
        }

        if (canDelete)
        {
            // A clear cannot be undone, so undo is turned off.
            canBack = false;
            iUndo.color = ConstantValue.COLOR_CANT_UNDO;
            iUndo.raycastTarget = false;

            Ball ball = null;

			soundManager.SoundExplosion();

			// The removed ball's world position is kept so a Boom or Power ball can appear in the
			// same place.
			Vector3 posCreateBallFiller = Vector3.zero;
            for (int i = 0; i < listBallBig.Count; i++)
            {
                ball = listBallBig[i].GetComponentInChildren<Ball>();
                if (ball.GetPosition() == position)
                {
                    Instantiate(effectExplosion, listBallBig[i].transform.position, Quaternion.identity);

                    posCreateBallFiller = listBallBig[i].transform.position;

                    Destroy(listBallBig[i]);
                    listBallBig.RemoveAt(i);

                    break;
                }
            }

            markBall[position] = -1;

            DelegateManager.ressetVarChoose = null;

            // A direction count of 5 means six in a line and gives a Boom ball. Counts of 6 or
            // more give Power only if no direction has exactly 5, because Boom is checked first.
            if (ballRow.Count == 5 || ballCol.Count == 5 || ballCross1.Count == 5 || ballCross2.Count == 5)
            {
                GameObject go = Instantiate(balls[7], posCreateBallFiller, Quaternion.identity) as GameObject;
                go.transform.parent = _diamin;
                go.GetComponentInChildren<Ball>().Init(position, TypeBall.Boom);
                listBallBig.Add(go);
            }
            else if (ballRow.Count >= 6 || ballCol.Count >= 6 || ballCross1.Count >= 6 || ballCross2.Count >= 6)
            {
                GameObject go = Instantiate(balls[8], posCreateBallFiller, Quaternion.identity) as GameObject;
                go.transform.parent = _diamin;
                go.GetComponentInChildren<Ball>().Init(position, TypeBall.Power);
                listBallBig.Add(go);

            }


            // Shows the eat guide until it has been marked as used.
            if (!ManagerPlayerPref.Instance.IsUsedGuild(TypeGuild.GuildPlay2))
            {
                StartCoroutine(canvasController.GuildEat());
            }

            // After a clear no new balls spawn, and the player moves again at once.
            Slot.canMoveBall = true;
        }
        else
        {
            // No line was made, so previews grow and new ones spawn, and this turn becomes
            // undoable.
            SpawnNewBall();
            canBack = true;
            iUndo.color = ConstantValue.COLOR_CAN_UNDO;
			iUndo.raycastTarget = true;
        }


    }

    /// <summary>
    /// Clears the 3x3 block around posBoom. The offsets ±10, ±9, ±8 and ±1 assume a row width of 9.
    /// </summary>
    public void DeleteBallByBoom(int posBoom)
    {
        List<int> posDelete = new List<int>();

        int x = posBoom / ConstantValue.NUMBER_SLOT_ONE_WAY;
        int y = posBoom % ConstantValue.NUMBER_SLOT_ONE_WAY;

        posDelete.Add(posBoom - 10);
        posDelete.Add(posBoom - 9);
        posDelete.Add(posBoom - 8);
        posDelete.Add(posBoom - 1);
        posDelete.Add(posBoom + 1);
        posDelete.Add(posBoom + 8);
        posDelete.Add(posBoom + 9);
        posDelete.Add(posBoom + 10);

        // Edge rows and columns drop the neighbours that would wrap or leave the grid. For a
        // corner with posBoom 0, only +1, +9 and +10 remain, plus the centre.
        if (x == 0)
        {
            posDelete.Remove(posBoom - 10);
            posDelete.Remove(posBoom - 9);
            posDelete.Remove(posBoom - 8);
            Debug.Log("aaaaaaaaaaaaaaaaaaaaaaaaaaa");
        }
        else if (x == ConstantValue.NUMBER_SLOT_ONE_WAY - 1)
        {
            posDelete.Remove(posBoom + 10);
            posDelete.Remove(posBoom + 9);
            posDelete.Remove(posBoom + 8);
            Debug.Log("bbbbbbbbbbbbbbbbbbbbbbbbb");
        }

        if (y == 0)
        {
            posDelete.Remove(posBoom - 1);
            // Remove on an offset already dropped by the row check does nothing, so corners are
            // handled by the two checks together.
            posDelete.Remove(posBoom - 10);
            posDelete.Remove(posBoom + 8);
            Debug.Log("cccccccccccccccccccccccccccc");
        }
        else if (y == ConstantValue.NUMBER_SLOT_ONE_WAY - 1)
        {
            posDelete.Remove(posBoom - 8);
            posDelete.Remove(posBoom + 1);
            posDelete.Remove(posBoom + 10);
            Debug.Log("dddddddddddddddddddddd");
        }

        Debug.Log(x + "  " + y);

        // The Boom ball itself is added last so it is destroyed with the block.
        posDelete.Add(posBoom);

        soundManager.SoundExplosion();

        deleteBallInListBall(posDelete);
        SetCantBack();

        Slot.canMoveBall = true;
    }

    /// <summary>
    /// Destroys the big ball at each listed slot with one SetScore(1) per ball found, then one more
    /// SetScore(1) per call. A line of five therefore gives four per-ball calls plus one.
    /// </summary>
    void deleteBallInListBall(List<int> listLocationBall)
    {
        for (int i = 0; i < listLocationBall.Count; i++)
        {
            int position = listLocationBall[i];

            Ball ball = null;
            for (int j = 0; j < listBallBig.Count; j++)
            {
                ball = listBallBig[j].GetComponentInChildren<Ball>();
                if (ball.GetPosition() == position)
                {
                    canvasController.SetScore(1);

                    Instantiate(effectExplosion, listBallBig[j].transform.position, Quaternion.identity);

                    Destroy(listBallBig[j]);
                    listBallBig.RemoveAt(j);

                    break;
                }
            }

            // The slot is cleared in markBall even when no big ball was found there.
            markBall[position] = -1;


        }

        canvasController.SetScore(1);

        DelegateManager.ressetVarChoose = null;
    }

    /// <summary>
    /// Destroys the given big balls and scores their count in one call. It empties the caller's
    /// list, so that list cannot be reused afterwards.
    /// </summary>
    public void DeleleBallBig(List<GameObject> lsBallDestroy)
    {
        soundManager.SoundExplosion();

        canvasController.SetScore(lsBallDestroy.Count);
        GameObject go;
        for (int i = lsBallDestroy.Count - 1; i >= 0; i--)
        {
            go = lsBallDestroy[i];

            markBall[go.GetComponentInChildren<Ball>().GetPosition()] = -1;

            Instantiate(effectExplosion, go.transform.position, Quaternion.identity);
            listBallBig.Remove(go);
            Destroy(go);

            lsBallDestroy.RemoveAt(i);
        }

        DelegateManager.ressetVarChoose = null;
    }

    /// <summary>
    /// Finds the Power ball at positionPower, draws a lightning arc to every big ball of the chosen
    /// type, and deletes them all one second later.
    /// </summary>
    public void DeleteBallByPower(int typeBall, int positionPower)
    {
        Ball ball = null;

        GameObject goPower = null;
        for (int i = 0; i < listBallBig.Count; i++)
        {
            ball = listBallBig[i].GetComponentInChildren<Ball>();
            // Type 8 is Power. If several match, the last one in the list is used.
            if (ball.GetTypeBall() == 8 && ball.GetPosition() == positionPower)
            {
                goPower = listBallBig[i];
            }
        }

        soundManager.SoundPower();

        GameObject go;

        List<GameObject> list = new List<GameObject>();

        for (int i = 0; i < listBallBig.Count; i++)
        {


            ball = listBallBig[i].GetComponentInChildren<Ball>();
            if (ball.GetTypeBall() == typeBall)
            {

                // One arc per target, from the Power ball to that ball.
                go = Instantiate<GameObject>(preLightning);

                ArcReactor_Arc arc = go.GetComponent<ArcReactor_Arc>();

                arc.shapeTransforms[0] = goPower.transform;
                arc.shapeTransforms[1] = listBallBig[i].transform;

                list.Add(listBallBig[i]);
            }
        }

        SetCantBack();
        StartCoroutine(DeleteBallPower(list, goPower));
    }

    /// <summary>
    /// The targets stay in listBallBig and markBall during the one-second wait. The Power ball is
    /// removed after them, without scoring.
    /// </summary>
    IEnumerator DeleteBallPower(List<GameObject> lsBallDelete, GameObject power)
    {
        yield return new WaitForSeconds(1);


        soundManager.SoundExplosion();
        DeleleBallBig(lsBallDelete);

        markBall[power.GetComponentInChildren<Ball>().GetPosition()] = -1;
        listBallBig.Remove(power);
        Destroy(power);
    }

    /// <summary>
    /// Undoes the last non-clearing turn once, spending an Undo helper. If none are left, it opens
    /// the buy prompt instead.
    /// </summary>
    public void BackGame()
    {
        // Undo is refused whenever either CanvasController flag is set.
        if (CanvasController.replaced || CanvasController.connected)
        {
            pnGuild.Guild(TypeGuild.GuildCantUseHelper);
            return;
        }


        if (canBack)
        {
            if (ManagerPlayerPref.Instance.GetNumberHelper(TypeHelper.Undo) > 0)
            {
                DelegateManager.minusHelper.Invoke(TypeHelper.Undo);
                soundManager.HelperClick();
                Slot.canMoveBall = true;
                canBack = false;
                iUndo.color = ConstantValue.COLOR_CANT_UNDO;
                iUndo.raycastTarget = false;

                Ball ball1, ball2;

                // Grown balls are matched by position, which has not changed since they grew in
                // place.
                for (int i = 0; i < listBallSmallBefore.Count; i++)
                {
                    ball1 = listBallSmallBefore[i].GetComponentInChildren<Ball>();
                    for (int j = listBallBig.Count - 1; j >= 0; j--)
                    {
                        ball2 = listBallBig[j].GetComponentInChildren<Ball>();
                        if (ball1.GetPosition() == ball2.GetPosition())
                        {
                            markBall[ball2.GetPosition()] = -1;

                            // Removed from the big list but not destroyed; the same objects are
                            // put back as small balls below.
                            listBallBig.RemoveAt(j);
                            break;
                        }
                    }
                }

                // The previews spawned after the last move are destroyed and replaced by the
                // restored ones.
                for (int i = 0; i < listBallSmall.Count; i++)
                {
                    Destroy(listBallSmall[i]);
                }
                listBallSmall.Clear();
                listBallSmall.AddRange(listBallSmallBefore);
                for (int i = 0; i < listBallSmall.Count; i++)
                {
                    listBallSmall[i].GetComponentInChildren<Ball>().ChangeSmall();
                }

                // Sends the moved ball back to where it came from.
                Slot.ballBefore.MoveBack();
            }
            else
            {
                canvasController.SetUpPnAskBuy(TypeHelper.Undo);
            }

        }

    }

    /// <summary>
    /// Same undo-off step as in DeleteBallNormal, used after Boom and Power clears.
    /// </summary>
    public void SetCantBack()
    {
        canBack = false;
        iUndo.color = ConstantValue.COLOR_CANT_UNDO;
        iUndo.raycastTarget = false;
    }

    /// <summary>
    /// Clears only the static lists. markBall and the ball GameObjects are left as they are.
    /// </summary>
    public static void ResetSpawnBall()
    {
        listBallBig.Clear();
        listBallSmall.Clear();
    }
}
