/*
 * Forwards character library requests to the ICharacterLibraryContentHttp passed in. The calls
 * list all library contents, fetch one by GroupID, list the Character entries recorded for a
 * group, and report that a group was viewed. Each result is the HTTP observable unchanged.
 */
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Library.Character;
using Program.Scripts.Infrastructures.Http.Library.Character;
using System;
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.Library.Character
{
    public class CharacterLibraryContentLoader
    {
        private readonly ICharacterLibraryContentHttp _http;

        public CharacterLibraryContentLoader(ICharacterLibraryContentHttp http)
        {
            _http = http;
        }

        public IObservable<IEnumerable<CharacterLibraryContent>> GetList()
        {
            return _http.GetList();
        }

        public IObservable<CharacterLibraryContent> Get(GroupID groupID)
        {
            return _http.Get(groupID);
        }

        /// <summary>
        /// Domains.Character.Character is qualified because inside this namespace a bare Character
        /// resolves to the enclosing namespace segment, not the type.
        /// </summary>
        public IObservable<IEnumerable<Domains.Character.Character>> GetCharacterHistoryListByGroup(GroupID groupID)
        {
            return _http.GetCharacterHistoryListByGroup(groupID);
        }

        public IObservable<Unit> NotifyCharacterViewed(GroupID groupID)
        {
            return _http.NotifyCharacterViewed(groupID);
        }
    }
}
