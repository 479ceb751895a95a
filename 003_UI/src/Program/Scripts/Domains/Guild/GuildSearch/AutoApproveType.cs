namespace Program.Scripts.Domains.Guild.GuildSearch
{
    public enum AutoApproveType
    {
        /// <summary>
        /// None is the default 0; On and Off are separate values, so "not specified" and "off" are
        /// two different states.
        /// </summary>
        None = 0,   // Not specified.
        On   = 1,   // Approval
        Off  = 2,   // Not required.
    }
}
