/*
 * Party contract returning UniRx observables for listing, listing per GameUser ID, updating and
 * InitParty.
 */
using UniRx;
using System.Collections.Generic;

namespace Program.Scripts.Domains.Party
{
    public interface IPartyRepository
    {
        IObservable<List<Party>> GetList();
        IObservable<List<Party>> GetListByGameUserID(GameUser.ID gameUserID);
        /// <summary>
        /// Takes a float and a PartySlot, where IPartyCommand.Update takes an ID.
        /// </summary>
        IObservable<Party> Update(float comprehensivePower, PartySlot partySlot, Slot leader, NormalSlots normalMembers, Slot subMember);
        IObservable<List<Party>> InitParty();
    }
}
