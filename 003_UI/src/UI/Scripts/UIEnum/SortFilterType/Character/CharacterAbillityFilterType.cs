namespace UI.Scripts.UIEnum.SortFilterType.Character
{
    /// <summary>
    /// A character's role in the filter, in the order of the filter's toggles.
    /// </summary>
    public enum CharacterAbillityFilterType
    {
        Attack,
        Defense,
        Heal,
        Tricky,
        Balance,
    }
}
