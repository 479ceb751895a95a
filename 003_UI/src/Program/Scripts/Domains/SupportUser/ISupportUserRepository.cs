/*
 * Given a battle ID, lists Supporter values or fetches an NPC CharacterDetail; Entry takes no
 * arguments and emits Unit.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Party;
using Program.Scripts.Domains.Quest.QuestBattle;

namespace Program.Scripts.Domains.SupportUser
{
    public interface ISupportUserRepository
    {
        IObservable<List<Supporter>> GetList(Quest.QuestBattle.ID battleID);
        IObservable<CharacterDetail> GetNPCCharacterDetail(Quest.QuestBattle.ID battleID);
        IObservable<Unit> Entry();
    }
}
