/*
 * Forwards party requests to the IPartyHttp passed in and returns each observable unchanged:
 * GetList without an ID, GetListByGameUserID, Update, and InitParty. The ID alias selects the game
 * user ID type, and Domains.Party.Party is qualified because a bare Party names this namespace.
 */
using ID = Program.Scripts.Domains.GameUser.ID;
using Program.Scripts.Domains.Party;
using Program.Scripts.Infrastructures.Http.Party;
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.Party
{
    public class PartyLoader
    {
        private readonly IPartyHttp _partyHttp;

        public PartyLoader(IPartyHttp http)
        {
            _partyHttp = http;
        }

        public IObservable<List<Domains.Party.Party>> GetList()
        {
            return _partyHttp.GetList();
        }

        public IObservable<List<Domains.Party.Party>> GetListByGameUserID(ID gameUserID)
        {
            return _partyHttp.GetListByGameUserID(gameUserID);
        }

        /// <summary>
        /// The lineup is sent in separate pieces (a leader Slot, NormalSlots and a sub-member Slot)
        /// for the given PartySlot, with a comprehensivePower the loader neither computes nor
        /// checks.
        /// </summary>
        public IObservable<Domains.Party.Party> Update(float comprehensivePower, PartySlot partySlot, Slot leader, NormalSlots normalMembers, Slot subMember)
        {
            return _partyHttp.Update(comprehensivePower, partySlot, leader, normalMembers, subMember);
        }

        public IObservable<List<Domains.Party.Party>> InitParty()
        {
            return _partyHttp.InitParty();
        }
    }
}
