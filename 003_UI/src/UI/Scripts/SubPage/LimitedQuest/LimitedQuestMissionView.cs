/*
 * Connects a mission list view model to the mission tab. A reactive slot holding the list view
 * model is handed to the mission list once. Each emission from Watch then replaces that slot's
 * value and rebinds the navigator character and the claim-all button. Stream errors go to
 * Debug.LogException, and the subscription is disposed together with this component.
 */
using System;
using DG.Tweening;
using Program.Scripts.Domains.Missions;
using UI.Scripts.Interfaces.Mission;
using UI.Scripts.PageViewModels.Mission;
using UI.Scripts.Parts;
using UniRx;
using UnityEngine;

namespace UI.Scripts.SubPage.LimitedQuest
{
    public class LimitedQuestMissionView : MonoBehaviour
    {
        [SerializeField, Header("報酬の一括受け取りボタン")]
        ButtonView _claimAllButton;

        [SerializeField, Header("ミッションのリストのビュー")]
        MissionTabListView _missionList;

        [SerializeField, Header("ナビキャラのビューコンポーネント")]
        EventMissionNaviCharacterView _naviCharacter;
       
        public void Bind(IEventMissionListViewModel viewModel)
        {
            // Seeded with an empty mission list so the list view has a value to bind before the
            // first emission arrives.
            ReactiveProperty<ISlideListHViewModel> watchedMissionViewModel =
                new ReactiveProperty<ISlideListHViewModel>(new SlideListHViewModel(new System.Collections.Generic.List<Mission>()));
            _missionList.Bind(watchedMissionViewModel, this);
            // Do runs ahead of UpdateView on every emission, so the mission list is swapped before
            // the navigator and button are rebound.
            viewModel.Watch().Do(vm =>
            {
                watchedMissionViewModel.Value = vm.MissionList;
            }).Subscribe(UpdateView, Debug.LogException).AddTo(this);
        }

        private void UpdateView(IEventMissionListViewModel viewModel)
        {
            _naviCharacter.Bind(viewModel);
            _claimAllButton.Bind(viewModel.ClaimAllButton);
        }
    }
}
