/*
 * Forwards every party operation (listing, listing by game user, updating and initializing) to a
 * PartyLoader built on the HTTP party client, and adds no logic of its own. GetInstance lazily
 * creates one shared repository on the global API client.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Infrastructures.Http.Party;
using Program.Scripts.Infrastructures.Loaders.Party;
using UniRx;

namespace Program.Scripts.Domains.Party
{
    public class PartyRepository : IPartyRepository
    {
        private static PartyRepository _instance;
        private readonly PartyLoader _partyLoader;

        private PartyRepository(PartyLoader partyLoader)
        {
            _partyLoader = partyLoader;
        }

        /// <summary>
        /// Builds its own loader on the given client; instances made here are separate from the one
        /// that GetInstance returns.
        /// </summary>
        public PartyRepository(IApiClient apiClient)
        {
            _partyLoader = new PartyLoader(new PartyHttp(apiClient));
        }

        public static PartyRepository GetInstance()
        {
            if (_instance != null) return _instance;

            _instance = new PartyRepository(new PartyLoader(new PartyHttp(ApiClient.GetInstance())));
            return _instance;
        }

        public IObservable<List<Party>> GetList()
        {
            return _partyLoader.GetList();
        }

        public IObservable<List<Party>> GetListByGameUserID(GameUser.ID gameUserID)
        {
            return _partyLoader.GetListByGameUserID(gameUserID);
        }

        /// <summary>
        /// Passes the power through as given; nothing here recomputes it from the slots.
        /// </summary>
        public IObservable<Party> Update(float comprehensivePower, PartySlot partySlot, Slot leader,
            NormalSlots normalMembers, Slot subMember)
        {
            return _partyLoader.Update(comprehensivePower, partySlot, leader, normalMembers, subMember);
        }

        public IObservable<List<Party>> InitParty()
        {
            return _partyLoader.InitParty();
        }
    }
}
