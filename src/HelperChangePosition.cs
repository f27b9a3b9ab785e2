/*
 * Lets the player drag a magnet helper over the board and drop it on a slot that holds a big ball.
 * OnBeginDrag creates the magnet, and OnDrag highlights the slot under it according to whether
 * SpawnBall.markBall marks that slot occupied. OnEndDrag either pins the magnet to the matching
 * big ball and spends one ChangeColor helper, or destroys it. A pinned magnet stays in the scene
 * until the next drag begins.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class HelperChangePosition : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler 
{
    private Transform tranDragFruit;
    public GameObject preMagnetRed;
    public GameObject preMagnetBlue;
    private GameObject help;
    private Transform tranHelp;
    private int colDragCurrent;
    private int rowDragCurrent;

    public void OnBeginDrag(PointerEventData eventData)
    {
        // The magnet left on a ball by the last drop goes before a new one is made.
        Destroy(help);
        help = Instantiate(preMagnetBlue) as GameObject;
        tranHelp = help.transform;
        // The z of 6 sets how far from the camera the screen point is placed.
        tranHelp.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 6f));
    }

    public void OnDrag(PointerEventData eventData)
    {
        Collider2D collider = Physics2D.OverlapPoint(tranHelp.position, 1 << LayerMask.NameToLayer("Slot"));
        if (collider)
        {
            string nameSlot = collider.gameObject.name;
            // Resets the previously highlighted slot first; before any slot has been hovered, that
            // is slot 0,0.
            SpawnSlot.ChangeColorSlot(colDragCurrent, rowDragCurrent, Color.white);
            // Slot names carry the column and row as single digits at characters 1 and 2.
            colDragCurrent = (int)System.Char.GetNumericValue(nameSlot[1]);
            rowDragCurrent = (int)System.Char.GetNumericValue(nameSlot[2]);
            if (SpawnBall.markBall[colDragCurrent * ConstantValue.NUMBER_SLOT_ONE_WAY + rowDragCurrent] == -1)
            {
                SpawnSlot.ChangeColorSlot(colDragCurrent, rowDragCurrent, ConstantValue.COLOR_CHOOSE_ERROR);
            }
            else
            {
                SpawnSlot.ChangeColorSlot(colDragCurrent, rowDragCurrent, ConstantValue.COLOR_CHOOSE_CORRECT);
            }
        }
        else
        {
            SpawnSlot.ChangeColorSlot(colDragCurrent, rowDragCurrent, Color.white);
        }
        tranHelp.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 6f));
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        SpawnSlot.ChangeColorSlot(colDragCurrent, rowDragCurrent, Color.white);
        Collider2D collider = Physics2D.OverlapPoint(tranHelp.position, 1 << LayerMask.NameToLayer("Slot"));
        // The slot index comes from the last OnDrag hit, not from this collider.
        if (collider && SpawnBall.markBall[colDragCurrent * ConstantValue.NUMBER_SLOT_ONE_WAY + rowDragCurrent] != -1)
        {
            Ball ball = null;
            GameObject ballBig = null;
            for (int i = 0; i < SpawnBall.listBallBig.Count; i++)
            {
                ballBig = SpawnBall.listBallBig[i];
                ball = ballBig.GetComponentInChildren<Ball>();
                if (ball.GetPosition() == colDragCurrent * ConstantValue.NUMBER_SLOT_ONE_WAY + rowDragCurrent)
                {
                    // The offset is half the ball sprite's width minus 0.03; for example, a width
                    // of 1.0 puts the magnet 0.47 left of and 0.47 above the ball's centre.
                    float population = ball.GetComponent<SpriteRenderer>().bounds.size.x / 2 - 0.03f;
                    help.transform.position = ball.transform.position + new Vector3(-population, population, 0f);
                    help.GetComponent<Animator>().Play("Small");
                    break;
                }
            }
            DelegateManager.minusHelper(TypeHelper.ChangeColor);
        }
        else
        {
            Destroy(help);
        }
    }
}
