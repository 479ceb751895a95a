/*
 * Prepares the friend approval page. LoadAsync fetches the pending applicant list and then the
 * friend list, one after the other, storing each in a field. BindLoadedModels builds the view
 * model from both, subscribes the view to list updates and binds it, passing an optional user ID
 * that Bind set earlier.
 */
using Program.Scripts.Components.Friend;
using Program.Scripts.Components.Friend.FriendApplicant;
using System;
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.Common;
using UI.Scripts.Page.View;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.PageViewModels.Friend;
using UI.Scripts.Parts;
using UI.Scripts.Parts.PartsViewModels.Common;
using UI.Scripts.Route;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Program.Scripts.Domains.Friend.FriendApplicant;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.GameUser;
using ID = Program.Scripts.Domains.GameUser.ID;

namespace UI.Scripts.PageTransitions.Friend 
{
    public class FriendApprovalTransition : PageTransition 
    {
        List<FriendApplicant> _friendApplicantList;
        List<Program.Scripts.Domains.Friend.Friend> _friendList;
        FriendApprovalViewModel _viewModel;
        /// <summary>
        /// One-shot value: set by Bind, handed to the view in the next BindLoadedModels, then
        /// cleared to null.
        /// </summary>
        ID _otherGameUserID;

        public FriendApprovalTransition() {}

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            yield return FriendApplicantComponent.GetInstance().GetApprovalList().StartAsCoroutine(
                (list) =>
                {
                    _friendApplicantList = list;
                },
                (ex)=>
                {
                    Debug.LogError($"Failed to Get:{ex.Message}");
                    // Logs and then rethrows inside the coroutine, so the failure is not swallowed
                    // and the load does not go on to the friend list.
                    throw ex;
                }
            );

            yield return FriendComponent.GetInstance().GetList().StartAsCoroutine(
                (list) =>
                {
                    _friendList = list;
                },
                (ex)=>
                {
                    Debug.LogError($"Failed to Get:{ex.Message}");
                    throw ex;
                }
            );

            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.gameObject.GetComponent<FriendApprovalView>();
            // The current number of friends is what gets passed as the capacity argument.
            var friendCapacity = _friendList.Count;
            _viewModel = new FriendApprovalViewModel(_friendApplicantList, view, friendCapacity);

            // Redraws the list on every update the view model reports; AddTo(view) ends the
            // subscription when the view is destroyed.
            _viewModel.OnFriendApprovalListUpdateAsObservable()
                .Subscribe((_) =>
                    {
                        view.UpdateList(_viewModel);
                    }
                ).AddTo(view);
            
            view.Bind(_viewModel, _otherGameUserID);
            _otherGameUserID = null;
        }

        public void Bind(ID otherGameUserID)
        {
            _otherGameUserID = otherGameUserID;
        }
    }
}
