/*
 * Popup view that shows the player's first arena party, keeps that display current, and starts an
 * arena match. Bind only stores a view model in a ReactiveProperty, and Start subscribes to it.
 * Because a ReactiveProperty replays its current value to new subscribers, Initialize runs for a
 * non-null model whether Bind comes before or after Start. Initialize draws the party, redraws it
 * when the character list collection changes, reacts to auto composition results with a
 * confirmation handler, and wires the buttons. GoToBattle is public and is not called from inside
 * this class.
 */
using System.Collections;
using Program.Scripts.Components.Arena;
using Program.Scripts.Components.Battle;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.Party;
using Program.Scripts.Exceptions;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Battle;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UI.Scripts.Scene;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Sound;
using System.Linq;
using PartyType = Program.Scripts.Domains.Party.PartyType;

#nullable disable
namespace UI.Scripts.PageViewModels.Character.Party
{
    public class PartySelectArenaView : UI.Scripts.Parts.Popup
    {
        /// <summary>
        /// ID of the common popup whose select button is observed once auto composition reports a
        /// new party.
        /// </summary>
        private const int COMPLETE_RANDOM_ORGANIZATION_POPUP_ID = 36;
        [SerializeField] private Animator _popupAnimation;
        [SerializeField] private Button _closeButton;
        [SerializeField] private NodeFactory _partyOrganizationCharacterListNode;
        [SerializeField] private Button _displaySwitchButton;
        [SerializeField] private Button _autoCompositonButton;
        [SerializeField] private NodeFactory _fadeNode;

        private readonly ReactiveProperty<ICharacterPartyViewModel> _viewModel = new ReactiveProperty<ICharacterPartyViewModel>();

        /// <summary>
        /// Replaced on every ShowParty call, so the display switch button always acts on the list
        /// view bound most recently.
        /// </summary>
        private PartyOrganizationCharacterListView _arenaPartyView;

        #region popup animation

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync("SubPageIndexAnimation_Open");
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync("SubPageIndexAnimation_Close");
            // The object is deactivated only after the close animation has finished playing.
            gameObject.SetActive(false);
        }

        #endregion

        #region bind

        /// <summary>
        /// Every non-null value assigned here runs Initialize through the Start subscription, and
        /// null values are filtered out there.
        /// </summary>
        public void Bind(ICharacterPartyViewModel characterPartyViewModel)
        {
            _viewModel.Value = characterPartyViewModel;
        }

        #endregion

        #region battle

        /// <summary>
        /// isForce and partySlot are passed unchanged to BeginMatch. A loading overlay is shown
        /// before the request goes out.
        /// </summary>
        public void GoToBattle(bool isForce, PartySlot partySlot)
        {
            LoadingShortTransition.StartLoading();

            // The transition is fetched before the request so that the success callback can bind
            // the response to it.
            var transition = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<PvpNormalTransition>();
            var fade = _fadeNode.Instance.GetComponent<FadeCanvasBattleResultView>();
            fade.Bind();
            BattleCompornent.Instance.BeginMatch(isForce, partySlot)
                .StartAsCoroutine(protobuf =>
                    {
                        // Only the first BeginMatchResult in the response is examined. A non-null
                        // value from MakeAsError marks an error result, and null means the match
                        // can start.
                        var arenaBattleData = ArenaBattleDataFactory.MakeAsError(protobuf.Cast<App.Models.BeginMatchResult>().First());
                        if (arenaBattleData != null)
                        {
                            switch (arenaBattleData.ResultType)
                            {
                                case BattleResultType.PointNotEnough:
                                    // When points are short, the view routes to the BP shortage
                                    // popup and then removes the loading overlay.
                                    var pageTransition = PopupController.Instance.GetTransition<BPShortageTransition>();
                                    TransitionController.Instance.Transition<BPShortageTransition>(pageTransition);
                                    LoadingShortTransition.EndLoading();
                                    break;
                                case BattleResultType.Unknown:
                                    LoadingShortTransition.EndLoading();
                                    break;
                            }

                            // Any error result stops here, so no transition is bound and no scene
                            // is loaded.
                            return;
                        }

                        // Binds the raw response to the battle transition with null as the second
                        // argument, unlike the bout flow, which passes a transit object.
                        transition.Bind(protobuf, null);
                        // The arena status cache is cleared only after the match has been
                        // accepted, before the scene changes.
                        ArenaComponent.Instance.ClearArenaStatusCache();
                        // Both the scene load and the end of the loading overlay wait for the
                        // fade-in callback.
                        StartCoroutine(fade.StartFadeIn(() =>
                        {
                            SceneDirector.LoadInGameScene(transition);
                            LoadingShortTransition.EndLoading();
                        }));
                    },
                    ex =>
                    {
                        // On a failed request, the view removes the overlay, logs the exception
                        // message and shows an error popup that wraps ex.
                        LoadingShortTransition.EndLoading();
                        Debug.LogError("Failed to get Arena battle data : " + ex.Message);
                        ErrorPopupController.ShowErrorPopup(
                            new BattleInitializationException("アリーナバトル開始リクエストが失敗しました", ex));
                    }
                );
        }

        #endregion

        #region init

        private void Initialize(ICharacterPartyViewModel characterPartyViewModel)
        {
            ShowParty(characterPartyViewModel);
            // Only Add and Replace events on the collection trigger a redraw. Remove, move and
            // reset events do not.
            characterPartyViewModel.PartyOrganizationCharacterListViewModels.ObserveAdd().AsUnitObservable()
                .Merge(characterPartyViewModel.PartyOrganizationCharacterListViewModels.ObserveReplace().AsUnitObservable())
                .Subscribe(_ =>
                {
                    ShowParty(characterPartyViewModel);
                }).AddTo(this);
            // Every party emitted by auto composition sets up a handler for the confirmation
            // popup.
            characterPartyViewModel.AutoCompositionViewModel.OnChangePartyOrganization
                .Subscribe(ShowPopupCompleteRandomOrganization).AddTo(this);
            InitButtons(characterPartyViewModel);
        }

        #endregion

        #region init button

        private void InitButtons(ICharacterPartyViewModel characterPartyViewModel)
        {
            _closeButton.OnClickAsObservable().Subscribe(_ => PopupController.Instance.CloseStartAsCoroutine())
                .AddTo(this);

            _displaySwitchButton.OnClickAsObservable().Subscribe(_ =>
            {
                _arenaPartyView.ShowPartyMemberParameter();
            }).AddTo(this);

            _autoCompositonButton.OnClickAsObservable().Subscribe(_ =>
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                var transition = PopupController.Instance.GetTransition<AutomaticOrganizationTransition>();
                // Only the first arena party is used. If there is none, AutoCompositionViewModel
                // is not rebound and keeps its previous values.
                var pvpPartyVM = characterPartyViewModel.ArenaParties.FirstOrDefault();
                if (pvpPartyVM != null)
                {
                    // 自動編成後に元のPvPのパーティの情報が必要なので、クラスを跨いで値を渡す
                    var party = pvpPartyVM.PartyMemberThumbnailViewModels.First().Party;
                    // First() requires at least one member thumbnail and throws on an empty list.
                    // The slot is read from that member's Party.
                    characterPartyViewModel.AutoCompositionViewModel.Bind(party.PartySlot, new ID(pvpPartyVM.PartyID), PartyType.PVP);
                }
                // The transition is bound and started before the view model is told about the
                // click.
                transition.Bind(characterPartyViewModel.AutoCompositionViewModel);
                TransitionController.Instance.Transition(transition);
                characterPartyViewModel.OnClickAutoCompositionButton();
            }).AddTo(this);
        }

        #endregion

        #region データ、ポップアップの表示

        private void ShowParty(ICharacterPartyViewModel characterPartyViewModel)
        {
            // The node is destroyed before Instance is read, so the list view bound below is
            // obtained after that reset.
            _partyOrganizationCharacterListNode.Destroy();

            var firstparty = characterPartyViewModel.ArenaParties.FirstOrDefault();
            _arenaPartyView = _partyOrganizationCharacterListNode.Instance
                .GetComponent<PartyOrganizationCharacterListView>();
            // firstparty is null when there are no arena parties, and it is passed to Bind as is.
            _arenaPartyView.Bind(firstparty, true);
        }

        private void ShowPopupCompleteRandomOrganization(Program.Scripts.Domains.Party.Party newParty)
        {
            // The selected type is ignored. Any choice applies newParty to the view model and
            // closes the popup through the auto composition transition.
            SubscribePopUpSelectButton(COMPLETE_RANDOM_ORGANIZATION_POPUP_ID).Subscribe(type =>
            {
                // Reads the view model currently held by the property, not the one Initialize
                // originally received.
                _viewModel.Value.UpdateParty(newParty);
                var transition = PopupController.Instance.GetTransition<AutomaticOrganizationTransition>();
                PopupController.Instance.CloseSelectStartAsCoroutine(transition);
            }).AddTo(this);
        }

        private IObservable<SelectType> SubscribePopUpSelectButton(int popupID)
        {
            return PopupController.Instance.ObservableCommonPopupSelectButton(popupID);
        }

        #endregion

        #region unity methods

        private void Start()
        {
            _viewModel.Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }

        #endregion
    }
}
