using UnityEngine;

/// <summary>
/// Builds the 9x9 board of slots; slot i = row * NUMBER_SLOT_ONE_WAY + column stands at world
/// (column, row) and is named "S" + row + column.
/// </summary>
public class SpawnSlot : MonoBehaviour
{
    public GameObject preSlot;

    public static GameObject[] slot;

    void Awake()
    {
        slot = new GameObject[ConstantValue.NUMBER_SLOT_ONE_WAY * ConstantValue.NUMBER_SLOT_ONE_WAY];
        for (int r = 0; r < ConstantValue.NUMBER_SLOT_ONE_WAY; r++)
        {
            for (int c = 0; c < ConstantValue.NUMBER_SLOT_ONE_WAY; c++)
            {
                int i = r * ConstantValue.NUMBER_SLOT_ONE_WAY + c;
                GameObject go = Instantiate(preSlot, new Vector3(c, r, 0f), Quaternion.identity) as GameObject;
                // The helpers read the row and column back from characters 1 and 2 of the name.
                go.name = "S" + r + c;
                go.transform.parent = transform;
                go.GetComponent<Slot>().index = i;
                slot[i] = go;
            }
        }
    }

    /// <summary>
    /// Colours the slot's marker, its first child's sprite.
    /// </summary>
    public static void ChangeColorSlot(int r, int c, Color color)
    {
        slot[r * ConstantValue.NUMBER_SLOT_ONE_WAY + c].transform.GetChild(0).GetComponent<SpriteRenderer>().color = color;
    }
}
