/// <summary>
/// Tutorial hints; each name is also the PlayerPrefs key that marks it seen.
/// </summary>
public enum TypeGuild
{
    GuildConnect,
    GuildArrange,
    GuildPlay2,
    GuildPlay3,
    GuildReplace1,
    GuildReplace2,
    GuildPower,
    GuildCantUseHelper
}
