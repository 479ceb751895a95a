/*
 * Provides one lazily created, shared access point for supporter data, backed by a supporter
 * loader over HTTP on the shared API client. GetList fetches the supporters offered for a quest
 * battle, and GetNPCCharacterDetail fetches the NPC character detail for a battle. Entry calls the
 * loader's entry request. Each method returns the loader's observable unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Quest.QuestBattle;
using Program.Scripts.Infrastructures.Http.SupporterUser;
using Program.Scripts.Infrastructures.Loaders.SupporterUser;
using UniRx;

namespace Program.Scripts.Domains.SupportUser
{
    public class SupportUserRepository : ISupportUserRepository
    {
        static SupportUserRepository _instance;
        readonly SupportUserLoader _supportUserLoader;

        SupportUserRepository(SupportUserLoader supportUserLoader)
        {
            _supportUserLoader = supportUserLoader;
        }

        public static SupportUserRepository GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }
            _instance = new SupportUserRepository(new SupportUserLoader(new SupportUserHttp(ApiClient.GetInstance())));
            return _instance;
        }


        public IObservable<List<Supporter>> GetList(Quest.QuestBattle.ID battleID)
        {
            return _supportUserLoader.GetSupporters(battleID);
        }

        public IObservable<CharacterDetail> GetNPCCharacterDetail(Quest.QuestBattle.ID battleID)
        {
            return _supportUserLoader.GetNPCCharacterDetail(battleID);
        }

        public IObservable<Unit> Entry()
        {
            return _supportUserLoader.Entry();
        }
    }
}
