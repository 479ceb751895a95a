namespace UI.Scripts.UIEnum.SortFilterType.Character
{
    /// <summary>
    /// A character's attribute, numbered as the mana types (ManaType); Disable is in no order.
    /// </summary>
    public enum CharacterAttributeType
    {
        None = 0,
        Red = 1,
        Blue = 2,
        Green = 3,
        Black = 4,
        White = 5,
        Normal = 6,
        Disable = 7,
    }
}
