/*
 * Drives one mission tab: it binds a reactive slide-list view model, rebuilds the slide list view
 * each time that model changes, and derives from the cards' clear conditions whether a notice icon
 * should show. Bind must run before the other members are useful, since it sets ViewModel and
 * starts every subscription. Turning the tab toggle on emits through OnActiveAsObservable, and
 * hiding the group while its toggle is on first signals ActiveTabDisableObservable.
 */
using System;
using System.Linq;
using Program.Scripts.Domains.Missions;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Mission;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Parts
{
    public class MissionTabListView : MonoBehaviour
    {
        [SerializeField] Toggle _tabToggle;
        [SerializeField] NodeFactory _slideList;
        [SerializeField] GameObject _attentionIcon;

        public IReadOnlyReactiveProperty<ISlideListHViewModel> ViewModel { get; private set; }
        readonly ReactiveProperty<bool> _isReceivable = new ReactiveProperty<bool>();
        public IReadOnlyReactiveProperty<bool> IsReceivable => _isReceivable;

        SerialDisposable _disposable = new SerialDisposable();

        public void Bind(IReadOnlyReactiveProperty<ISlideListHViewModel> viewModel, Component parent)
        {
            ViewModel = viewModel;
            _disposable.AddTo(parent);
            
            viewModel
                .Do(vm =>
                {
                    // Assigning to the SerialDisposable disposes the previous model's
                    // subscription, so only the current model drives _isReceivable. DefaultIfEmpty
                    // gives CombineLatest one false source when there are no cards, so the flag
                    // becomes false instead of never emitting. Example: conditions [InProgress,
                    // Completed] give [false, true], so the result is true.
                    _disposable.Disposable = vm
                        .MissionListCardViewModels
                        .Select(x => x
                            .Condition
                            .Select(condition => condition == ClearCondition.Completed))
                        .DefaultIfEmpty(Observable.Return(false))
                        .CombineLatest()
                        .Select(isReceivableList => isReceivableList.Any(isReceivable => isReceivable))
                        .Subscribe(isReceivable => _isReceivable.Value = isReceivable);

                    var view = _slideList
                        .Instance
                        .GetComponent<SlideListHView>();

                    // The old mission list is cleared before binding the new model, so cards do
                    // not pile up across model changes.
                    view.DeleteMissionListView();

                    view.Bind(vm);
                })
                .Subscribe()
                .AddTo(parent);
            
            CommonIconLoader.LoadNoticeIconImage()
                .Subscribe(sprite =>
                {
                    _attentionIcon.GetComponent<Image>().sprite = sprite;
                })
                .AddTo(this);
            
            IsReceivable
                .Subscribe(_attentionIcon.SetActive)
                .AddTo(parent);
        }

        public IObservable<Unit> OnActiveAsObservable()
        {
            return _tabToggle
                .OnValueChangedAsObservable()
                .Where(isOn => isOn)
                .AsUnitObservable();
        }

        public void ChangeMissionGroupVisible(bool visible)
        {
            // The event fires before deactivation, and only when the tab being hidden is the
            // selected one, so listeners can still react while it is active.
            if (!visible && _tabToggle.isOn)
            {
                _activeTabDisableSubject.OnNext(Unit.Default);
            }

            this.gameObject.SetActive(visible);
        }

        public bool TryActivateTab()
        {
            // activeSelf checks only this object's own flag; when it is off, the toggle is left
            // untouched and false is returned.
            if (!this.gameObject.activeSelf)
            {
                return false;
            }
            
            _tabToggle.isOn = true;
            return true;
        }

        readonly Subject<Unit> _activeTabDisableSubject = new Subject<Unit>();
        public IObservable<Unit> ActiveTabDisableObservable => _activeTabDisableSubject;
    }
}
