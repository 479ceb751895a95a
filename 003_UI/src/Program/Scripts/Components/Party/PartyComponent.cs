/*
 * Lazily creates one shared front for the party repository. It lists the player's parties, lists
 * another game user's parties, saves an edited party, and creates starting parties when the player
 * has none.
 */
using System.Collections.Generic;
using ID = Program.Scripts.Domains.GameUser.ID;
using Program.Scripts.Domains.Party;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace Program.Scripts.Components.Party
{
    public class PartyComponent
    {
        private static PartyComponent _instance;
        
        private readonly IPartyRepository _repository;

        private PartyComponent(
            IPartyRepository repository
        )
        {
            _repository = repository;
        }
        
        public static PartyComponent Instance
        {
            get
            {
                if (_instance == null) {
                    _instance = new PartyComponent(PartyRepository.GetInstance());
                }
                return _instance;
            }
        }
        
        public IObservable<List<Domains.Party.Party>> GetList()
        {
            // ContinueWith replaces each fetched list: a null or empty list is swapped for the
            // result of InitParty, and any other list passes through. Example: an empty list
            // triggers the repository's InitParty, and its parties are emitted in its place.
            return this._repository.GetList()
                .ContinueWith(x => 
                    x.IsNullOrEmpty() ? InitParty() : Observable.Return(x));
        }

        public IObservable<List<Domains.Party.Party>> GetListByGameUserID(ID gameUserID)
        {
            return _repository.GetListByGameUserID(gameUserID);
        }

        public IObservable<Domains.Party.Party> Update(Domains.Party.Party newParty)
        {
            // Only the power, the slot and the formation's leader, main members and sub member are
            // passed to the repository.
            return _repository.Update(
                    newParty.ComprehensivePower, 
                    newParty.PartySlot, 
                    newParty.Formation.Leader, 
                    newParty.Formation.MainMembers, 
                    newParty.Formation.SubMember
                );
        }

        IObservable<List<Domains.Party.Party>> InitParty()
        {
            return this._repository.InitParty();
        }
    }
}
