/*
 * Backs a popup that lists the player's characters so that one can be placed into a chosen party
 * slot. The constructor builds the first thumbnail list through ExecuteSortAndFilter, and the sort
 * button and the order toggle rebuild it through the same path. Each thumbnail click goes to
 * ChangePartyMember, which edits the shared Party's PartyMap by placing, swapping or clearing the
 * member of the slot held by the party member thumbnail view model. A duplicate result resets the
 * formation and shows a notice. Otherwise SyncUpViewAndBackEnd sends the party to PartyComponent,
 * copies the returned party back, notifies the thumbnail view model and closes the popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Character.Common;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using UI.Scripts.PageViewModels;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.PageViewModels.UnitPage;
using UI.Scripts.Parts.Character;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Parts;
using UI.Scripts.PageTransitions;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.Voice;
using UniRx;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Party;
using Program.Scripts.Exceptions;
using Program.Scripts.Extensions;
using Program.Scripts.Components.Party;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    /// <summary>
    /// クエスト-パーティ編成_スワップポップアップのView用のクラス
    /// </summary>
    public class PartyCompositionSwapViewModel : IPartyCompositionSwapViewModel
    {
        /// <summary>
        /// キャラクター重複時のポップアップID
        /// </summary>
        private const int DUPLICATE_CHARACTER_PARTY_POPUP_ID = 56;

        /// <summary>
        /// キャラクターステータスViewModel
        /// </summary>
        private readonly ReactiveProperty<List<ICommonThumbnailCharacterStatusViewModel>> _characterStatusViewModels = new ReactiveProperty<List<ICommonThumbnailCharacterStatusViewModel>>();

        /// <summary>
        /// キャラクター一覧ソートフィルタViewModel
        /// </summary>
        private readonly CharacterSortFilterViewModel _characterSortFilterViewModel;

        /// <summary>
        /// ソート名
        /// </summary>
        private readonly ReactiveProperty<string> _sortName = new ReactiveProperty<string>();

        /// <summary>
        /// 昇順/降順
        /// </summary>
        private SortOrder _sortOrder;

        /// <summary>
        /// 所持キャラクター情報
        /// </summary>
        private readonly List<CharacterListNodeViewModel> _havingCharacterList;

        /// <summary>
        /// 所持キャラクター数
        /// </summary>
        private readonly ReactiveProperty<int> _havingCharacterCount = new ReactiveProperty<int>(0);

        /// <summary>
        /// 編成.
        /// </summary>
        private readonly IEnumerable<KeyValuePair<PartyPosition, Slot>> _formation;

        /// <summary>
        /// 装備.
        /// </summary>
        private readonly Equipments _equipments;

        /// <summary>
        /// パーティー.
        /// </summary>
        private readonly Party _party;

        /// <summary>
        /// クローズ通知を送るためのSubject.
        /// </summary>
        private readonly Subject<Unit> _onClose = new Subject<Unit>();

        /// <summary>
        /// 閉じるボタンを押した時の通知を送るためのSubject.
        /// </summary>
        private readonly Subject<Unit> _onClickCloseButton = new Subject<Unit>();

        /// <summary>
        /// パーティーメンバーサムネイルのViewModel.
        /// </summary>
        private readonly IPartyMemberThumbnailViewModel _partyMemberThumbnailViewModels;

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public PartyCompositionSwapViewModel(
            List<CharacterListNodeViewModel> havingCharacterList,
            IEnumerable<KeyValuePair<PartyPosition, Slot>> formation,
            Equipments equipments,
            Party party,
            IPartyMemberThumbnailViewModel partyMemberThumbnailViewModels)
        {
            // The caller shares this list's nodes, and CreateThumbanilViewModel writes IsInParty
            // onto them each time the thumbnails are rebuilt.
            _havingCharacterList = havingCharacterList;
            // This is set once from the unfiltered list, so the shown count does not change when a
            // sort or filter narrows the thumbnails.
            _havingCharacterCount.Value = havingCharacterList.Count;
            _characterSortFilterViewModel = new CharacterSortFilterViewModel();
            _formation = formation;
            _equipments = equipments;
            _party = party;
            _partyMemberThumbnailViewModels = partyMemberThumbnailViewModels;
            // This runs last because ExecuteSortAndFilter and the thumbnails it creates read
            // _formation, _equipments and _partyMemberThumbnailViewModels, which must already be
            // assigned.
            _characterStatusViewModels.Value = ExecuteSortAndFilter();
            // First() lets only the first close request start PopupController's Close coroutine.
            // Later calls to OnClickCloseButton, including the one after a successful party
            // update, do nothing more.
            _onClickCloseButton.First().Subscribe(x =>
            {
                Observable.FromCoroutine(PopupController.Instance.Close).Subscribe();
            });
        }

        #region Propertyメソッド

        /// <summary>
        /// キャラクターステータスViewModelリスト読込み専用プロパティ.
        /// </summary>
        public IObservable<List<ICommonThumbnailCharacterStatusViewModel>> CharacterThumbnailList => _characterStatusViewModels;

        /// <summary>
        /// ソート名読込み専用プロパティ.
        /// </summary>
        public IReadOnlyReactiveProperty<string> SortName => _sortName;

        /// <summary>
        /// 所持キャラクター数読込み専用プロパティ.
        /// </summary>
        public IReadOnlyReactiveProperty<int> HavingCharacterCount => _havingCharacterCount;

        /// <summary>
        /// クローズ通知.
        /// </summary>
        public IObservable<Unit> OnCloseAsObservable => _onClose.AsObservable();

        #endregion Propertyメソッド

        /// <summary>
        /// ソートボタンを押した時の通知.
        /// </summary>
        public void OnClickSortButton()
        {
            var transition = PopupController.Instance.GetTransition<SortFilterCharacterTransition>();
            transition.SetSortFilterViewModel(_characterSortFilterViewModel);
            TransitionController.Instance.Transition(transition);

            // The change button rebuilds the list with the conditions the sort-filter view model
            // now holds. It also shows the display name of the chosen sort type.
            _characterSortFilterViewModel.OnClickChangeButtonAsObservable().Subscribe(sortCondition =>
            {
                _characterStatusViewModels.Value = ExecuteSortAndFilter();
                _sortName.Value = sortCondition.CharacterSortViewModel.SortType.ToDisplayName();
            });
        }

        /// <summary>
        /// 昇順/降順の通知.
        /// </summary>
        /// <param name="sortOrder">昇順/降順</param>
        public void OnClickSortOrderToggle(SortOrder sortOrder)
        {
            // The order is stored so that every later ExecuteSortAndFilter call, including those
            // from the sort button, uses it. Until the first toggle, the field holds the enum's
            // default value.
            _sortOrder = sortOrder;
            // The new order is applied to the list immediately, and the sort's name is shown.
            _characterStatusViewModels.Value = ExecuteSortAndFilter();
            _sortName.Value = _characterSortFilterViewModel.CharacterSortViewModel.SortType.ToDisplayName();
        }

        /// <summary>
        /// 閉じるボタンを押した時の通知.
        /// </summary>
        public void OnClickCloseButton()
        {
            // The request goes through the subject so that the First() subscription in the
            // constructor decides whether the popup actually closes.
            _onClickCloseButton.OnNext(Unit.Default);
        }

        /// <summary>
        /// クローズ.
        /// </summary>
        public void Close()
        {
            // This only notifies subscribers of OnCloseAsObservable and does not close the popup
            // itself.
            _onClose.OnNext(Unit.Default);
        }

        /// <summary>
        /// ソートとフィルターを実行する.
        /// </summary>
        /// <returns>キャラクターステータスViewModelのリスト</returns>
        private List<ICommonThumbnailCharacterStatusViewModel> ExecuteSortAndFilter()
        {
            // The sort receives the unique ID of the character in the slot being edited, or null
            // when that slot has no character model.
            var sortedCharacterList = CharacterSort.ExecuteSortAndFilter(
                CharacterSortEnums.PageType.PartyOrganization,
                _havingCharacterList, _characterSortFilterViewModel, _sortOrder, _partyMemberThumbnailViewModels.CharacterModel?.UniqueID);

            // ToList materialises the lazy Select, so each thumbnail view model and its click
            // subscription is created once per rebuild rather than on every enumeration.
            return CreateThumbnailViewModels(sortedCharacterList).ToList();
        }

        /// <summary>
        /// キャラクターリストのViewModelを生成する.
        /// </summary>
        /// <param name="listCharNodeViewModel">サムネイル生成元リスト</param>
        /// <returns></returns>
        private IEnumerable<ICommonThumbnailCharacterStatusViewModel> CreateThumbnailViewModels(List<CharacterListNodeViewModel> listCharNodeViewModel)
        {
            // Each sorted node maps to one thumbnail in the same order. Cast only widens the
            // concrete view models to the interface.
            return listCharNodeViewModel.Select(CreateThumbanilViewModel).Cast<ICommonThumbnailCharacterStatusViewModel>();
        }

        /// <summary>
        /// サムネイルへ表示する情報を生成する.
        /// </summary>
        /// <param name="characterViewModel">変換元ユニットサムネイル情報</param>
        /// <returns>サムネイルへ表示するユニット情報</returns>
        private CommonThumbnailCharacterStatusViewModel CreateThumbanilViewModel(CharacterListNodeViewModel characterViewModel)
        {
            var character = characterViewModel.Character;

            // 編集用リストの値と紐づけ
            var selectedPartyMemberInfoViewModel = _formation.Select(x => new { x.Value.Character.UniqueID, Position = (int)x.Key }).FirstOrDefault(d => d.UniqueID == character.UniqueID);
            // IsInParty is set on the caller's own node. The click handler below passes that same
            // node to ChangePartyMember, which branches on this flag.
            characterViewModel.IsInParty = selectedPartyMemberInfoViewModel != null;

            // ユニットの選択状態をリセット
            var characterListNodeViewModel = new CharacterListNodeViewModel(character, characterViewModel.Partys, characterViewModel.IsTouchable);
            // A fresh node is built for display and its selection is cleared, so the thumbnail
            // never opens in a selected state. The original node is still the one handed to
            // ChangePartyMember.
            characterListNodeViewModel.UpdateIsSelected(false);

            // Only characters found in _formation get an order badge, taken from the key's integer
            // value. For example, a key that casts to 2 shows Number3.
            var prtyCompoOrder = selectedPartyMemberInfoViewModel != null && characterViewModel.IsInParty
                ? ConvertPartyMemberPositionToPartyCompositionOrder(selectedPartyMemberInfoViewModel.Position)
                : PartyCompositionOrder.None;

            var commonThumbnailCharacterStatusViewModel = new CommonThumbnailCharacterStatusViewModel(character, characterViewModel.IsSelecting, prtyCompoOrder, characterListNodeViewModel, new CharacterParametersViewModel(character, _equipments));

            // Taps on the character area and taps on the thumbnail are merged, so either one runs
            // the same party change.
            commonThumbnailCharacterStatusViewModel.OnClickOnCharacterSubject.Merge(
                    characterListNodeViewModel.OnClickThumbnailViewModelAsObservable().AsUnitObservable()).
                Subscribe(_ =>
                {
                    ChangePartyMember(characterViewModel);
                });
            return commonThumbnailCharacterStatusViewModel;
        }

        /// <summary>
        /// 編成順を編成元の表記に変換する.
        /// </summary>
        /// <param name="position">編成順</param>
        /// <returns>パーティ編成の順番</returns>
        private PartyCompositionOrder ConvertPartyMemberPositionToPartyCompositionOrder(int position)
        {
            var partyCompositionOrder = PartyCompositionOrder.None;

            // Positions 0 to 5 map to Number1 to Number6. Any other value leaves None, so no order
            // is shown.
            switch (position)
            {
                case 0:
                    partyCompositionOrder = PartyCompositionOrder.Number1;
                    break;
                case 1:
                    partyCompositionOrder = PartyCompositionOrder.Number2;
                    break;
                case 2:
                    partyCompositionOrder = PartyCompositionOrder.Number3;
                    break;
                case 3:
                    partyCompositionOrder = PartyCompositionOrder.Number4;
                    break;
                case 4:
                    partyCompositionOrder = PartyCompositionOrder.Number5;
                    break;
                case 5:
                    partyCompositionOrder = PartyCompositionOrder.Number6;
                    break;
            }

            return partyCompositionOrder;
        }

        /// <summary>
        /// 変更しようとしている人がすでにパーティに編成されているか判断する.
        /// </summary>
        /// <param name="characterListNodeViewModel">クエスト-選択キャラクターリスト情報</param>
        private void ChangePartyMember(CharacterListNodeViewModel characterListNodeViewModel)
        {
            // The target slot comes from the party member thumbnail view model that was given to
            // this popup, cast from its Position.
            var selectPartyPosition = (PartyPosition)_partyMemberThumbnailViewModels.Position;
            var selectCharacter = characterListNodeViewModel.Character;
            var newSlot = new Slot(selectCharacter);
            if (characterListNodeViewModel.IsInParty)
            {
                // The slot is captured before any write, since its current occupant is the one
                // that moves if the chosen character comes from another slot.
                var prevSlot = _party.PartyMap[selectPartyPosition];
                // This finds where the chosen character already sits by comparing UniqueID.Value,
                // skipping slots that are empty or have no character.
                var prevPartyPosition = _party.PartyMap
                    .Where(x => x.Value != null && x.Value.Character != null)
                    .First(x => x.Value.Character.UniqueID.Value == newSlot.Character.UniqueID.Value).Key;
                // Choosing the character that already sits in the target slot removes it: the slot
                // is set to null.
                if (selectPartyPosition == prevPartyPosition)
                {
                    _party.PartyMap[selectPartyPosition] = null;
                }
                else
                {
                    // This is a swap. For example, if A sits in slot 2 and the target slot 0 holds
                    // B, slot 0 becomes A and slot 2 becomes B. If slot 0 was empty, slot 2
                    // becomes null.
                    _party.PartyMap[selectPartyPosition] = newSlot;
                    _party.PartyMap[prevPartyPosition] = prevSlot;
                }
            }
            else
            {
                // A character outside the party simply replaces whatever occupied the target slot.
                _party.PartyMap[selectPartyPosition] = newSlot;
            }

            // On a duplicate, the edit is undone through ResetFormation, power is recalculated and
            // common popup 56 is shown. Any button on it closes the popup, and nothing is sent to
            // PartyComponent.
            if (_party.IsDupulicationMember)
            {
                _party.ResetFormation();
                _party.CalculateComprehensivePower(GetEquipment());
                PopupController.Instance.ObservableCommonPopupSelectButton(DUPLICATE_CHARACTER_PARTY_POPUP_ID)
                    .Subscribe(select => { PopupController.Instance.CloseStartAsCoroutine(); });
            }
            else
            {
                // Only a formation without duplicates is committed and sent on.
                _party.UpdateFormation();
                SyncUpViewAndBackEnd(selectPartyPosition);
            }
        }

        /// <summary>
        /// ビューとバックエンドを同期する.
        /// </summary>
        /// <param name="changepos">編成変更が行われた場所</param>
        private void SyncUpViewAndBackEnd(PartyPosition changepos)
        {
            // Power is recalculated on the edited party before it is passed to
            // PartyComponent.Update.
            _party.CalculateComprehensivePower(GetEquipment());

            // Finally ends the loading indicator whether the update succeeds or fails.
            LoadingShortTransition.StartLoading(true);
            PartyComponent.Instance.Update(_party)
                .Finally(() => LoadingShortTransition.EndLoading())
                .Subscribe(newParty =>
                {
                    // The returned party's power is recalculated with the same equipment before it
                    // is copied into _party, so the shared Party ends with the returned data plus
                    // this figure.
                    newParty.CalculateComprehensivePower(GetEquipment());
                    _party.Copy(newParty);

                    // The new party is pushed to the thumbnail view model so that the editing
                    // screen can refresh.
                    _partyMemberThumbnailViewModels.OnPartyChange.OnNext(newParty);
                    // A null slot means the member was just removed, so no voice plays in that
                    // case.
                    if (_party.PartyMap[changepos] != null)
                    {
                        CharaVoicePlayer.PlayVoice(CharaVoiceType.UnitPartyIn,
                            _party.PartyMap[changepos].Character.ResourceID.ToResourceString());
                    }

                    // On success, the popup closes through the same first-only path as the close
                    // button. On failure, an error popup is shown instead and this popup stays
                    // open.
                    OnClickCloseButton();
                }, ex => ErrorPopupController.ShowErrorPopup(new ExtendedException("パーティーを更新できませんでした", ex)));
        }

        /// <summary>
        /// 装備データを取得する.
        /// </summary>
        /// <returns>装備一覧</returns>
        private IEnumerable<Program.Scripts.Domains.Equipment.Equipment> GetEquipment()
        {
            // With no equipment data, power is computed from an empty sequence.
            if (_equipments != null)
            {
                return _equipments
                    .EnumurateWithSortFilter(EquipmentPageType.EquipmentList);
            }

            return Enumerable.Empty<Program.Scripts.Domains.Equipment.Equipment>();
        }
    }
}
