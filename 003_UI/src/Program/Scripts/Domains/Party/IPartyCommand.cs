/*
 * Single Update call that takes an ID and slots and emits the resulting Party.
 */
using UniRx;

namespace Program.Scripts.Domains.Party
{
    public interface IPartyCommand
    {
        IObservable<Party> Update(ID id, Slot leader, NormalSlots normalMembers, Slot subMember);
    }
}
