/*
 * Keeps an ordered list of card view models in which each entry holds either a search card or an
 * approval card, with the other slot null, so one list can back a mixed sequence of cards.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Friend;
using UniRx;

namespace UI.Scripts.Parts
{
    public class FriendListCardPackModelData
    {
        private List<Tuple<IFriendListCardFriendSearchViewModel, IFriendListCardFriendApprivalViewModel>> _viewModels;

        public FriendListCardPackModelData()
        {
            _viewModels =
                new List<Tuple<IFriendListCardFriendSearchViewModel, IFriendListCardFriendApprivalViewModel>>();
        }
        
        public int GetCount()
        {
            return _viewModels.Count;
        }

        public void Add(IFriendListCardFriendSearchViewModel friendListCardFriendSearchViewModel)
        {
            // The cast gives Tuple.Create a typed null for the empty approval slot.
            _viewModels.Add(Tuple.Create(friendListCardFriendSearchViewModel,
                (IFriendListCardFriendApprivalViewModel) null));
        }
        
        public void Add(IFriendListCardFriendApprivalViewModel friendListCardFriendSearchViewModel)
        {
            // Here the search slot is the typed null and the approval model fills the second slot.
            _viewModels.Add(Tuple.Create((IFriendListCardFriendSearchViewModel) null,
                friendListCardFriendSearchViewModel));
        }

        public Tuple<IFriendListCardFriendSearchViewModel, IFriendListCardFriendApprivalViewModel> At(int index)
        {
            // An index outside 0 to GetCount()-1 throws from the List indexer.
            return _viewModels[index];
        }
    }
}
