using UnityEngine;

/// <summary>
/// Board size, highlight colours and ball scales shared by the game's scripts.
/// </summary>
public static class ConstantValue
{
    // 9 slots a side, 81 in all; a slot index is row * 9 + column.
    public const int NUMBER_SLOT_ONE_WAY = 9;

    public static readonly Color COLOR_CHOOSE_ERROR = new Color(1f, 0.3f, 0.3f, 1f);
    public static readonly Color COLOR_CHOOSE_CORRECT = new Color(0.3f, 1f, 0.3f, 1f);
    public static readonly Color COLOR_CANT_UNDO = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    public static readonly Color COLOR_CAN_UNDO = Color.white;

    // A preview ball is small and grows to the big size when it is placed.
    public static readonly Vector3 SIZE_BALL_SMALL = new Vector3(0.4f, 0.4f, 1f);
    public static readonly Vector3 SIZE_BALL_BIG = new Vector3(0.9f, 0.9f, 1f);
}
