/*
 * Popup that holds a mission tab and a shop tab behind two toggles. Bind hands each view model to
 * its tab, sets the starting toggle states and wires the close button to close every popup. The
 * view models are stored only so that OnDestroy can call CleanUp on both. Bind must therefore run
 * before the popup is destroyed. Open and Close yield until the animator has played the named
 * state.
 */
using System;
using DG.Tweening;
using System.Collections;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UI.Scripts.Interfaces.Mission;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.Subpage.LimitedQuest;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.SubPage.LimitedQuest
{
    public class LimitedQuestShopMissionView : Parts.Popup
    {
        [SerializeField, Header("アニメーター")]
        Animator _animator = null;

        [SerializeField, Header("閉じるボタン")]
        Button _closeButton = null;

        [SerializeField, Header("ミッションタブのToggle")]
        Toggle _missionToggle = null;

        [SerializeField, Header("ショップタブのToggle")]
        Toggle _shopToggle = null;

        [SerializeField, Header("ミッションタブのビュー")]
        LimitedQuestMissionView _missionTab = null;

        [SerializeField, Header("ショップタブのビュー")]
        LimitedQuestShopView _shopTab = null;

        IEventMissionListViewModel _missionViewModel;
        IShopShowcaseViewModel _shopViewModel;

        const string SUBPAGE_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        const string SUBPAGE_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        public override IEnumerator Open()
        {
            yield return _animator.PlayAsync(SUBPAGE_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _animator.PlayAsync(SUBPAGE_ANIMATION_CLOSE);
        }

        /// <summary>
        /// The flags are assigned to the toggles as given, so the caller picks the starting tab. By
        /// default the mission tab starts on and the shop tab off.
        /// </summary>
        public void Bind(IEventMissionListViewModel missionViewModel, IShopShowcaseViewModel shopViewModel, bool isSelectedMission = true, bool isSelectedShop = false)
        {
            _missionViewModel = missionViewModel;
            _shopViewModel = shopViewModel;
            _missionTab.Bind(missionViewModel);
            _shopTab.Bind(shopViewModel);
            _missionToggle.isOn = isSelectedMission;
            _shopToggle.isOn = isSelectedShop;

            // Each Bind call adds another subscription. All of them are disposed together with
            // this component.
            _closeButton.OnClickAsObservable(30)
                .Subscribe(_ => PopupController.Instance.CloseAllStartAsCoroutine(), Debug.LogException)
                .AddTo(this);
        }

        /// <summary>
        /// Releases both view models when the popup goes away; the tabs' own subscriptions end
        /// through AddTo.
        /// </summary>
        private void OnDestroy()
        {
            _missionViewModel.CleanUp();
            _shopViewModel.CleanUp();
        }
    }
}
