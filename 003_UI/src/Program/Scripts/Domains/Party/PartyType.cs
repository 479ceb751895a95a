/*
 * Two party kinds: PVE is 0, the default value, and PVP is 1.
 */
namespace Program.Scripts.Domains.Party
{
    public enum PartyType
    {
        PVE,
        PVP,
    }
}
