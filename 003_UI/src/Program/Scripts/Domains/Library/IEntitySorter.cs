using System.Collections.Generic;

namespace Program.Scripts.Domains.Library
{
    public interface IEntitySorter<T>
    {
        /// <summary>
        /// ソート条件の名前
        /// </summary>
        string Name { get; }

        /// <summary>
        /// 渡されたリストをソートして返す
        /// </summary>
        /// <param name="contentList">並び替える対象のリストです</param>
        /// <returns>並び替えたリスト</returns>
        IEnumerable<T> Sort(IEnumerable<T> contentList);
    }
}
