/*
 * Moves a ball across the board along a path of slots while keeping the shared occupancy array
 * SpawnBall.markBall in step. Move and MoveBack update markBall and the slot index at once. Update
 * then walks the parent transform from node to node, and on arrival it shifts any small ball off
 * the destination. Unless the ball is moving back, it then calls SpawnBall's Boom or normal delete
 * for that slot. Other methods handle selection through DelegateManager, the Boom entrance and
 * scaling between the small and big sizes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Ball : MonoBehaviour
{
    private bool selected;
    private Animator animBall;
    private Transform tranBall;
    /// <summary>
    /// The parent, not this object, is what travels, so every move goes through this transform.
    /// </summary>
    private Transform tranBallParent;
    /// <summary>
    /// Slot index into SpawnSlot.slot and SpawnBall.markBall, built elsewhere as column *
    /// NUMBER_SLOT_ONE_WAY + row.
    /// </summary>
    private int position;
    private TypeBall typeBall;
    private bool move;
    /// <summary>
    /// Path of the current move, with the start slot first and the destination last; MoveBack
    /// reverses it in place.
    /// </summary>
    private List<Node> positionMove;
    private Transform tranPosDestination;
    private int indexSlotCurrent;
    public GameObject effectTrail;
    public GameObject effectTrailRemove;
    private SpawnBall spawnBall;
    /// <summary>
    /// Set by MoveBack so that arrival deletes nothing.
    /// </summary>
    private bool isMoveBack;
	void Start () {
        animBall = gameObject.GetComponent<Animator>();
        tranBall = gameObject.GetComponent<Transform>();
        tranBallParent = transform.parent.GetComponent<Transform>();
	}
	
	void Update () 
    {
        if (move)
        {
			// Exact equality works because MoveTowards lands on the target once it is within one
			// step.
			if(tranBallParent.position == tranPosDestination.position)
            {
                if (indexSlotCurrent < positionMove.Count - 1)
                {
                    tranPosDestination = SpawnSlot.slot[positionMove[++indexSlotCurrent].GetPosition()].transform;
                }
                else
                {
                    move = false;
                    SetColorSlot(true);
                    if (effectTrail != null)
                    {
                        effectTrail.SetActive(false);
                    }
                    Ball ball = null;
                    // A small ball waiting on the destination is sent to a random slot from
                    // SpawnBall.RandomLocation, so it no longer shares the slot.
                    for (int i = 0; i < SpawnBall.listBallSmall.Count; i++)
                    {
                        ball = SpawnBall.listBallSmall[i].GetComponentInChildren<Ball>();
                        if (ball.GetPosition() == position)
                        {
                            if (spawnBall == null)
	                        {
                                spawnBall = GameObject.FindGameObjectWithTag("Spawn").GetComponent<SpawnBall>();
	                        }
                            int position = spawnBall.RandomLocation();
                            ball.SetPosition(position);
                        }
                    }
                    if (!isMoveBack)
                    {
                        if (spawnBall == null)
                        {
                            spawnBall = GameObject.FindGameObjectWithTag("Spawn").GetComponent<SpawnBall>();
                        }
                        if (typeBall == TypeBall.Boom)
                        {
                            spawnBall.DeleteBallByBoom(position);
                        }
                        else
                        {
                            spawnBall.DeleteBallNormal(position);
                        }
                    }
                }
                
            }
			tranBallParent.position = Vector3.MoveTowards(tranBallParent.position, tranPosDestination.position, 8f * Time.deltaTime);
        }
	}

    /// <summary>
    /// Needs a path of at least two nodes, since node 1 is read. markBall is cleared at the old
    /// slot and set at the destination before travel, so the board counts the ball as arrived at
    /// once.
    /// </summary>
    public void Move(List<Node> _positionMove)
    {
        isMoveBack = false;
        positionMove = _positionMove;
        SpawnBall.markBall[position] = -1;
        position = positionMove[positionMove.Count - 1].GetPosition();
        SpawnBall.markBall[position] = (int)typeBall;
        // Node 0 is the slot the ball already sits on.
        indexSlotCurrent = 1;
        tranPosDestination = SpawnSlot.slot[positionMove[indexSlotCurrent].GetPosition()].transform;
        ResetAnimation();
        if (effectTrail != null)
        {
            effectTrail.SetActive(true);
        }
        SetColorSlot(false);
        move = true;
    }

    /// <summary>
    /// The flag goes straight into enabled on each path slot's first child, so false hides those
    /// sprites and true shows them.
    /// </summary>
    private void SetColorSlot(bool isDisable)
    {
        for (int i = 0; i < positionMove.Count; i++)
        {
            SpawnSlot.slot[positionMove[i].GetPosition()].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = isDisable;   
        }
    }

    public void MouseDown()
    {
        if (typeBall == TypeBall.Power)
        {
            DelegateManager.appearChooseBall(TypeHelper.Power, position, effectTrail);
        }
        else
        {
            // Clears the previous selection through the stored delegate, then stores this ball's
            // reset, so only the latest selected ball keeps isSelect on.
            if (DelegateManager.ressetVarChoose != null)
            {
                DelegateManager.ressetVarChoose();
            }

            DelegateManager.ressetVarChoose = new DelegateManager.ResetVarChoose(ResetAnimation);
            animBall.SetBool("isSelect", true);
        }
        
    }

    private void ResetAnimation()
    {
        animBall.SetBool("isSelect", false);
    }

    public int GetPosition()
    {
        return position;
    }

    /// <summary>
    /// Needs an earlier Move; the ball retraces that path from the current slot back to where it
    /// started, with markBall updated as in Move.
    /// </summary>
    public void MoveBack()
    {
        isMoveBack = true;
        positionMove.Reverse();
        SpawnBall.markBall[position] = -1;
        position = positionMove[positionMove.Count - 1].GetPosition();
        SpawnBall.markBall[position] = (int)typeBall;
        indexSlotCurrent = 1;
        tranPosDestination = SpawnSlot.slot[positionMove[indexSlotCurrent].GetPosition()].transform;
        ResetAnimation();
        if (effectTrail != null)
        {
            effectTrail.SetActive(true);
        }
        SetColorSlot(false);
        move = true;
    }

    /// <summary>
    /// Teleports the parent without touching markBall, so the caller keeps occupancy in step.
    /// </summary>
    public void SetPosition(int _position)
    {
        position = _position;
        tranBallParent.position = SpawnSlot.slot[position].transform.position;
    }

    public int GetTypeBall()
    {
        return (int)typeBall;
    }

    public void Init(int _position, TypeBall _typeBall)
    {
        position = _position;
        typeBall = _typeBall;
		if(typeBall == TypeBall.Boom)
		{
			StartCoroutine(ShowBoon());
		}
        else if (typeBall == TypeBall.Power)
        {
            if (ManagerPlayerPref.Instance.GetStateMusic())
            {
                gameObject.GetComponent<AudioSource>().Play();
            }
        }
    }
	
	IEnumerator ShowBoon()
	{
        if (tranBallParent == null)
        {
            tranBallParent = transform.parent.GetComponent<Transform>();
        }
        // Flies the parent to (0, 0, -7.8) at 4 units a second, hides the removal trail, then
        // flies back to where it began.
        Vector3 posStart = tranBallParent.position;
		Vector3 posDestination = new Vector3(0f, 0f, -7.8f);
		while(posDestination != tranBallParent.position)
		{
			tranBallParent.position = Vector3.MoveTowards(tranBallParent.position, posDestination, 4f * Time.deltaTime);
			yield return null;
		}
        effectTrailRemove.SetActive(false);
		posDestination = posStart;
		while(posDestination != tranBallParent.position)
		{
			tranBallParent.position = Vector3.MoveTowards(tranBallParent.position, posDestination, 4f * Time.deltaTime);
			yield return null;
		}
	}
    public void ChangeBig()
    {
        if (tranBall == null)
        {
            tranBall = gameObject.GetComponent<Transform>();
        }
        StartCoroutine(IenumChangeBig());
    }

    public void ChangeSmall()
    {
        StartCoroutine(IenumChangeSmall());
    }

    IEnumerator IenumChangeSmall()
    {
        float scale = tranBall.localScale.x;
        // Shrinks by 0.01 a frame from the current x scale down to the small size, keeping x and y
        // equal and z at 1.
        while (scale > ConstantValue.SIZE_BALL_SMALL.x)
        {
            scale -= 0.01f;
            tranBall.localScale = new Vector3(scale, scale, 1);
            yield return null;
        }
    }

    IEnumerator IenumChangeBig()
    {
        // Starts from the small size whatever the current scale is, so for example going from 0.5
        // to 0.8 takes about 30 frames.
        float scale = ConstantValue.SIZE_BALL_SMALL.x;
        while (scale < ConstantValue.SIZE_BALL_BIG.x)
        {
            scale += 0.01f;
            tranBall.localScale = new Vector3(scale, scale, 1);
            yield return null;
        }
    }

    public void ActiveTrail()
    {
        effectTrailRemove.SetActive(true);
    }
}
