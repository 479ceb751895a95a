/*
 * Prepares the friend search page. LoadAsync waits for the friend applicant request and then loads
 * the friend list. BindLoadedModels gives the friend count and the view to the search view model,
 * along with any user ID set by Bind, which is cleared after use.
 */
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Components.Friend;
using Program.Scripts.Components.Friend.FriendApplicant;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Friend.FriendApplicant;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.Page.View;
using UI.Scripts.PageViewModels.Friend;
using UniRx;
using UnityEngine;
using UnityEngine.Purchasing;
using ID = Program.Scripts.Domains.GameUser.ID;

namespace UI.Scripts.PageTransitions.Friend
{
    public class FriendSearchTransition : PageTransition
    {
        private FriendSearchViewModel _viewModel;
        private ID _otherGameUserID = null;
        List<Program.Scripts.Domains.Friend.Friend> _friendList;
        
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
			
            // ToYieldInstruction(false) keeps the error from being thrown, so a failed applicant
            // request is only logged and loading continues with the friend list.
            var corutine = FriendApplicantComponent.GetInstance().GetApplicantList().ToYieldInstruction(false);
            yield return corutine;
            if (corutine.HasError) {
                Debug.LogError("Failed to Get:"+ corutine.Error);
            }
            yield return FriendComponent.GetInstance().GetList()
                .StartAsCoroutine(list => _friendList = list,
                    ex =>
                    {
                        Debug.LogError("Failed to Get:"+ex.Message);
                        throw ex;
                    });
            
            _loading.Value = false;
        }

        public override void BindLoadedModels() {
            // The friend count comes from the list loaded in LoadAsync, so this method must run
            // after LoadAsync.
            int friendCount = _friendList.Count;
            var view = _pageInstance.gameObject.GetComponent<FriendSearchView>();
            _viewModel = new FriendSearchViewModel(view, friendCount);
            view.Bind(_viewModel, this._otherGameUserID);
            _otherGameUserID = null;
        }

        public void Bind(ID otherGameUserID)
        {
            this._otherGameUserID = otherGameUserID;
        }
    }
}
