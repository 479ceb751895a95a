/*
 * Prepares the friend main page by loading the friend list and then the greeting status in
 * sequence, storing each in a field. It binds both to the view together with an optional user ID.
 * Bind sets that ID beforehand, and BindLoadedModels passes it on and then clears it, so it
 * applies to one bind only.
 */
using Program.Scripts.Components.Friend;
using System.Collections;
using UI.Scripts.Common;
using UI.Scripts.Page;
using UI.Scripts.PageViewModels.Friend;
using UI.Scripts.Parts;
using UnityEngine;
using UniRx;
using Program.Scripts.Domains.Friend;
using System.Collections.Generic;
using Program.Scripts.Domains.Friend.Greeting;
using Program.Scripts.Components.Friend.Greeting;
using Program.Scripts.Domains.GameUser;
using ID = Program.Scripts.Domains.GameUser.ID;

namespace UI.Scripts.PageTransitions.Friend 
{
    public class FriendMainTransition : PageTransition 
    {
        List<Program.Scripts.Domains.Friend.Friend> _friendList;
        GreetingStatus _greetingStatus;
        ID _otherGameUserID;

        public FriendMainTransition() {}

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            yield return FriendComponent.GetInstance().GetList().StartAsCoroutine(
                (list) =>
                {
                    _friendList = list;
                },
                (ex)=>
                {
                    Debug.LogError($"Failed to Get:{ex.Message}");
                    // Logs and then rethrows, so a failed fetch is not swallowed and the greeting
                    // status is not requested.
                    throw ex;
                }
            );

            yield return GreetingComponent.GetInstance().GetGreetingStatus().StartAsCoroutine(
                (result) => {
                    _greetingStatus = result;
                },
                (ex) => {
                    Debug.LogError($"Failed to Get:{ex.Message}");
                    throw ex;
                }
            );

            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.gameObject.GetComponent<FriendMainView>();
            view.Bind(_friendList, _greetingStatus, _otherGameUserID);
            // Cleared after use, so a later bind without a fresh Bind call passes null to the
            // view.
            _otherGameUserID = null;
        }

        public void Bind(ID otherGameUserID)
        {
            _otherGameUserID = otherGameUserID;
        }
    }
}
