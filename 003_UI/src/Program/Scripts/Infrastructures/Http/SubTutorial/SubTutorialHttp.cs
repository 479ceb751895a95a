/*
 * Tracks whether the user has already opened each sub-tutorial page. A page enum value is mapped
 * to its path segment; a GET reads the page's accessed flag and a POST marks the page as accessed.
 * Both calls use the same page-name map. A page missing from the map throws KeyNotFoundException
 * while the path is built, before any request is sent. Both calls pass on only the first response.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using ProtoBuf;
using UI.Scripts.UIEnum;
using UniRx;
using SubTutorialModel = App.Models.SubTutorial;
using Program.Scripts.Components.Communication;

namespace Program.Scripts.Infrastructures.Http.SubTutorial
{
    public class SubTutorialHttp : ISubTutorialHttp
    {
        IApiClient _client;
        
        /// <summary>
        /// These segments go straight into the route. For example, SpQuest maps to sp_quest, which
        /// gives /sub_tutorial/sp_quest/status.
        /// </summary>
        readonly Dictionary<SubTutorialPage, string> PAGE_NAMES = new Dictionary<SubTutorialPage, string>()
        {
            { SubTutorialPage.SpQuest,             "sp_quest" },
            { SubTutorialPage.CharacterEnhance,    "character_enhance" },
            { SubTutorialPage.CharacterEvolution,  "character_evolution" },
            { SubTutorialPage.CharacterBreakLimit, "character_break_limit" },
            { SubTutorialPage.CharacterParty,      "character_party" },
            { SubTutorialPage.EquipmentEnhance,    "equipment_enhance" },
            { SubTutorialPage.EquipmentSet,        "equipment_set" },
            { SubTutorialPage.Arena,               "arena" },
            { SubTutorialPage.RelicEnhancers,      "relic_enhancers" },
            { SubTutorialPage.SpQuestEnhance,      "sp_quest_enhance" },
            { SubTutorialPage.SpQuestEvolution,    "sp_quest_evolution" },
            { SubTutorialPage.SpQuestEquipment,    "sp_quest_equipment" },
            { SubTutorialPage.SpQuestGold,         "sp_quest_gold" }
        };

        const string SUB_TUTORIAL_GET_ENDPOINT = "/sub_tutorial/{0}/status";

        /// <summary>
        /// Although the name says PUT, NotifyAccess sends this path with Post and no body.
        /// </summary>
        const string SUB_TUTORIAL_PUT_ENDPOINT = "/sub_tutorial/{0}/accessed";

        public SubTutorialHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        /// <summary>
        /// Returns the inverse of the server's isAccessed flag, so isAccessed false yields true,
        /// meaning a first access. A response with no messages errors from LINQ First, and a
        /// message of another type makes Cast throw.
        /// </summary>
        public IObservable<bool> IsFirstAccess(SubTutorialPage page)
        {
            return _client.Get(string.Format(SUB_TUTORIAL_GET_ENDPOINT, PAGE_NAMES[page])).Select((protobuf) => {
                    return protobuf.Cast<SubTutorialModel>().First();
                })
                .Select((subTutorialModel) => {
                    return !subTutorialModel.isAccessed;
                }).First();
        }

        public IObservable<UniRx.Unit> NotifyAccess(SubTutorialPage page)
        {
            return _client.Post(string.Format(SUB_TUTORIAL_PUT_ENDPOINT, PAGE_NAMES[page])).AsUnitObservable().First();
        }
    }
}
