/*
 * Opens the friend sort/filter sub page. Bind stores a friend sort flag object. BindLoadedModels
 * wraps it in a new view model and also gives the view the sort type value it holds at that
 * moment. Loading is left to the base class.
 */
using System.Collections;
using Program.Scripts.Domains.Friend;
using UI.Scripts.PageViewModels.Friend;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions
{
    public class SortFilterFriendTransition : CommonSubPageTransition
    {
        private FriendSortFlag _FriendSortFlag;


        public override IEnumerator LoadAsync()
        {
            return base.LoadAsync();
        }

        public override void BindLoadedModels()
        {
            var viewModel = new SortFilterFriendViewModel(_FriendSortFlag);

            var view = _pageInstance.gameObject.GetComponent<SortFilterFriendView>();
            // The sort type is read at bind time, so Bind must have been called first or this read
            // throws.
            view.Bind(viewModel, _FriendSortFlag.SortType.Value);
        }

        public void Bind(FriendSortFlag friendSortFlag)
        {
            _FriendSortFlag = friendSortFlag;
        }
    }
}
