using System.Collections.Generic;
using Program.Scripts.Domains.Character.BreakLimit;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Character.Evolution;
using Program.Scripts.Domains.Character.Experience;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Character.Sale;
using Program.Scripts.Domains.GameUser;
using UniRx;

namespace Program.Scripts.Domains.Character
{
    /// <summary>
    /// キャラクターに関するデータ処理(データルール)を記述するコンポーネントインターフェース
    /// </summary>
    public interface ICharacterRepository
    {
        /// <summary>
        /// 所持キャラクター一覧を取得する
        /// </summary>
        IObservable<List<Character>> GetHavingList();
        /// <summary>
        /// ギルドメンバーの所持キャラクター一覧を取得する
        /// </summary>
        IObservable<List<Character>> GetHavingCharacterListOfGameUser(GameUser.ID gameUserID);
        /// <summary>
        /// キャラクター一覧を閲覧済みにする
        /// </summary>
        /// <param name="characters">閲覧済みにするキャラクター</param>
        IObservable<Unit> SeeCharacters(IEnumerable<Character> characters);
        /// <summary>
        /// 所持キャラクター一覧を取得する
        /// </summary>
        IObservable<List<Character>> GetHavingListNoCahce();
        /// <summary>
        /// 所持キャラクター一覧を取得する
        /// </summary>
        IObservable<List<Character>> GetHavingListNoCache();

        /// <summary>
        /// 所持キャラクター詳細情報を取得する
        /// </summary>
        IObservable<CharacterDetail> GetCharacterDetail(UniqueID id);
        /// <summary>
        /// 所持キャラクター詳細情報を取得する
        /// </summary>
        IObservable<CharacterDetail> GetCharacterDetailNoCache(UniqueID id);

        /// <summary>
        /// キャラクターのロックを更新する
        /// </summary>
        IObservable<Character> UpdateLock(UniqueID id, bool isLock);

        /// <summary>
        /// キャラクターを強化する
        /// </summary>
        IObservable<EnhanceResponse> EnhanceCharacter(UniqueID baseID, List<UniqueID> materialIDs);

        /// <summary>
        /// ユニット進化を実施する
        /// </summary>
        /// <param name="id">所持キャラクターID</param>
        /// <returns>進化結果</returns>
        IObservable<EvolutionUnitResult> Evolution(UniqueID id);

        /// <summary>
        /// キャラクターを限界突破する
        /// </summary>
        /// <param name="id">限界突破キャラクターID</param>
        /// <param name="materialID">素材キャラクターID</param>
        IObservable<BreakLimitCharacterResult> BreakLimit(UniqueID id, int materialID);

        /// <summary>
        /// 限界突破の素材キャラクターを取得を行う
        /// </summary>
        IObservable<List<BreakLimitMaterial>> GetBreakLimitMaterial();

        /// <summary>
        /// キャラクターを売却する
        /// </summary>
        /// <param name="ids">売却する所持キャラクターID</param>
        IObservable<IEnumerable<SellCharacterProfitItem>> Sale(IEnumerable<UniqueID> ids);

        /// <summary>
        /// 装備をアタッチする
        /// </summary>
        /// <param name="unitID">キャラのユニークID</param>
        /// <param name="equipmentID">装備ID</param>
        IObservable<Character> AttachEquipment(ID unitID, int equipmentID);

        /// <summary>
        /// 装備をデタッチする
        /// </summary>
        /// <param name="unitID">キャラのユニークID</param>
        /// <param name="equipmentID">装備ID</param>
        IObservable<Character> DetachEquipment(ID unitID, int equipmentID);

        /// <summary>
        /// キャラクターIDリストを指定して、所持情報詳細を取得する。
        /// </summary>
        /// <param name="idList">指定するキャラクターIDリスト。</param>
        IObservable<List<CharacterDetail>> GetByIdList(List<ID> idList);
        
        /// <summary>
        /// 強化時のキャラクタークエストごとの消費ゴールド量に関するテーブルを取得する。
        /// </summary>
        /// <returns>クエストごとの消費ゴールド量テーブルのリスト。IObservable（Rx）型。</returns>
        IObservable<List<CharacterEnhancementGold>> GetEnhancementConsumeGoldTable();
    }
}
