/*
 * A component on the friend menu popup that, once started, closes the popup whenever its close
 * button or any of its four friend buttons is clicked. It reads the IndexFriend component from its
 * own GameObject, so both must sit on the same object.
 */
using UnityEngine;
using UI.Scripts.SubPage;
using UniRx;
using UI.Scripts.Route;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageTransitions.Profile;
using UI.Scripts.UIEnum;
using UI.Scripts.PageTransitions.Episode;
using UI.Scripts.PageTransitions.Help;
using UI.Scripts.Parts;

namespace  UI.Scripts.PageViewModels.Popup.SubPage
{
    
    public class IndexFriendViewModel: MonoBehaviour {

        IndexFriend _popup;

        private void Start()
        {
            _popup = gameObject.GetComponent<IndexFriend>();   

            // AddTo(this) ends each subscription when this component is destroyed.
            _popup.OnClickCloseAsObservable().Subscribe(CloseSelf).AddTo(this);     
            _popup.OnClickFriendMainAsObservable().Subscribe(CloseSelf).AddTo(this);
            _popup.OnClickFriendSearchAsObservable().Subscribe(CloseSelf).AddTo(this);
            _popup.OnClickFriendRequestAsObservable().Subscribe(CloseSelf).AddTo(this);
            _popup.OnClickFriendApprovalAsObservable().Subscribe(CloseSelf).AddTo(this);
        }

        void CloseSelf(UniRx.Unit unit)
        {
            Close();
        }

        void Close()
        {
            Observable.FromCoroutine(PopupController.Instance.Close).Subscribe().AddTo(this);
        }
    }
}
