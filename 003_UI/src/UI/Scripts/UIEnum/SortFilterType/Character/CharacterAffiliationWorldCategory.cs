namespace UI.Scripts.UIEnum.SortFilterType.Character
{
    /// <summary>
    /// The world a character belongs to in the filter, in the order of the filter's toggles.
    /// </summary>
    public enum CharacterAffiliationWorldCategory
    {
        Neoland,
        Mystrea,
    }
}
