namespace UI.Scripts.UIEnum.SortFilterType.Equipment
{
    /// <summary>
    /// The key an equipment list is sorted by.
    /// </summary>
    public enum EquipmentSortType
    {
        Default,
        Name,
        MainEffect,
    }
}
