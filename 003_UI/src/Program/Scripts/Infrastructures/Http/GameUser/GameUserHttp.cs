/*
 * Wraps the user-related server endpoints behind IGameUserHttp. Each public method builds a path,
 * often by formatting an id into a template, and calls the injected IApiClient with Get, Post or
 * Put. The returned protobuf list is turned into a domain object by a private converter that hands
 * the message to a factory. Commands whose response body is not needed are reduced to a Unit
 * signal. Most methods end with First, so subscribers receive one value and then completion. The
 * class keeps no state besides the client, so calls can be made in any order.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.GameUser;
using UserIcon = Program.Scripts.Domains.GameUser.UserIcon;
using Program.Scripts.Infrastructures.Factories.GameUser;
using UniRx;
using Unit = UniRx.Unit;

namespace Program.Scripts.Infrastructures.Http.GameUser
{
    public class GameUserHttp : IGameUserHttp
    {
        /// <summary>
        /// Paths are relative to whatever base the client uses; templates containing {0} are
        /// completed with string.Format, so an id of 42 in API_OTHER_USER gives "/user_profile/42".
        /// </summary>
        private const string API_GET_MYSEFT = "/users/myself";
        private const string API_GET_BP_RECOVERY = "/users/myself/bp";
        private const string API_GET_AP_RECOVERY = "/users/myself/ap";
        private const string API_POST_BP_RECOVERY = "/users/myself/bp/recover";
        private const string API_POST_AP_RECOVERY = "/users/myself/items/{0}/use";
        private const string API_USER_ICON_SET = "/users/myself/icons/{0}/set";
        private const string API_USER_NAME = "/users/myself/name";
        private const string API_USER_BIRTH = "/users/myself/birth";
        private const string API_PARTNER_SER = "/units/{0}/partner/set";
        private const string API_PARTNER_RELEASE = "/units/{0}/partner/release";
        private const string API_MYSELF = "/user_profile/myself";
        private const string API_OTHER_USER = "/user_profile/{0}";
        private const string API_GET_USER_ICON = "/user_profile/icon";
        private const string API_PUT_SEE_USER_ICON = "/user_profile/icon/see";
        private const string API_GET_USER_ICON_SPECIAL = "/user_profile/special_icon";
        private const string API_PUT_SEE_USER_ICON_SPECIAL = "/user_profile/special_icon/see";
        private const string API_POST_ADD_EXPANSION_EQUIPMENT = "/expansion/equipment/add";
        private const string API_POST_ADD_EXPANSION_CHARACTER = "/expansion/character/add";
        /// <summary>
        /// The only state; every request in this class goes through this one client.
        /// </summary>
        private readonly IApiClient _apiClient;

        public GameUserHttp(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        /// <summary>
        /// Reads the account endpoint and maps an App.Models.GameUser message. If the response list
        /// is empty, the emitted value is null rather than an error.
        /// </summary>
        public IObservable<Domains.GameUser.GameUser> FindMyself()
        {
            return _apiClient
                .Get(API_GET_MYSEFT)
                .Select(MakeGameUserByProtobufs)
                .First();
        }
        public IObservable<BPModel> GetBP()
        {
            return _apiClient
                .Get(API_GET_BP_RECOVERY)
                .Select(MakeBPRecoveryByProtobufs)
                .First();
        }
        public IObservable<APModel> GetAP()
        {
            return _apiClient
                .Get(API_GET_AP_RECOVERY)
                .Select(MakeAPRecoveryByProtobufs)
                .First();
        }
        
        /// <summary>
        /// Gives the same domain type as FindMyself but from the profile endpoint, whose message is
        /// UserProfile, so the two results come through different factory overloads.
        /// </summary>
        public IObservable<Domains.GameUser.GameUser> GetUserProfile()
        {
            return _apiClient
                .Get(API_MYSELF)
                .Select(MakeUserProfile)
                .First();
        }
        public IObservable<Domains.GameUser.GameUser> GetOtherUserProfile(int gameUserID)
        {
            return _apiClient
                .Get(string.Format(API_OTHER_USER, gameUserID))
                .Select(MakeUserProfile)
                .First();
        }
        /// <summary>
        /// The icon id travels only in the URL, so an empty parameter list is posted; an id of 7
        /// posts to "/users/myself/icons/7/set". AsUnitObservable drops the response so callers
        /// only learn that the request finished.
        /// </summary>
        public IObservable<Unit> SetUserIcon(int userIconID)
        {
            var parameters = new List<ProtoBuf.IExtensible>();
            return _apiClient
                .Post(string.Format(API_USER_ICON_SET, userIconID), parameters)
                .AsUnitObservable()
                .First();
        }
        /// <summary>
        /// Same shape as SetUserIcon: the id is formatted into the URL, an empty body is sent, and
        /// the reply is discarded.
        /// </summary>
        public IObservable<Unit> SetPartner(int characterID)
        {
            var parameters = new List<ProtoBuf.IExtensible>();
            return _apiClient
                .Post(string.Format(API_PARTNER_SER, characterID), parameters)
                .AsUnitObservable()
                .First();
        }
        public IObservable<Unit> ReleasePartner(int characterID)
        {
            var parameters = new List<ProtoBuf.IExtensible>();
            return _apiClient
                .Post(string.Format(API_PARTNER_RELEASE, characterID), parameters)
                .AsUnitObservable()
                .First();
        }
        /// <summary>
        /// Both values go into a single PostUserNameParameter message, so the posted list always
        /// has exactly one element.
        /// </summary>
        public IObservable<Unit> SetUserName(string nameData, string textID)
        {
            var paramsData = new PostUserNameParameter ()
            {
                name = nameData,
                textID = textID
            };
            var parameters = new List<ProtoBuf.IExtensible>
            {
                paramsData
            };
            return _apiClient
                .Post(API_USER_NAME, parameters)
                .AsUnitObservable()
                .First();
        }
        /// <summary>
        /// Only year and month are sent, wrapped in one UpdateUserBirthParameter message.
        /// </summary>
        public IObservable<Unit> SetUserBirth(uint yearData, uint monthData)
        {
            var paramsData = new UpdateUserBirthParameter ()
            {
                year = yearData,
                month  = monthData
            };
            var parameters = new List<ProtoBuf.IExtensible>
            {
                paramsData
            };
            return _apiClient
                .Post(API_USER_BIRTH, parameters)
                .AsUnitObservable()
                .First();
        }
        /// <summary>
        /// Unlike the single-value reads, no First is applied here, so the result passes on
        /// whatever the client's Get emits, each mapped to a list.
        /// </summary>
        public IObservable<List<UserIcon>> GetUserIconList()
        {
            return _apiClient
                .Get(API_GET_USER_ICON)
                .Select(UserIconList);
        }
        /// <summary>
        /// Put is called with no body; only completion is reported to the caller.
        /// </summary>
        public IObservable<Unit> SeenUserIconList()
        {
            return _apiClient
                .Put(API_PUT_SEE_USER_ICON)
                .AsUnitObservable()
                .First();
        }
        public IObservable<List<UserIcon>> GetSpecialIconList()
        {
            return _apiClient
                .Get(API_GET_USER_ICON_SPECIAL)
                .Select(SpecialUserIconList);
        }
        public IObservable<Unit> SeenSpecialIconList()
        {
            return _apiClient
                .Put(API_PUT_SEE_USER_ICON_SPECIAL)
                .AsUnitObservable()
                .First();
        }
        /// <summary>
        /// Uses the Post overload that takes no parameter list; the reply is parsed into an
        /// ExpansionResult, or null if it is empty.
        /// </summary>
        public IObservable<Domains.GameUser.ExpansionResult> AddExpansionEquipment()
        {
            return _apiClient
                .Post(API_POST_ADD_EXPANSION_EQUIPMENT)
                .Select(MakeExpansionResultByProtobufs)
                .First();
        }

        public IObservable<Domains.GameUser.ExpansionResult> AddExpansionCharacter()
        {
            return _apiClient
                .Post(API_POST_ADD_EXPANSION_CHARACTER)
                .Select(MakeExpansionResultByProtobufs)
                .First();
        }

        /// <summary>
        /// The recovery type string is sent in the body, and the reply is parsed by the same
        /// converter as GetBP, so callers get the updated BP state.
        /// </summary>
        public IObservable<BPModel> UpdateBP(string type)
        {
            var paramsData = new BPRecoverParameter()
            {
                type = type
            };
            var parameters = new List<ProtoBuf.IExtensible>
            {
                paramsData
            };
            return _apiClient
                .Post(API_POST_BP_RECOVERY, parameters)
                .Select(MakeBPRecoveryByProtobufs)
                .First();
        }
        
        public IObservable<APModel> UpdateAP(UI.Scripts.SubPage.RecoveryType type)
        {
            // Defaults to the full-recovery item; every RecoveryType other than Small (half) also
            // takes this path.
            var api = string.Format(API_POST_AP_RECOVERY,"ap_recover_full");
            // Only Small switches to the half-recovery item id. The item id is placed in the URL,
            // so the POST carries no body.
            if(type==UI.Scripts.SubPage.RecoveryType.Small)
            {
                api = string.Format(API_POST_AP_RECOVERY, "ap_recover_half");
            }
            return _apiClient
                .Post(api)
                .Select(MakeAPRecoveryByProtobufs)
                .First();
        }

        /// <summary>
        /// Empty responses give null. Otherwise LINQ runs lazily and FirstOrDefault stops after one
        /// item, so only the first message is cast and converted and any extra messages are
        /// ignored. If that first message is not an App.Models.GameUser, Cast throws
        /// InvalidCastException.
        /// </summary>
        private Domains.GameUser.GameUser MakeGameUserByProtobufs(IList<ProtoBuf.IExtensible> protobufs)
        {
            if (protobufs.Count <= 0)
            {
                return null;
            }
            return protobufs
                .Cast<App.Models.GameUser>()
                .Select(GameUserFactory.Make)
                .FirstOrDefault();
        }

        private Domains.GameUser.ExpansionResult MakeExpansionResultByProtobufs(IList<ProtoBuf.IExtensible> protobufs)
        {
            if (protobufs.Count <= 0)
            {
                return null;
            }

            return protobufs
                .Cast<App.Models.ExpansionResult>()
                .Select(ExpansionResultFactory.Make)
                .FirstOrDefault();
        }

        /// <summary>
        /// Shared by GetBP and UpdateBP, so both read and recover calls expect an App.Models.BP as
        /// the first message.
        /// </summary>
        private BPModel MakeBPRecoveryByProtobufs(IList<ProtoBuf.IExtensible> protobufs)
        {
            if (protobufs.Count <= 0)
            {
                return null;
            }
            return protobufs
                .Cast<App.Models.BP>()
                .Select(BPFactory.Make)
                .FirstOrDefault();
        }

        /// <summary>
        /// Shared by GetAP and UpdateAP; the first message must be an App.Models.AP.
        /// </summary>
        private APModel MakeAPRecoveryByProtobufs(IList<ProtoBuf.IExtensible> protobufs)
        {
            if (protobufs.Count <= 0)
            {
                return null;
            }
            return protobufs
                .Cast<App.Models.AP>()
                .Select(APFactory.Make)
                .FirstOrDefault();
        }

        /// <summary>
        /// Same pattern as MakeGameUserByProtobufs, but the first message must be a UserProfile.
        /// </summary>
        private Domains.GameUser.GameUser MakeUserProfile(IList<ProtoBuf.IExtensible> protobufs)
        {
            if (protobufs.Count <= 0)
            {
                return null;
            }
            return protobufs
                .Cast<UserProfile>()
                .Select(GameUserFactory.Make)
                .FirstOrDefault();
        }
        /// <summary>
        /// ToList forces the cast of every element, so one message of another type throws. The
        /// whole list goes to the factory at once. An empty response gives null, not an empty list.
        /// </summary>
        private List<UserIcon> UserIconList(List<ProtoBuf.IExtensible> protobufs)
        {
            if (protobufs.Count <= 0)
            {
                return null;
            }
            return UserIconFactory.Make(protobufs.Cast<HavingUserIcon>().ToList());
        }
        /// <summary>
        /// Same as UserIconList, but every element must be a HavingSpecialUserIcon.
        /// </summary>
        private List<UserIcon> SpecialUserIconList(List<ProtoBuf.IExtensible> protobufs)
        {
            if (protobufs.Count <= 0)
            {
                return null;
            }
            return UserIconFactory.Make(protobufs.Cast<HavingSpecialUserIcon>().ToList());
        }
    }
}
