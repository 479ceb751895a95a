/*
 * Lazily creates one shared store over the shared PartyRepository and passes party-list requests
 * straight to it; the constructor is private, so GetInstance is the only way to get a store.
 */
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Party
{
    public class PartyDataStore : IPartyDataStore
    {
        private static PartyDataStore _instance;
        private readonly IPartyRepository _partyRepository;

        private PartyDataStore(IPartyRepository partyRepository)
        {
            _partyRepository = partyRepository;
        }

        public static PartyDataStore GetInstance()
        {
            if (_instance == null)
            {
                _instance = new PartyDataStore(PartyRepository.GetInstance());
            }

            return _instance;
        }

        public IObservable<List<Party>> GetList()
        {
            return _partyRepository.GetList();
        }
    }
}
