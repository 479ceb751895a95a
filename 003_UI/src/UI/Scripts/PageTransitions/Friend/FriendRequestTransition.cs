/*
 * Prepares the friend request page. LoadAsync fetches the pending friend applicants and then the
 * player's friend list, one after the other, and logs and rethrows any failure. BindLoadedModels
 * passes the applicants, the view and the current friend count to the view model. It also passes a
 * user ID that Bind may have set before the page opened.
 */
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Components.Friend;
using Program.Scripts.Components.Friend.FriendApplicant;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Friend.FriendApplicant;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.Page.View;
using UI.Scripts.PageViewModels.Friend;
using UniRx;
using UnityEngine;
using ID = Program.Scripts.Domains.GameUser.ID;

namespace UI.Scripts.PageTransitions.Friend
{
    public class FriendRequestTransition : PageTransition
    {
        List<FriendApplicant> 
            _friendApplicantList;
        private FriendRequestViewModel _viewModel;
        
        private List<Program.Scripts.Domains.Friend.Friend> _friendList;
        private const string EXCEPTION_TEXT = "Failed to Get:";
        /// <summary>
        /// Optional target user set through Bind. It is handed to the view once and then cleared so
        /// a later reopen does not reuse it.
        /// </summary>
        private ID _otherGameUserID = null;
   
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
		
            yield return FriendApplicantComponent.GetInstance().GetApplicantList()
                .StartAsCoroutine(list => _friendApplicantList = list,
                    ex =>
                    {
                        Debug.LogError(EXCEPTION_TEXT+ex.Message);
                        throw ex;
                    });
            
            yield return FriendComponent.GetInstance().GetList()
                .StartAsCoroutine(list => _friendList = list,
                    ex =>
                    {
                        Debug.LogError(EXCEPTION_TEXT+ex.Message);
                        throw ex;
                    });
            
            _loading.Value = false;
            
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.gameObject.GetComponent<FriendRequestView>();
            // The view model needs only the number of friends, not the friend entries themselves.
            int friendCount = _friendList.Count;
            _viewModel = new FriendRequestViewModel(_friendApplicantList, view, friendCount);
            view.Bind(_viewModel, this._otherGameUserID);
            _otherGameUserID = null;
        }

        public void Bind(ID otherGameUserID)
        {
            this._otherGameUserID = otherGameUserID;
        }
    }
}
