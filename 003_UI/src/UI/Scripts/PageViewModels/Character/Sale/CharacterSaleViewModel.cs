/*
 * Drives the character sale page. It turns the sale state store's streams into thumbnail lists,
 * acquisition totals and a sort label, and handles selection, sorting and the sale button.
 * Thumbnail taps arrive through a shared subject that toggles characters in the store's selection
 * collection, capped at ten. The sale button runs its checks in order: it refuses to sell every
 * owned character, then confirms the loss of equipped items, then sends locked, grade-locked or
 * organized characters to a confirmation popup before the store performs the sale.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character.CharacterSortFilter;
using Program.Scripts.Domains.Character.Sale;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageTransitions.Unit;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Parts.PartsViewModels.Common;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Character.Sale
{
    public class CharacterSaleViewModel : ICharacterSaleViewModel
    {
        const int MAXIMAM_SELECT_CHARACTER = 10;
        const int EQUIPMENT_LOST_POPUP = 52;
        const int CANT_SELL_ALL_POPUP = 57;
        /// <summary>
        /// Every select thumbnail receives this subject and pushes its character into it. The
        /// constructor's subscription turns each push into an add or a remove on the store's
        /// selection.
        /// </summary>
        readonly Subject<Program.Scripts.Domains.Character.Character> _materialSelectSubject;

        const string POPUP_HAS_EQUIPMENT_BODY_TEXT = "素材のキャラに装備品が装着されています。\n売却の素材にすると\n" +
                                                     "<color=yellow>素材のキャラが装着している装備品は失われます。</color>\n" +
                                                     "本当によろしいでしょうか？";
        
        readonly CharacterSaleStateStore _stateStore;

        public CharacterSaleViewModel(CharacterSaleStateStore stateStore, GameObject parent)
        {
            _stateStore = stateStore;
            _materialSelectSubject = new Subject<Program.Scripts.Domains.Character.Character>();
            // A character already selected is removed with one sound. Otherwise it is added with
            // another sound, unless ten are already selected, in which case the tap is silently
            // ignored. For example, with ten selected, tapping a selected one drops the count to
            // nine, while tapping an unselected one does nothing.
            _materialSelectSubject.Subscribe(character =>
            {
                // 選択状態の解除
                if (_stateStore.SelelectCharacterCollection.Contains(character))
                {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE6);
                    _stateStore.SelelectCharacterCollection.Remove(character);
                    return;
                }

                // 10体まで
                if (_stateStore.SelelectCharacterCollection.Count >= MAXIMAM_SELECT_CHARACTER) return;
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE5);
                _stateStore.SelelectCharacterCollection.Add(character);
            }).AddTo(parent);
        }

        public IObservable<int> AcquiredSubCurrencyAmount => _stateStore.TotalAcquisitionSubCurrency;
        public IObservable<int> AcquiredGoldAmount => _stateStore.TotalAcquisitionGold;
        public IObservable<int> HasCharacterCount => HavingData.Instance.HavingCharacterCount;
        public IObservable<int> MaxCharacterCount => HavingData.Instance.MaxPossesion.Select(x => x.Character);

        public IObservable<string> SortName => 
            _stateStore.BaseSortFileter
                       .Select(x => x.SortType.ToDisplayName());

        /// <summary>
        /// Each emission of the store's sorted list builds fresh thumbnail view models. Every one
        /// of them shares the selection subject, the sort filter stream and the sale selection
        /// stream.
        /// </summary>
        public IObservable<List<ICommonCharacterThumbnailViewModel>> CharacterThumbnailList =>
            _stateStore.BaseSelectCharacterList
                       .Select(sortedList =>
                           sortedList
                               .Select(character =>
                                   new SaleCharacterSelectThumbnailViewModel(
                                       character,
                                       _materialSelectSubject,
                                       _stateStore.BaseSortFileter,_stateStore.SelectCharacterListBySale))
                               .Cast<ICommonCharacterThumbnailViewModel>()
                               .ToList());

        public IObservable<List<ICommonCharacterThumbnailViewModel>> SaleConfirmThumbnailList =>
            _stateStore.SelectCharacterListBySale
                .Select(selectList =>
                    selectList
                        .Select(character => new SaleCharacterConfirmThumbnailViewModel(character))
                        .Cast<ICommonCharacterThumbnailViewModel>()
                        .ToList());

        public IPlusButtonViewModel PlusButtonViewModel => new CharacterPlusButtonViewModel();
        public ICategoryPlateViewModel CategoryPlateViewModel => new CategoryPlateViewModel("キャラ売却");

        public void OnClickSortButton()
        {
            var transition = PopupController.Instance.GetTransition<SortFilterCharacterTransition>();
            transition.Initialize(_stateStore.BaseSortFileter, CharacterSortEnums.PageType.CharacterSale);
            TransitionController.Instance.Transition(transition);
        }

        /// <summary>
        /// Publishes a new filter built from the current one with only the order changed, so
        /// subscribers to the sort filter, such as SortName, see the change.
        /// </summary>
        public void OnClickSortOrderToggle(SortOrder order)
        {
            _stateStore.BaseSortFileter
                       .OnNext(_stateStore.BaseSortFileter
                                          .Value.WithSortOrder(order, CharacterSortEnums.PageType.CharacterSale));
        }

        /// <summary>
        /// Emits only when the selection count changes, and DistinctUntilChanged reduces that to
        /// transitions. Going from 0 to 1 to 2 selected yields a single true, and clearing back to
        /// 0 yields false.
        /// </summary>
        public IObservable<bool> SelectAnyCharacter =>
            _stateStore.SelelectCharacterCollection.ObserveCountChanged()
                       .Select(x => x > 0)
                       .DistinctUntilChanged();

        public void OnClickResetButton()
        {
            _stateStore.SelelectCharacterCollection.Clear();
        }

        public void OnClickDetermination()
        {
        }

        public void OnClickCancelButton()
        {
        }

        public void OnClickSaleButton()
        {
            // 全キャラ売却検査
            if (_stateStore.IsSellAllCharacter())
            {
                // 売却失敗
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                // 持っているキャラはすべては売却できないポップアップを表示
                PopupController.Instance.ObservableCommonPopupSelectButton(CANT_SELL_ALL_POPUP)
                    .Subscribe(x =>
                    {
                        PopupController.Instance.CloseStartAsCoroutine();
                    });
                return;
            }
            // 素材キャラの装備検査
            if (_stateStore.IsSelectCharaHasEquipment())
            {
                // 売却失敗
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                
                var popup = PopupController.Instance.GetCommonPopupTransition(EQUIPMENT_LOST_POPUP);
                // Pressing Button1 plays no common popup sound here. The body text replaces the
                // popup's configured text.
                popup.SoundSettings.SetSelectButtonSound(SelectType.Button1, CommonSoundType.None);
                popup.Config.BodyText = POPUP_HAS_EQUIPMENT_BODY_TEXT;
                PopupController.Instance.ObservableCommonPopupSelectButton(EQUIPMENT_LOST_POPUP)
                    .Subscribe(x =>
                    {
                        PopupController.Instance.CloseStartAsCoroutine();
                        // Only Button1 continues to the lock checks. Any other choice just closes
                        // the popup and leaves the selection as it is.
                        if (x == SelectType.Button1)
                        {
                            CheckAndDoSell();
                        }
                    });
                return;
            }
            // 上記以外は売却実行
            CheckAndDoSell();
        }

        void CheckAndDoSell()
        {
            // ロック/グレードロック/編成中確認チェック
            if (_stateStore.IsShowLockChara() || _stateStore.IsShowGradeLock() || _stateStore.IsOrganizedChara())
            {
                // 売却失敗
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                
                var transition = PopupController.Instance.GetTransition<GradeLockConfirmationUnitSaleTransition>();
                transition.Bind(_stateStore);
                TransitionController.Instance.Transition(transition);
                return;
            }
            // 売却実行
            _stateStore.DoSell();
        }
    }
}
