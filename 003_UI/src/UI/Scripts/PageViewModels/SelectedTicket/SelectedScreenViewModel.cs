/*
 * Drives the screen where the player picks one reward from a selected ticket. The constructor
 * builds tile view models for the ticket's characters, equipment and items. Each kind shares one
 * BehaviorSubject between its tiles and its detail view model, so a tap updates highlight and
 * detail together. Taps also record the kind and ID that OnClickSelected later sends, with the
 * ticket's present ID, to SelectedTicketComponent behind a loading overlay. The result becomes
 * either a result view model plus true on the ticket-used observer, or one of three popup signals;
 * click subscriptions end with the view through AddTo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.FunctionBlockade;
using Program.Scripts.Components.SelectedTicket;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.FunctionBlockade;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.SelectedTicket;
using Program.Scripts.Utils;
using UI.Scripts.Common.Popup;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.SelectScreen;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Parts.SelectScreen;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.SubPage;
using UI.Scripts.SubPage.Gacha;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.SelectedTicket
{
    using Character = Program.Scripts.Domains.Character.Character;
    using Equipment = Program.Scripts.Domains.Equipment.Equipment;
    using Item = Program.Scripts.Domains.Item.Item;
    public class SelectedScreenViewModel : ISelectedScreenViewModel
    {
        private readonly List<SelectItemSubjectViewModel> _itemSubjectViewModels;
        private readonly List<SelectCharacterSubjectViewModel> _characterSubjectViewModels;
        private readonly List<SelectEquipmentSubjectViewModel> _equipmentSubjectViewModels;
        private readonly bool _isReceiveScreen;

        private readonly Subject<ISelectedTicketResultViewModel> _onClickSelectedSubject = new Subject<ISelectedTicketResultViewModel>();
        
        /// <summary>
        /// Receives true after a successful exchange and false from OnClose.
        /// </summary>
        private readonly IObserver<bool> _ticketUsed;

        private readonly SelectScreenView _view;
        
        private readonly Subject<Unit> _showCheckPopup = new Subject<Unit>();
        private readonly Subject<Unit> _showCharacterEnoughPopup = new Subject<Unit>();
        private readonly Subject<Unit> _showEquipmentEnoughPopup = new Subject<Unit>();

        /// <summary>
        /// Each starts at null, so tiles subscribing in the constructor get an immediate value and
        /// show nothing selected until the first tap.
        /// </summary>
        private readonly BehaviorSubject<Character> _selectedCharacter = new BehaviorSubject<Character>(null);
        private readonly BehaviorSubject<Equipment> _selectedEquipment = new BehaviorSubject<Equipment>(null);
        private readonly BehaviorSubject<Item> _selectedItem = new BehaviorSubject<Item>(null);

        /// <summary>
        /// Only the latest tap of any kind is kept: tapping a character, then an equipment, sends
        /// the equipment, although _selectedCharacter still holds the character. Before any tap
        /// both fields keep their default values.
        /// </summary>
        private GoodsType _currentSelectedType;
        private int _currentSelectedID;
        
        private readonly SelectedTickets _selectedTicket;

        public SelectedScreenViewModel(SelectScreenView view, SelectedTickets selectedTicket, bool isReceiveScreen, IObserver<bool> ticketUsed)
        {
            _view = view;
            _ticketUsed = ticketUsed;

            _selectedTicket = selectedTicket;
            _isReceiveScreen = isReceiveScreen;

            _characterSubjectViewModels =
                selectedTicket.Get<Character>().Select(character => new SelectCharacterSubjectViewModel(character, _selectedCharacter)).ToList();
            
            _equipmentSubjectViewModels =
                selectedTicket.Get<Equipment>().Select(equipment => new SelectEquipmentSubjectViewModel(equipment, _selectedEquipment)).ToList();
            
            _itemSubjectViewModels =
                selectedTicket.Get<Item>().Select(item => new SelectItemSubjectViewModel(item, _selectedItem)).ToList();

            SelectCharaDetailViewModel = new SelectCharaDetailViewModel(_selectedCharacter);
            SelectEquipDetailViewModel = new SelectEquipDetailViewModel(_selectedEquipment);
            SelectItemDetailViewModel = new SelectItemDetailViewModel(_selectedItem);
            
            // Must run after the three lists are built, because it merges the click streams of the
            // tile view models already in them.
            SubscribeSelectedGameItem();
        }

        /// <summary>
        /// Each read builds a new list, though it holds the same tile view model instances.
        /// </summary>
        public List<ISelectItemSubjectViewModel> ItemSubjectViewModels =>
            _itemSubjectViewModels.Cast<ISelectItemSubjectViewModel>().ToList();

        public List<ISelectCharacterSubjectViewModel> CharacterSubjectViewModels =>
            _characterSubjectViewModels.Cast<ISelectCharacterSubjectViewModel>().ToList();

        public List<ISelectEquipmentSubjectViewModel> EquipmentSubjectViewModels =>
            _equipmentSubjectViewModels.Cast<ISelectEquipmentSubjectViewModel>().ToList();

        public IObservable<ISelectedTicketResultViewModel> OnClickSelectedAsObservable => _onClickSelectedSubject;
        
        public ISelectCharaDetailViewModel SelectCharaDetailViewModel { get; }
        public ISelectEquipDetailViewModel SelectEquipDetailViewModel { get; }
        public ISelectItemDetailViewModel SelectItemDetailViewModel { get; }
        

        public IObservable<Unit> ShowCheckPopup => _showCheckPopup.AsObservable();
        public IObservable<Unit> ShowCharacterEnoughPopup => _showCharacterEnoughPopup.AsObservable();
        public IObservable<Unit> ShowEquipmentEnoughPopup => _showEquipmentEnoughPopup.AsObservable();
        
        public bool IsReceiveScreen => _isReceiveScreen;

        public void OnClickSelected()
        {
            // The blockade list is fetched on every press; when tickets are blocked, the blockade
            // popup opens and no exchange request is sent.
            GetFunctionBlockadeComponent.Instance.GetFunctionBlockadeList().Subscribe(info =>
            {
                if (info.IsBlockTicket())
                {
                    BlockadeFunctionPopup.OpenFunctionBlockadePopupB(BlockadePopupType.Ticket);
                    return;
                }
                
                // The overlay is ended in both the success and the error callback, so it does not
                // stay up when the request fails.
                var loadingShort = LoadingShortTransition.StartLoading(true);
                
                // Sends what the last tap recorded: a character's CharacterID, an equipment's
                // MasterID or an item's ID, tagged with its GoodsType.
                SelectedTicketComponent.Instance.DetermineSelectedTicket(_selectedTicket.PresentID.Value, _currentSelectedID, _currentSelectedType)
                    .StartAsCoroutine(selectedTicketResult =>
                    {
                        LoadingShortTransition.EndLoading(loadingShort);
                        CreateResultViewModelAndTranstionToAnimationView(selectedTicketResult);
                    }, ex =>
                    {
                        LoadingShortTransition.EndLoading(loadingShort);
                        // On failure the error is only logged; no popup is raised and the
                        // ticket-used observer is not notified.
                        Log.Error(ex.ToString());
                    });
            });
        }
        
        /// <summary>
        /// Closing reports false on the ticket-used observer, if one was given.
        /// </summary>
        public void OnClose() => _ticketUsed?.OnNext(false);

        private void CreateResultViewModelAndTranstionToAnimationView(SelectedTicketResult selectedTicketResult)
        {
            // Result types not listed here emit nothing.
            switch (selectedTicketResult.ResultType)
            {
                case SelectedTicketResultType.Success:
                    SelectedTicketResultViewModel selectedTicketResultViewModel =
                        new SelectedTicketResultViewModel(selectedTicketResult);

                    _onClickSelectedSubject.OnNext(selectedTicketResultViewModel);
                    // The result view model is pushed before the ticket-used signal, so
                    // subscribers to OnClickSelectedAsObservable see it first.
                    _ticketUsed.OnNext(true);
                    
                    break;
                case SelectedTicketResultType.CharacterOverLimit:
                    _showCharacterEnoughPopup.OnNext(Unit.Default);
                    break;
                case SelectedTicketResultType.EquipmentOverLimit:
                    _showEquipmentEnoughPopup.OnNext(Unit.Default);
                    break;
                case SelectedTicketResultType.ExpiredTime:
                    _showCheckPopup.OnNext(Unit.Default);
                    break;
            }
        }

        private void SubscribeSelectedGameItem()
        {
            // For each kind the tiles' click streams are merged into one. The common sound plays
            // on every tap, including a repeat tap on the tile already selected, before the choice
            // is published.
            _characterSubjectViewModels
                .Select(vm => vm.ClickedCharacterAsObservable())
                .Merge()
                .Do(_ => SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1))
                .Subscribe(character =>
                {
                    _selectedCharacter.OnNext(character);
                    _currentSelectedType = GoodsType.Character;
                    _currentSelectedID = character.CharacterID.Value;
                })
                .AddTo(_view);
            
            _equipmentSubjectViewModels
                .Select(vm => vm.ClickedEquipmentAsObservable())
                .Merge()
                .Do(_ => SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1))
                .Subscribe(equipment =>
                {
                    _selectedEquipment.OnNext(equipment);
                    _currentSelectedType = GoodsType.Equipment;
                    // Equipment is identified by MasterID here, matching how the equipment tiles
                    // decide their highlight.
                    _currentSelectedID = equipment.MasterID;
                })
                .AddTo(_view);
            
            _itemSubjectViewModels
                .Select(vm => vm.ClickedItemAsObservable())
                .Merge()
                .Do(_ => SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1))
                .Subscribe(item =>
                {
                    _selectedItem.OnNext(item);
                    _currentSelectedType = GoodsType.Item;
                    _currentSelectedID = item.ID;
                })
                .AddTo(_view);
        }
    }
}
