/*
 * Lists Word values; RefreshList and See emit Unit and carry no data back.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Quest.QuestBattle;

namespace Program.Scripts.Domains.Word
{
    public interface IWordRepository
    {
        IObservable<List<Word>> GetList();
        IObservable<Unit> RefreshList(); 
        IObservable<Unit> See(Word word);
    }
}
