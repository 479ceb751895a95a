/*
 * Drives a party information popup that shows either the quest parties or the single arena party
 * of a character party view model. Bind copies the view model's data, binds parts A to the picker
 * and subscribes to its type stream. Each type change records the type, toggles which nodes are
 * active and then rebinds the party views, keeping _currentPartyType, _currentSelectedPartyList
 * and _currentSelectedPartyView in step. Once parts A reports that init is complete, the selected
 * party index drives ShowPartyAtIndex. That method scrolls the picker and updates the current
 * view, which the display switch button acts on. The close button closes the popup through
 * PopupController.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Parts;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Page
{
    public class PartyInformationView : Parts.Popup
    {
        [SerializeField] private Animator _popupAnimation;
        [SerializeField] private Button _closeButton;
        [SerializeField] private Button _questPartyButton;
        [SerializeField] private Button _arenaPartyButton;
        [SerializeField, Header("クエストパーティボタン上アイコンImage")]
        private Image _questPartyButtonIconImage;
        [SerializeField, Header("アリーナパーティボタン上アイコンImage")]
        private Image _arenaPartyButtonIconImage;
        [SerializeField] private Button _displaySwitchButton;
        /// <summary>
        /// Single node that holds the arena party view; it is active only when the type is not
        /// Quest.
        /// </summary>
        [SerializeField]
        private NodeFactory _partyOrganizationCharacterListNode;
        [SerializeField] private GameObject _partyOrganizationCharacterListGameObject;
        /// <summary>
        /// One node per quest party, matched by index: quest party i is bound to node i, and the
        /// picker scrolls to node i's PickerItem.
        /// </summary>
        [SerializeField]
        private NodeFactory[] _listPrtyOrganizationCharacterListNode;
        [SerializeField]
        private Picker.PickerScrollRect _pickerScrollRect;
        [SerializeField]
        private NodeFactory _partyChangePartsANode;
        [SerializeField]
        private NodeFactory _partyChangePartsBNode;
        private List<IPartyOrganizationCharacterListViewModel> _currentSelectedPartyList;
        private IPartyChangeOverPartsAViewModel _currentPartsAViewModel;
        private PartyType _currentPartyType;
        /// <summary>
        /// View that the display switch button acts on; LoadPartiesWithType sets it and
        /// ShowPartyAtIndex moves it.
        /// </summary>
        private PartyOrganizationCharacterListView _currentSelectedPartyView;

        private const int ARENA_PARTY_INDEX = 0;

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync("SubPageIndexAnimation_Open");
        }

        /// <summary>
        /// Plays the close animation to its end before deactivating the object, so the animation
        /// stays visible.
        /// </summary>
        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync("SubPageIndexAnimation_Close");
            gameObject.SetActive(false);
        }

        private IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable();
        }

        void Start()
        {
            OnClickCloseButton()
                .Subscribe(_ =>
                    {
                        // Runs the popup controller's Close coroutine as an observable, with the
                        // subscription disposed together with this object.
                        Observable.FromCoroutine(PopupController.Instance.Close)
                            .Subscribe()
                            .AddTo(this);
                    }
                ).AddTo(this);
        }

        public void Bind(ICharacterPartyViewModel characterPartyViewModel)
        {
            // The starting list is a copy of PartyOrganizationCharacterListViewModels; each Type
            // emission replaces it with the quest or arena list.
            _currentSelectedPartyList = new List<IPartyOrganizationCharacterListViewModel>(characterPartyViewModel.PartyOrganizationCharacterListViewModels);
            _currentPartsAViewModel = characterPartyViewModel.PartyChangeOverPartsAViewModel;
            _partyChangePartsANode.Instance.GetComponent<PartyChangeOverPartsAView>()
                .Bind(_currentPartsAViewModel, _pickerScrollRect);
            // Order per emission: record the type so ShowPartyAtIndex can check it, toggle node
            // visibility, then rebind the parties for that type.
            _currentPartsAViewModel.Type
                .Subscribe(type =>
                {
                    _currentPartyType = type;
                    SwitchChangePartyPartNode(type);
                    LoadPartiesWithType(characterPartyViewModel, type);
                }).AddTo(this);
            // The selected index is only listened to after parts A finishes init, so
            // ShowPartyAtIndex does not run from it before then.
            _currentPartsAViewModel.InitCompleteObservable
                .Subscribe(_ =>
                {
                    _currentPartsAViewModel.SelectedPartyIndex
                        .Subscribe(ShowPartyAtIndex).AddTo(this);
                });
            _questPartyButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    ShowQuestPartyList(characterPartyViewModel);
                }).AddTo(this);
            _arenaPartyButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    ShowArenaParty(characterPartyViewModel);
                }).AddTo(this);
            // Needs _currentSelectedPartyView to be set, which first happens on a Type emission.
            _displaySwitchButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    _currentSelectedPartyView.ShowPartyMemberParameter();
                }).AddTo(this);

            // Each icon image stays hidden until its sprite has loaded and then is shown.
            CommonIconLoader.LoadQuestPartyButtonIconImage()
                .Subscribe(sprite =>
                {
                    _questPartyButtonIconImage.sprite = sprite;
                    _questPartyButtonIconImage.gameObject.SetActive(true);
                });
            CommonIconLoader.LoadArenaPartyButtonIconImage()
                .Subscribe(sprite =>
                {
                    _arenaPartyButtonIconImage.sprite = sprite;
                    _arenaPartyButtonIconImage.gameObject.SetActive(true);
                });
        }

        /// <summary>
        /// Rebinds the views for the given type and leaves _currentSelectedPartyList and
        /// _currentSelectedPartyView pointing at that type's data.
        /// </summary>
        private void LoadPartiesWithType(ICharacterPartyViewModel characterPartyViewModel, PartyType type)
        {
            if (type == PartyType.Arena)
            {
                _currentSelectedPartyList = characterPartyViewModel.ArenaParties;
                _partyOrganizationCharacterListNode.Destroy();
                // ARENA_PARTY_INDEX is 0, so with an empty ArenaParties the check 0 >= 0 holds and
                // the node shows the no-party state; otherwise the first arena party is bound.
                if (ARENA_PARTY_INDEX >= _currentSelectedPartyList.Count)
                {
                    _currentSelectedPartyView = _partyOrganizationCharacterListNode.Instance
                        .GetComponent<PartyOrganizationCharacterListView>();
                    _currentSelectedPartyView.BindWithNoParty();
                }
                else
                {
                    _currentSelectedPartyView = _partyOrganizationCharacterListNode.Instance
                        .GetComponent<PartyOrganizationCharacterListView>();
                    _currentSelectedPartyView.Bind(_currentSelectedPartyList[ARENA_PARTY_INDEX], true);
                }

                return;
            }

            _currentSelectedPartyList = characterPartyViewModel.QuestParties;
            // With no quest parties, only the first list node is bound, in its no-party state.
            if (_currentSelectedPartyList.Count < 1)
            {
                _currentSelectedPartyView = _listPrtyOrganizationCharacterListNode.First().Instance
                    .GetComponent<PartyOrganizationCharacterListView>();
                _currentSelectedPartyView.BindWithNoParty();
            }
            else
            {
                // Each quest party i rebinds node i, so the list must not be longer than the node
                // array; with 3 parties, nodes 0 to 2 are bound and the current view ends on node
                // 2 until ShowPartyAtIndex moves it.
                _currentSelectedPartyList.Foreach((value, loopIndex) =>
                {
                    _listPrtyOrganizationCharacterListNode[loopIndex].Destroy();
                    _currentSelectedPartyView = _listPrtyOrganizationCharacterListNode[loopIndex].Instance
                        .GetComponent<PartyOrganizationCharacterListView>();
                    _currentSelectedPartyView.Bind(_currentSelectedPartyList[loopIndex], true);
                });
            }
        }

        private void ShowPartyAtIndex(int index)
        {
            // Arena shows a single party and an empty quest list has nothing to scroll to, so both
            // cases leave the current view as it is.
            if (_currentPartyType == PartyType.Arena)
                return;
            if (_currentSelectedPartyList.Count < 1)
                return;
            // Scrolls the picker to the PickerItem of the node at index and makes that node's view
            // the display switch target; index is used directly, so it must fall within the node
            // array.
            _pickerScrollRect.ScrollTo(_listPrtyOrganizationCharacterListNode[index].GetComponent<Picker.PickerItem>(),
                false);
            _currentSelectedPartyView = _listPrtyOrganizationCharacterListNode[index].Instance
                .GetComponent<PartyOrganizationCharacterListView>();
        }

        private void SwitchChangePartyPartNode(PartyType type)
        {
            // Quest shows the list group and parts A and hides the arena node and parts B; any
            // other type shows the reverse set.
            if (type == PartyType.Quest)
            {
                _partyOrganizationCharacterListNode.Instance.SetActive(false);
                _partyOrganizationCharacterListGameObject.SetActive(true);
                _partyChangePartsANode.Instance.SetActive(true);
                _partyChangePartsBNode.Instance.SetActive(false);
                return;
            }

            _partyOrganizationCharacterListNode.Instance.SetActive(true);
            _partyOrganizationCharacterListGameObject.SetActive(false);
            _partyChangePartsANode.Instance.SetActive(false);
            _partyChangePartsBNode.Instance.SetActive(true);
        }

        private void ShowQuestPartyList(ICharacterPartyViewModel partyViewModel)
        {
            partyViewModel.OnClickQuestPartyButton();
            // Reapplies the currently selected index after notifying the view model, so the picker
            // and current view return to that quest party.
            ShowPartyAtIndex(_currentPartsAViewModel.SelectedPartyIndex.Value);
        }

        private void ShowArenaParty(ICharacterPartyViewModel partyViewModel)
        {
            partyViewModel.OnClickArenaPartyButton();
            // With the type set to Arena, ShowPartyAtIndex returns without change, so this call
            // only scrolls if the type is still Quest when it runs.
            ShowPartyAtIndex(ARENA_PARTY_INDEX);
        }
    }
}
