namespace UI.Scripts.UIEnum.SortFilterType.Character
{
    /// <summary>
    /// A character's grade in the filter, in the order of the filter's toggles.
    /// </summary>
    public enum CharacterGradeType
    {
        Grade1,
        Grade2,
        Grade3,
        Grade4,
        Grade5,
        Grade6,
        Grade7,
    }
}
