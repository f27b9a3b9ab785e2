/// <summary>
/// Helper kinds; each name is also the PlayerPrefs key of its count.
/// </summary>
public enum TypeHelper
{
    ChangeColor,
    Shovel,
    Connect,
    Replace,
    Power,
    Undo
}
