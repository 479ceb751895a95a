/*
 * Entry point for character library data. GetInstance builds one shared repository on its first
 * call and returns that same instance afterwards. It wires the ApiClient singleton and the content
 * factory into an HTTP source, wrapped in a CharacterLibraryContentLoader. The public constructor
 * accepts any loader, and instances built that way are separate from the shared one. Every query
 * and the viewed notification forward unchanged to the loader.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Infrastructures.Factories.Library.Character;
using Program.Scripts.Infrastructures.Http.Library.Character;
using Program.Scripts.Infrastructures.Loaders.Library.Character;
using UniRx;

namespace Program.Scripts.Domains.Library.Character
{
    public class CharacterLibraryContentRepository : ICharacterLibraryContentRepository
    {
        static CharacterLibraryContentRepository _instance;

        readonly CharacterLibraryContentLoader _loader;

        public CharacterLibraryContentRepository(CharacterLibraryContentLoader loader)
        {
            _loader = loader;
        }

        public static CharacterLibraryContentRepository GetInstance()
        {
            // Later calls return the first instance, and nothing replaces it.
            if (_instance != null) {
                return _instance;
            }

            var http = new CharacterLibraryContentHttp(
                ApiClient.GetInstance(),
                CharacterLibraryContentFactory.GetInstance()
            );

            _instance = new CharacterLibraryContentRepository(
                new CharacterLibraryContentLoader(http)
            );

            return _instance;
        }

        public IObservable<IEnumerable<CharacterLibraryContent>> GetList()
        {
            return _loader.GetList();
        }

        public IObservable<CharacterLibraryContent> Get(GroupID groupID)
        {
            return _loader.Get(groupID);
        }

        public IObservable<IEnumerable<Domains.Character.Character>> GetCharacterHistoryListByGroup(GroupID groupID)
        {
            return _loader.GetCharacterHistoryListByGroup(groupID);
        }

        public IObservable<Unit> NotifyCharacterViewed(GroupID groupID)
        {
            return _loader.NotifyCharacterViewed(groupID);
        }
    }
}
