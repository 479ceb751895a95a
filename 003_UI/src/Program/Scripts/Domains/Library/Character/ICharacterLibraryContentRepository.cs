using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Master;
using UI;
using UniRx;

namespace Program.Scripts.Domains.Library.Character
{
    /// <summary>
    /// キャラクター図鑑の内容(コンテンツ)のレポジトリのインターフェース
    /// </summary>
    public interface ICharacterLibraryContentRepository
    {
        /// <summary>
        /// 図鑑の内容のリストを取得する
        /// </summary>
        /// <returns>コンテンツのリスト</returns>
        IObservable<IEnumerable<CharacterLibraryContent>> GetList();

        /// <summary>
        /// 図鑑の内容を取得する
        /// </summary>
        /// <param name="groupID">取得したい図鑑の内容のグループ、IDです</param>
        /// <returns>図鑑の内容</returns>
        IObservable<CharacterLibraryContent> Get(GroupID groupID);
        
        /// <summary>
        /// 図鑑の内容のキャラクター絵履歴を取得する
        /// </summary>
        /// <param name="groupID">取得したい図鑑の内容のグループ、IDです</param>
        /// <returns>キャラクター絵履歴のリスト</returns>
        IObservable<IEnumerable<Domains.Character.Character>> GetCharacterHistoryListByGroup(GroupID groupID);
        
        /// <summary>
        /// グループのキャラクター絵をすべて見たことを通知する
        /// </summary>
        /// <param name="groupID">キャラクター絵履歴のグループIDです</param>
        /// <returns>通知」しました</returns>
        IObservable<Unit> NotifyCharacterViewed(GroupID groupID);
    }
}
