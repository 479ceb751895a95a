/*
 * Grade filter values; Grade1 is 1 and the rest count up to 5.
 */
#nullable enable


namespace Program.Scripts.Domains.Equipment.SortFilterTypes
{
    public enum EquipGradeFilterType
    {
        Grade1 = 1,
        Grade2,
        Grade3,
        Grade4,
        Grade5
    }
}
