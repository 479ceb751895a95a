namespace Program.Scripts.Domains.Library.Equipment.SortFilter.Filter
{
    public enum AcquiredFilterType
    {
        /// <summary>
        /// 未取得の装備
        /// </summary>
        Unacquired = 0,

        /// <summary>
        /// 取得済みの装備
        /// </summary>
        Acquired = 1,
    }
}
