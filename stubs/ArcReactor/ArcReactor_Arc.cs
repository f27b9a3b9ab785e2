// Stand-in for the ArcReactor lightning asset: the arc between its two shape transforms; nothing is drawn.
using UnityEngine;

public class ArcReactor_Arc : MonoBehaviour
{
    public Transform[] shapeTransforms = new Transform[2];
}
