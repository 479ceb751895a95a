/*
 * Equipment library content source: the whole list, or one entry looked up by group ID. GroupID
 * here comes from the equipment Group namespace, not from the character one.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Equipment.Group;
using UniRx;

namespace Program.Scripts.Domains.Library.Equipment
{
    public interface IEquipmentLibraryContentRepository
    {
        /// <summary>
        /// 図鑑の内容のリストを取得する
        /// </summary>
        /// <returns>図鑑の内容のリスト</returns>
        IObservable<IEnumerable<EquipmentLibraryContent>> GetList();

        /// <summary>
        /// 図鑑の内容を取得する
        /// </summary>
        /// <param name="groupID">取得したい図鑑の内容のグループ、IDです</param>
        /// <returns>図鑑の内容</returns>
        IObservable<EquipmentLibraryContent> Get(GroupID groupID);
    }
}
