/*
 * Turns character operations into calls on an injected API client, and turns the protobuf messages
 * it returns into domain objects. Each public method builds an endpoint path and, where needed,
 * wraps one protobuf parameter in a single-element body list. It then issues a Get or Post and
 * maps the response list through a private converter. That converter casts the messages to the
 * expected protobuf type and hands them to a static factory. Several converters share the name
 * MakeCharacterByProtobufs, and the overload is chosen by the element type given to Cast.
 */
using System.Collections.Generic;
using App.Models;
using System.Linq;
using UniRx;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.BreakLimit;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Character.Evolution;
using Program.Scripts.Domains.Character.Sale;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Infrastructures.Factories.Character;
using ProtoBuf;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Infrastructures.Http.Character
{
    public class CharacterHttp : ICharacterHttp
    {
        /// <summary>
        /// Paths containing {0} are completed by string.Format with the Value of the ID passed in;
        /// the others are used as they stand.
        /// </summary>
        private const string CHARACTERS_END_POINT = "/users/myself/units";
        private const string GAME_USER_CHARACTERS_END_POINT = "/users/{0}/units";
        private const string CHARACTERS_SEEN_END_POINT = "/users/myself/units/see";
        private const string CHARACTER_DETAIL_END_POINT = "/characters/{0}";
        private const string CHARACTER_LOCK_END_POINT = "/units/{0}/lock";
        private const string CHARACTER_DETAIL_LIST_BY_ID_END_POINT = "/units/characters";
        private const string CHARACTER_ENHANCE_END_POINT = "/units/{0}/enhancement";
        private const string CHARACTER_EVOLUTION_END_POINT = "/units/{0}/evolution";
        private const string CHARACTER_BREAKLIMIT_END_POINT = "/units/{0}/break_limit";
        private const string CHARACTER_BREAKLIMIT_MATERIAL_END_POINT = "/characters/master/break_limit/materials";
        /// <summary>
        /// Compared exactly with the enhancement reply's result string; any other value counts as a
        /// plain success.
        /// </summary>
        private const string CHARACTER_ENHANCE_RESULT_GREATE_SUCCESS_STATE = "great_success";
        private const string CHARACTER_DETAIL_END_POINT_FORMAT = "/characters/{0}";
        private const string UNIT_EQUITMENT_ATTACH_END_POINT = "/units/{0}/attach";
        private const string UNIT_EQUITMENT_DETACH_END_POINT = "/units/{0}/detach";
        private const string CHARACTERS_SALE_END_POINT = "/characters/sell";
        private const string ENHANCEMENT_CONSUME_GOLD_END_POINT = "/characters/master/enhancement/gold_table";
        private const string CHARACTER_SELL_ITEMS = "/characters/master/sell_table";

        /// <summary>
        /// Set once in the constructor and shared by every request; the class keeps no other state.
        /// </summary>
        private readonly IApiClient _apiClient;

        public CharacterHttp(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        /// <summary>
        /// Observable First keeps only the first reply and then completes; each ListableUnit
        /// becomes a Character through the factory-default overload.
        /// </summary>
        public IObservable<List<Domains.Character.Character>> GetHavingList()
        {
            return _apiClient.Get(CHARACTERS_END_POINT)
                .Select(protobufs => MakeCharacterByProtobufs(protobufs.Cast<ListableUnit>()))
                .First();
        }

        /// <summary>
        /// Same mapping as GetHavingList, but the path is filled with the other user's ID Value.
        /// </summary>
        public IObservable<List<Domains.Character.Character>> GetHavingListOfGameUser(Domains.GameUser.ID gameUserID)
        {
            return _apiClient.Get(string.Format(GAME_USER_CHARACTERS_END_POINT, gameUserID.Value))
                .Select(protobufs => MakeCharacterByProtobufs(protobufs.Cast<ListableUnit>()))
                .First();
        }

        /// <summary>
        /// The reply content is discarded and replaced by Unit.Default, so callers only learn that
        /// the post finished. An empty input still sends a parameter with an empty ID list, since
        /// nothing checks the count.
        /// </summary>
        public IObservable<UniRx.Unit> SeeCharacters(IEnumerable<Domains.Character.Character> characters)
        {
            var parameter = new CharacterSeeParameter();
            parameter.characterIdList.AddRange(characters.Select(character => character.UniqueID.Value));
            var body = new List<IExtensible>()
            { parameter };
            return _apiClient.Post(CHARACTERS_SEEN_END_POINT, body).Select(_ => UniRx.Unit.Default).First();
        }

        /// <summary>
        /// The second Select applies LINQ First to the converted list, so an empty reply surfaces
        /// as an InvalidOperationException in the observable rather than as null.
        /// </summary>
        public IObservable<CharacterDetail> GetCharacterDetail(UniqueID id)
        {
            return _apiClient.Get(string.Format(CHARACTER_DETAIL_END_POINT, id.Value))
                .Select(protobufs => MakeCharacterDetailByProtobufs(protobufs.Cast<App.Models.Unit>()))
                .Select(characters => characters.First());
        }

        /// <summary>
        /// The reply is read as ListableUnit messages, and the first one becomes the returned
        /// Character, carrying the lock state the server reports back.
        /// </summary>
        public IObservable<Domains.Character.Character> UpdateLock(UniqueID id, bool isLock)
        {
            var parameter = new UpdateLockCharacterParameter();
            parameter.@lock = isLock;
            var body = new List<IExtensible>()
            { parameter };
            return _apiClient.Post(string.Format(CHARACTER_LOCK_END_POINT, id.Value), body)
                .Select(protobufs => MakeCharacterByProtobufs(protobufs.Cast<ListableUnit>()))
                .Select(characters => characters.First());
        }

        /// <summary>
        /// Posts with no body; the reply is cast to EvolutionUnitResult so the evolution overload
        /// of MakeCharacterByProtobufs is chosen, and the first result is returned.
        /// </summary>
        public IObservable<Domains.Character.Evolution.EvolutionUnitResult> Evolution(UniqueID id)
        {
            return _apiClient.Post(string.Format(CHARACTER_EVOLUTION_END_POINT, id.Value))
                .Select(protobuf => MakeCharacterByProtobufs(protobuf.Cast<App.Models.EvolutionUnitResult>()))
                .Select(characters => characters.First());
        }

        /// <summary>
        /// Material IDs are sent as their raw values; conversion of the reply is left to
        /// MakeByEnhanceProtobufs, which yields null for an empty reply.
        /// </summary>
        public IObservable<EnhanceResponse> EnhanceCharacter(UniqueID baseID, List<UniqueID> materialIDs)
        {
            var parameter = new EnhancementUnitParameter();
            parameter.materialUserUnitIds.AddRange(materialIDs.Select(item => item.Value));
            var body = new List<IExtensible>()
            {
                parameter
            };

            return _apiClient
                .Post(string.Format(CHARACTER_ENHANCE_END_POINT, baseID.Value), body)
                .Select(protobufs => MakeByEnhanceProtobufs(protobufs))
                .First();
        }

        /// <summary>
        /// The material is sent as a plain int while the target goes in the path; the reply is cast
        /// to BreakLimitCharacterResult to reach the matching converter overload.
        /// </summary>
        public IObservable<Domains.Character.BreakLimitCharacterResult> BreakLimit(UniqueID id, int materialID)
        {
            var parameter = new BreakLimitCharacterParameter();
            parameter.materialHavingChatacterID = materialID;
            var body = new List<IExtensible>()
            {
                parameter
            };

            return _apiClient
                .Post(string.Format(CHARACTER_BREAKLIMIT_END_POINT, id.Value), body)
                .Select(protobufs => MakeCharacterByProtobufs(protobufs.Cast<App.Models.BreakLimitCharacterResult>()))
                .Select(characters => characters.First());
        }

        public IObservable<List<BreakLimitMaterial>> GetBreakLimitMaterial()
        {
            return _apiClient.Get(CHARACTER_BREAKLIMIT_MATERIAL_END_POINT)
                .Select(protobufs => MakeBreakLimitMaterialsByProtobufs(protobufs.Cast<BreakLimitMaterials>()))
                .First();
        }

        /// <summary>
        /// Sends the ID list as a body on a Get request; the reply messages are cast to
        /// ListableCharacter and each becomes a CharacterDetail, in reply order.
        /// </summary>
        public IObservable<List<CharacterDetail>> GetByIdList(List<Domains.Character.ID> idList)
        {
            var parameter = new CharacterGetParameter();
            parameter.characterIdList.AddRange(idList.Select(id => id.Value));
            var body = new List<IExtensible>()
            {
                parameter
            };

            return _apiClient.Get(CHARACTER_DETAIL_LIST_BY_ID_END_POINT, body)
                .Select(MakeByProtobufs)
                .First();
        }

        /// <summary>
        /// Attach and detach share the parameter type and differ only in path; the reply's first
        /// message is read as a full Unit and mapped as owned.
        /// </summary>
        public IObservable<Domains.Character.Character> AttachEquipment(Domains.Character.ID unitID, int equipmentID)
        {
            var parameter = new EquipmentAttachDetachParameter();
            parameter.equipmentId = equipmentID;
            var body = new List<IExtensible>()
            {
                parameter
            };
            return _apiClient
                .Post(string.Format(UNIT_EQUITMENT_ATTACH_END_POINT, unitID.Value), body)
                .Select(protobufs => MakeUnitByProtobufs(protobufs))
                .First();
        }

        public IObservable<Domains.Character.Character> DetachEquipment(Domains.Character.ID unitID, int equipmentID)
        {
            var parameter = new EquipmentAttachDetachParameter();
            parameter.equipmentId = equipmentID;
            var body = new List<IExtensible>()
            {
                parameter
            };
            return _apiClient
                .Post(string.Format(UNIT_EQUITMENT_DETACH_END_POINT, unitID.Value), body)
                .Select(protobufs => MakeUnitByProtobufs(protobufs))
                .First();
        }

        /// <summary>
        /// No observable First here, so every reply the client emits is mapped; a reply with no
        /// messages maps to null.
        /// </summary>
        public IObservable<IEnumerable<SellCharacterProfitItem>> Sale(IEnumerable<UniqueID> ids)
        {
            var parameter = new SellCharacterParameter();
            parameter.havingCharacterIds.AddRange(ids.Select(id => id.Value));
            var body = new List<IExtensible>()
            {
                parameter
            };
            return _apiClient
                .Post(CHARACTERS_SALE_END_POINT, body)
                .Select(MakeSaleResultByProtobufs);
        }

        public IObservable<List<CharacterEnhancementGold>> GetEnhancementConsumeGoldTable()
        {
            return _apiClient
                .Get(ENHANCEMENT_CONSUME_GOLD_END_POINT)
                .Select(protobufs => MakeEnhancementGoldByProtobufs(protobufs.Cast<EnhancementGoldTable>()))
                .First();
        }

        /// <summary>
        /// Each SellCharacterResult expands to a whole list of profit items; only the first
        /// message's list is kept, and FirstOrDefault returns null when the reply holds no
        /// messages.
        /// </summary>
        private IEnumerable<SellCharacterProfitItem> MakeSaleResultByProtobufs(List<IExtensible> protobufs) =>
            protobufs.Cast<SellCharacterResult>().Select(SellCharacterProfitItemFactory.MakeList).FirstOrDefault();

        /// <summary>
        /// The ListableUnit overload uses the factory default for the having flag, while the Unit
        /// overload below forces isOwn to true.
        /// </summary>
        private List<Domains.Character.Character> MakeCharacterByProtobufs(IEnumerable<ListableUnit> protobufs) =>
            protobufs.Select(x => CharacterFactory.Make(x)).ToList();

        private List<Domains.Character.Character> MakeCharacterByProtobufs(IEnumerable<App.Models.Unit> protobufs) =>
            protobufs.Select(source => CharacterFactory.Make(source,isOwn: true)).ToList();

        private List<CharacterEnhancementGold> MakeEnhancementGoldByProtobufs(IEnumerable<EnhancementGoldTable> protobufs)
        {
            return protobufs.Select(CharacterEnhancementGoldFactory.Make)
                .ToList();
        }

        private Domains.Character.Character MakeCharacterModelByProtobufs(IList<IExtensible> protobufs)
        {
            var unit = (App.Models.Unit) protobufs[0];
            return CharacterFactory.Make(unit, true);
        }

        private List<CharacterDetail> MakeCharacterDetailByProtobufs(IEnumerable<App.Models.Unit> protobufs) =>
            protobufs.Select(CharacterDetailFactory.Make).ToList();

        /// <summary>
        /// Takes IExtensible so it can be passed to Select as a method group; the cast to
        /// ListableCharacter throws for any other message type once ToList enumerates it.
        /// </summary>
        private List<CharacterDetail> MakeByProtobufs(IEnumerable<IExtensible> protobufs) =>
            protobufs.Cast<ListableCharacter>().Select(CharacterDetailFactory.Make).ToList();

        private List<Domains.Character.Evolution.EvolutionUnitResult> MakeCharacterByProtobufs(IEnumerable<App.Models.EvolutionUnitResult> protobufs) =>
            protobufs.Select(EvolutionUnitResultFactory.Make).ToList();

        private List<Domains.Character.BreakLimitCharacterResult> MakeCharacterByProtobufs(IEnumerable<App.Models.BreakLimitCharacterResult> protobufs) =>
            protobufs.Select(BreakLimitCharacterResultFactory.Make).ToList();

        /// <summary>
        /// Each BreakLimitMaterials message maps to a whole list; only the first message's list is
        /// returned, and LINQ First throws on an empty reply.
        /// </summary>
        private List<BreakLimitMaterial> MakeBreakLimitMaterialsByProtobufs(IEnumerable<BreakLimitMaterials> protobufs) =>
            protobufs.Select(BreakLimitMaterialFactory.Make).First();

        private EnhanceResponse MakeByEnhanceProtobufs(IList<IExtensible> protobufs)
        {
            // An empty reply yields null rather than an exception, so callers of EnhanceCharacter
            // receive a null response in that case.
            if (protobufs.Count < 1) return null;
            // Only the first message is read; any later ones are ignored, and a message of another
            // type throws InvalidCastException.
            var item = protobufs.Cast<EnhancementUnitResult>().First();

            var state = EnhanceResultState.Success;
            // Exact, case-sensitive match: result "great_success" gives GreatSuccess, while
            // "success" or "Great_Success" stays Success.
            if (item.result == CHARACTER_ENHANCE_RESULT_GREATE_SUCCESS_STATE)
            {
                state = EnhanceResultState.GreatSuccess;
            }
            
            // exp arrives as a string and is parsed to long, so "1500" becomes 1500; a non-numeric
            // value makes long.Parse throw FormatException, which fails the observable.
            return new EnhanceResponse(CharacterDetailFactory.Make(item.unit), state, long.Parse(item.exp));
        }

        private Domains.Character.Character MakeUnitByProtobufs(IList<IExtensible> protobufs)
        {
            // Indexing the first element and casting directly mean an empty reply or a non-Unit
            // message throws; any messages after the first are ignored.
            var unit = (App.Models.Unit) protobufs[0];
            return CharacterFactory.Make(unit, isOwn: true);
        }
    }
}
