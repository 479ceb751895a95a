namespace UI.Scripts.UIEnum.SortFilterType.Guild
{
    /// <summary>
    /// The key a guild member list is sorted by.
    /// </summary>
    public enum SortGuildType
    {
        Default,
        LastLogin,
        UserRank,
    }
}
