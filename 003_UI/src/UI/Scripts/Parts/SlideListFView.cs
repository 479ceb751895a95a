/*
 * Builds the equipment thumbnail list for a scrolling panel and turns taps and long presses on its
 * entries into events and detail screens. Bind clears the container and turns each sorted,
 * filtered equipment into an EquipmentViewModel. It copies selection numbers from the held list,
 * wires each entry's click and long-press streams, and hands the list to the limited scroll
 * controller. A click pushes the view model to three subjects that callers read through the On...
 * methods, then plays a sound chosen from its selection number. A long press opens a common popup
 * for materials, or the equipment detail transition otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Common.InfiniteScroll.Limited;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class SlideListFView : MonoBehaviour
    {
        [SerializeField]
        private GameObject _equipView;

        [Header("ScrollRect")]
        [SerializeField]
        private ScrollRect _scrollRect;

        /// <summary>
        /// Passed to Bind: each new view model copies the SelectedNumber of the entry with the same
        /// Id, and null skips that copy.
        /// </summary>
        private List<EquipmentViewModel> _equipmentHoldList;
        /// <summary>
        /// Result of the last Bind, which SetBaseEquipment searches by UserEquipID, so Bind must
        /// run first.
        /// </summary>
        private List<ICommonThumbnailEquipmentStatusViewModel> _equipmentThumbnailStatusViewModels;

        [Header("ScrollController")]
        [SerializeField]
        private EquipmentStatusControllerLimited _equipmentStatusControllerLimited;

        /// <summary>
        /// Three of these subjects fire together on every click, while _onSelectBaseEquipment fires
        /// only from SetBaseEquipment.
        /// </summary>
        private readonly Subject<EquipmentViewModel> _onSelectMaterialEquipment = new Subject<EquipmentViewModel>();
        private readonly Subject<EquipmentViewModel> _onPressEquipment = new Subject<EquipmentViewModel>();
        private readonly Subject<EquipmentViewModel> _onSelectBaseEquipment = new Subject<EquipmentViewModel>();
        private readonly Subject<EquipmentViewModel> _onTapBaseEquipment = new Subject<EquipmentViewModel>();

        private const int POPUP_EQUIPMENT_MATERIAL_DETAIL = 65;

        /// <summary>
        /// Body text for the material popup: {0} is the equipment name inside a rich-text color
        /// tag, followed by a line break and {1}, the flavor text.
        /// </summary>
        private const string POPUP_TEXT_FORMAT_MATERIAL_DETAIL = "<color=#ffee33>{0}</color>\n{1}";
        /// <summary>
        /// A vertical normalized position of 1 is the top of a ScrollRect.
        /// </summary>
        private const float MAX_SCROLL_RECT_NUM = 1f;

        public void Bind(
            Equipments equipmentList,
            List<Program.Scripts.Domains.Character.Character> characterList,
            EquipmentPageType equipmentPageType = EquipmentPageType.EquipmentList,
            EquipmentViewModel selectEquipmentViewModel = null,
            List<EquipmentViewModel> equipmentHoldList = null,
            List<Program.Scripts.Domains.Equipment.Equipment> newEquipments = null
        )
        {
            _equipView.transform.DestroyChildren();
            // Stored before the query below so the lambda reads this call's hold list, not the one
            // from an earlier Bind.
            _equipmentHoldList = equipmentHoldList;

            // The entry whose UserEquipID matches selectEquipmentViewModel is left out; with no
            // selection, every entry is kept.
            _equipmentThumbnailStatusViewModels = equipmentList
                .EnumurateWithSortFilter(equipmentPageType)
                .Where(x => selectEquipmentViewModel == null || x.UserEquipID != selectEquipmentViewModel.UserEquipID)
                .Select(
                    equipment =>
                    {
                        var equipmentViewModel = new EquipmentViewModel(equipment, characterList);

                        // AddTo(this) ends these subscriptions when this component's GameObject is
                        // destroyed.
                        equipmentViewModel.Equipment.OnGrayedOutAsObservable.Subscribe(
                            equipmentViewModel.SetGrayOutedFlag
                        ).AddTo(this);

                        if (_equipmentHoldList != null)
                        {
                            // When no held entry has the same Id, FirstOrDefault yields the type's
                            // default, so the number is reset rather than kept.
                            var selectNumber = _equipmentHoldList
                                .Where(hold => hold.Id == equipmentViewModel.Id)
                                .Select(d => d.SelectedNumber)
                                .FirstOrDefault();
                            equipmentViewModel.SetSelectNumber(selectNumber);
                        }

                        // This runs inside the projection, so every click and long-press
                        // subscription exists once ToList below has enumerated the query.
                        OnClickEquipStatusList(equipmentViewModel);
                        return (ICommonThumbnailEquipmentStatusViewModel)equipmentViewModel;
                    })
                .ToList();

            // The controller is optional; when unassigned, the view models are still built and
            // kept for SetBaseEquipment.
            if (_equipmentStatusControllerLimited != null)
            {
                _equipmentStatusControllerLimited.Bind(
                    _equipmentThumbnailStatusViewModels,
                    newEquipments
                );
            }
        }

        public IObservable<EquipmentViewModel> OnPressEquipment() =>
            _onPressEquipment.AsObservable();

        private void OnClickEquipStatusList(EquipmentViewModel equipmentViewModel)
        {
            equipmentViewModel.ClickObservable()
                .Subscribe(_ =>
                {
                    // Subjects call subscribers synchronously, so all three subscriber sets run
                    // before the sound check below and any SelectedNumber change they make is seen
                    // there.
                    _onSelectMaterialEquipment.OnNext(equipmentViewModel);
                    _onTapBaseEquipment.OnNext(equipmentViewModel);
                    _onPressEquipment.OnNext(equipmentViewModel);

                    // A positive number plays CommonSE5, a number that just fell from positive to
                    // 0 plays CommonSE6, and 0 after 0 plays nothing.
                    if (equipmentViewModel.SelectedNumber > 0)
                    {
                        SingletonMonoBehaviour<UI.Scripts.Sound.SoundPlayer>.Instance
                            .PlayCommonSound(SoundTypeCommon.CommonSE5);
                    }
                    else if (equipmentViewModel.SelectedNumber == 0 && equipmentViewModel.LastSelectedNumber > 0)
                    {
                        SingletonMonoBehaviour<UI.Scripts.Sound.SoundPlayer>.Instance
                            .PlayCommonSound(SoundTypeCommon.CommonSE6);
                    }
                })
                .AddTo(this);

            equipmentViewModel.LongPressObservable()
                .Subscribe(_ => { TransitionToDetailPage(equipmentViewModel); })
                .AddTo(this);
        }

        // 進化(恒常) 突破(季節)に置いて、複数素材が置かれたときの処理に対応
        public void SetBaseEquipment(int userEquipId)
        {
            // An ID not found in the last Bind's list emits nothing.
            var view = _equipmentThumbnailStatusViewModels.Find(view => view.UserEquipID == userEquipId);
            if (view != null)
            {
                // Every entry was created as an EquipmentViewModel in Bind, so the cast returns
                // that same object.
                _onSelectBaseEquipment.OnNext(view as EquipmentViewModel);
            }
        }

        public void TransitionToDetailPage(EquipmentViewModel equipmentViewModel)
        {
            SingletonMonoBehaviour<UI.Scripts.Sound.SoundPlayer>.Instance
                .PlayCommonSound(SoundTypeCommon.CommonSE4);

            if (equipmentViewModel.IsMaterial)
            {
                // Any button choice closes the material popup; the chosen SelectType is not used.
                SubscribePopUpSelectButton(POPUP_EQUIPMENT_MATERIAL_DETAIL, equipmentViewModel)
                    .Subscribe(type => { PopupController.Instance.CloseStartAsCoroutine(); })
                    .AddTo(this);
            }
            else
            {
                var transition =
                    PopupController.Instance.GetTransition<EquipmentDetailTransition>();
                transition.Bind(equipmentViewModel);

                SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
            }
        }

        /// <summary>
        /// ThrottleFirstFrame(15) passes the first event and drops further ones for the next 15
        /// frames.
        /// </summary>
        public IObservable<EquipmentViewModel> OnSelectBaseEquipment() =>
            _onSelectBaseEquipment.ThrottleFirstFrame(15);

        public IObservable<EquipmentViewModel> OnTapBaseEquipment() =>
            _onTapBaseEquipment.ThrottleFirstFrame(15);

        /// <summary>
        /// Not throttled, so every click reaches subscribers.
        /// </summary>
        public IObservable<EquipmentViewModel> OnSelectMaterialEquipmentEnhance() =>
            _onSelectMaterialEquipment;

        /// <summary>
        /// Coroutine that destroys the container's children, then waits one frame before finishing.
        /// </summary>
        public IEnumerator Clear()
        {
            _equipView.transform.DestroyChildren();

            yield return null;
        }

        public void ChangeScrollMoveTop()
        {
            if (_scrollRect == null)
            {
                return;
            }

            _scrollRect.verticalNormalizedPosition = MAX_SCROLL_RECT_NUM;
        }

        private IObservable<CommonPopup.SelectType> SubscribePopUpSelectButton(int popupID, EquipmentViewModel equipmentViewModel)
        {
            var popupController = PopupController.Instance;
            var popupView = popupController.OpenCommonPopup(popupID);

            var commonPopupTransition = popupController.GetCommonPopupTransition(popupID);
            // The config is filled in after OpenCommonPopup returns; the popup enumerator is only
            // stepped once the observable returned below is subscribed.
            commonPopupTransition.Config.BodyText = string.Format(
                POPUP_TEXT_FORMAT_MATERIAL_DETAIL,
                equipmentViewModel.EquipmentName,
                equipmentViewModel.FlavorText
            );
            commonPopupTransition.Config.BindForOtherPrefab = o =>
            {
                o.GetComponent<CommonEquipmentThumbnail>()
                    .Bind(equipmentViewModel, false, false);
            };

            // The coroutine yields an observable of button selections, and SelectMany flattens it
            // so subscribers receive the SelectType values directly.
            return Observable.FromCoroutineValue<IObservable<CommonPopup.SelectType>>(() => popupView).SelectMany(x => x);
        }
    }
}
