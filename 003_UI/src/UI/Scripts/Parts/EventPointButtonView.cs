/*
 * Wires the shop button so that each click takes the limited quest shop mission transition from
 * PopupController, calls SetSelectShop on it and passes it to TransitionController.
 */
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// イベントボタンビュー
    /// </summary>
    public class EventPointButtonView : MonoBehaviour
    {
        [SerializeField, Header("イベントボタン：ショップ")]
        Button _eventPointButton;

        /// <summary>
        /// ボタンバインド
        /// </summary>
        public void Bind()
        {
            // The subscription lasts until this GameObject is destroyed; the lambda parameter is
            // the click value and is not used.
            _eventPointButton
                .OnClickAsObservable(30)
                .Subscribe(_eventPointButton =>
                {
                    // The transition is set up with SetSelectShop before it is passed to
                    // Transition.
                    var transition = PopupController.Instance.GetTransition<LimitedQuestShopMissionTransition>();
                    transition.SetSelectShop();
                    TransitionController.Instance.Transition(transition);
                })
                .AddTo(this);
        }
    }
}
