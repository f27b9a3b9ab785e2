/// <summary>
/// Answer to the rate prompt; the stored default is 1, Later, so the prompt can come.
/// </summary>
public enum StateRateApp
{
    Yes = 0,
    Later = 1,
    No = 2
}
