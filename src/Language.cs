/// <summary>
/// Stored language setting; the panels follow the system language instead.
/// </summary>
public enum Language
{
    English
}
