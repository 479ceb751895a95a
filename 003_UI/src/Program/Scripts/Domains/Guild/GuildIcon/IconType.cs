/*
 * Guild icon kinds; only Normal exists, valued 1, so 0 matches none.
 */
namespace Program.Scripts.Domains.Guild.GuildIcon
{
    public enum IconType
    {
        Normal = 1,
    }
}
