/*
 * Character calls returning UniRx observables: listing held characters, detail lookup, lock,
 * enhance, evolution, limit break, equipment attach and detach, bulk detail fetch, sale, and an
 * enhancement gold table. Single-character operations take a UniqueID. Equipment attach and detach
 * take a Character.ID instead, and bulk lookup takes a list of ID.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.BreakLimit;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Character.Evolution;
using Program.Scripts.Domains.Character.Sale;

namespace Program.Scripts.Infrastructures.Http.Character
{
    public interface ICharacterHttp
    {
        /// <summary>
        /// ユーザーの現在所有しているキャラクター一覧を取得
        /// </summary>
        IObservable<List<Domains.Character.Character>> GetHavingList();

        /// <summary>
        /// ゲームユーザーIDを指定して、ユーザーの現在所有キャラクター一覧を取得する
        /// </summary>
        /// <param name="gameUserID">指定のゲームユーザーID</param>
        IObservable<List<Domains.Character.Character>> GetHavingListOfGameUser(Domains.GameUser.ID gameUserID);

        /// <summary>
        /// キャラクター情報一覧を見たらPOSTで呼び出す
        /// </summary>
        /// <param name="characters">チェックしたいキャラクターのリスト</param>
        IObservable<Unit> SeeCharacters(IEnumerable<Domains.Character.Character> characters);

        IObservable<Domains.Character.CharacterDetail> GetCharacterDetail(UniqueID id);
        /// <summary>
        /// キャラクターのロック状態を更新
        /// </summary>
        IObservable<Domains.Character.Character> UpdateLock(UniqueID id, bool isLock);
        /// <summary>
        /// Takes one base UniqueID and a list of material UniqueIDs, and emits an EnhanceResponse.
        /// </summary>
        IObservable<EnhanceResponse> EnhanceCharacter(UniqueID baseID, List<UniqueID> materialIDs);
        IObservable<EvolutionUnitResult> Evolution(UniqueID id);
        /// <summary>
        /// Takes a character UniqueID and a plain int material ID, and emits a
        /// BreakLimitCharacterResult.
        /// </summary>
        IObservable<BreakLimitCharacterResult> BreakLimit(UniqueID id, int materialID);
        IObservable<List<BreakLimitMaterial>> GetBreakLimitMaterial();
        /// <summary>
        /// Keyed by Character.ID rather than UniqueID, together with an int equipment ID;
        /// DetachEquipment uses the same pair.
        /// </summary>
        IObservable<Domains.Character.Character> AttachEquipment(Domains.Character.ID unitID, int equipmentID);
        IObservable<Domains.Character.Character> DetachEquipment(Domains.Character.ID unitID, int equipmentID);

        IObservable<List<CharacterDetail>> GetByIdList(List<ID> idList);

        /// <summary>
        /// Takes a sequence of UniqueID and emits SellCharacterProfitItem values for the sale.
        /// </summary>
        IObservable<IEnumerable<SellCharacterProfitItem>> Sale(IEnumerable<UniqueID> ids);

        IObservable<List<CharacterEnhancementGold>> GetEnhancementConsumeGoldTable();
    }
}
