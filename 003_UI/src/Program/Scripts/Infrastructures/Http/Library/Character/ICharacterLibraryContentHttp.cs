/*
 * Character library calls: list all contents, get one by the Character.Master GroupID, list
 * character history for that group, and notify that it was viewed, which emits Unit.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Library.Character;

namespace Program.Scripts.Infrastructures.Http.Library.Character
{
    public interface ICharacterLibraryContentHttp
    {
        IObservable<IEnumerable<CharacterLibraryContent>> GetList();

        IObservable<CharacterLibraryContent> Get(GroupID groupID);
        IObservable<IEnumerable<Domains.Character.Character>> GetCharacterHistoryListByGroup(GroupID groupID);

        IObservable<Unit> NotifyCharacterViewed(GroupID groupID);
    }
}
