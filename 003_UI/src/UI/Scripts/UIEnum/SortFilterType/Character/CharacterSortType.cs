namespace UI.Scripts.UIEnum.SortFilterType.Character
{
    /// <summary>
    /// The key a character list is sorted by.
    /// </summary>
    public enum CharacterSortType
    {
        Default,
        Level,
        Grade,
        Name,
        Hp,
        Attack,
        Defense,
        Agility,
    }
}
