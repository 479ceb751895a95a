namespace Program.Scripts.Domains.Library.Character.SortFilter.Filter
{
    public enum AcquiredFilterType
    {
        /// <summary>
        /// 未取得のキャラ
        /// </summary>
        Unacquired = 0,

        /// <summary>
        /// 取得済みのキャラ
        /// </summary>
        Acquired = 1,
    }
}
