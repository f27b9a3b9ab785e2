/// <summary>
/// PLAY_CONTINUE holds 1 when a board is saved and NoSavedMap otherwise.
/// </summary>
public enum StatePlay
{
    NoSavedMap = 0
}
