/*
 * Forwards supporter calls to the ISupporterUserHttp passed in: listing Supporters and fetching an
 * NPC's CharacterDetail for a battle, plus Entry, which yields only a Unit. The ID alias selects
 * the quest battle ID type.
 */
using Program.Scripts.Domains.Character;
using ID = Program.Scripts.Domains.Quest.QuestBattle.ID;
using Program.Scripts.Domains.SupportUser;
using Program.Scripts.Infrastructures.Http.SupporterUser;
using System.Collections.Generic;
using UniRx;
using Unit = UniRx.Unit;

namespace Program.Scripts.Infrastructures.Loaders.SupporterUser
{
    public class SupportUserLoader
    {
        private readonly ISupporterUserHttp _supporterUserHttp;

        public SupportUserLoader(ISupporterUserHttp http)
        {
            _supporterUserHttp = http;
        }

        /// <summary>
        /// Calls the HTTP layer's GetList under a more specific name and passes the battle ID
        /// through unchanged.
        /// </summary>
        public IObservable<List<Supporter>> GetSupporters(ID battleID)
        {
            return _supporterUserHttp
                .GetList(battleID);
        }

        public IObservable<CharacterDetail> GetNPCCharacterDetail(ID battleID)
        {
            return _supporterUserHttp
                .GetNPCCharacterDetail(battleID);
        }

        public IObservable<Unit> Entry()
        {
            return _supporterUserHttp
                .Entry();
        }
    }
}
