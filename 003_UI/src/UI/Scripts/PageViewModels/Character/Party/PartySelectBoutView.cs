/*
 * Popup view for picking a party for a bout against a rival party. It shows the first arena party,
 * keeps that display current, and begins the bout battle. Bind stores the character party view
 * model in a ReactiveProperty and a PartySelectBoutViewModel in a field. Start subscribes to the
 * property, which replays its value, so Initialize runs for each non-null model. The battle button
 * only forwards to PartySelectBoutViewModel, which answers through two observables; each one sets
 * up a handler that closes its rejection popup. GoToBattle sends the begin-bout request and, on
 * success, fades into the in-game scene.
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
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UI.Scripts.Interfaces.Character;
using System.Linq;
using PartyType = Program.Scripts.Domains.Party.PartyType;
using UI.Scripts.Sound;
using UI.Scripts.Settings.Sound;

#nullable disable
namespace UI.Scripts.PageViewModels.Character.Party
{
    public class PartySelectBoutView : UI.Scripts.Parts.Popup
    {
        private const int COMPLETE_RANDOM_ORGANIZATION_POPUP_ID = 36;
        /// <summary>
        /// These IDs select which common popup's select button is observed for each rejection event
        /// coming from PartySelectBoutViewModel.
        /// </summary>
        private const int STILL_NOT_ORGANIZE_LEADER_POPUP_ID = 27;
        private const int UNACCEPTABLE_BOUT_POPUP_ID = 23;

        [SerializeField] [Header("ポップアップアニメーション用")] private Animator _popupAnimation;
        [SerializeField] [Header("ポップアップを閉じるためのボタン")] private Button _closeButton;
        [SerializeField] [Header("パーティ編成ユニット一覧のNode")] private NodeFactory _partyOrganizationUnitListPartsNode;
        [SerializeField] [Header("表示切り替えボタン")] private Button _displaySwitchButton;
        [SerializeField] [Header("お任せ編成ボタン")] private Button _autoOrganizationButton;
        [SerializeField] [Header("バトルボタン")] private Button _battleButton;
        [SerializeField] [Header("画面遷移時のフェードアニメーション")] private NodeFactory _fadeNode;

        private readonly ReactiveProperty<ICharacterPartyViewModel> _viewModel = new ReactiveProperty<ICharacterPartyViewModel>();

        private PartyOrganizationCharacterListView _partyView;
        /// <summary>
        /// Set only by Bind. InitPopup subscribes to it immediately and the battle button calls
        /// into it, so it must be assigned before Initialize runs.
        /// </summary>
        private PartySelectBoutViewModel _partySelectBoutViewModel;

        #region popup animation

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync("SubPageIndexAnimation_Open");
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync("SubPageIndexAnimation_Close");
            gameObject.SetActive(false);
        }

        #endregion

        #region bind

        /// <summary>
        /// The first argument drives Initialize through the reactive property, and the second backs
        /// the battle button and the popup events.
        /// </summary>
        public void Bind(ICharacterPartyViewModel characterPartyViewModel, PartySelectBoutViewModel partySelectBoutViewModel)
        {
            _viewModel.Value = characterPartyViewModel;
            _partySelectBoutViewModel = partySelectBoutViewModel;
        }

        #endregion

        #region 先頭が自分のキャラクターになっていない時のポップアップ

        /// <summary>
        /// Sets up a handler on the leader-not-organized popup. Whichever button is chosen, the
        /// handler simply closes the popup.
        /// </summary>
        private void SetShowLeaderNotOrganizePopupButton()
        {
            SubscribePopUpSelectButton(STILL_NOT_ORGANIZE_LEADER_POPUP_ID).Subscribe(
                selectType =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                }).AddTo(this);
        }

        #endregion

        #region 強さ可能範囲外の場合のポップアップ

        /// <summary>
        /// Same pattern for the unacceptable-bout popup: any selection closes the popup, with no
        /// other effect.
        /// </summary>
        private void SetShowUnacceptableBoutPopupButton()
        {
            SubscribePopUpSelectButton(UNACCEPTABLE_BOUT_POPUP_ID).Subscribe(
                selectType =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                }).AddTo(this);
        }

        #endregion

        #region battle

        /// <summary>
        /// Starts a bout between playerPartyID and rivalPartyID. transitObject travels with the
        /// response into the battle transition.
        /// </summary>
        public void GoToBattle(int playerPartyID, int rivalPartyID, BoutBattleTransitObject transitObject)
        {
            var transition = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<PvpNormalTransition>();
            // The returned loading handle is kept so that both callbacks end this particular
            // overlay.
            var shortLoadingObject = LoadingShortTransition.StartLoading();
            var fade = _fadeNode.Instance.GetComponent<FadeCanvasBattleResultView>();
            fade.Bind();

            BattleCompornent.Instance.BeginBout(playerPartyID, rivalPartyID)
                .StartAsCoroutine(protobuf =>
                    {
                        // The overlay ends as soon as a response arrives, before the result is
                        // checked. The fade then covers the screen until the scene load.
                        LoadingShortTransition.EndLoading(shortLoadingObject);
                        // Only the first BeginBoutResult is checked. A non-null value from
                        // MakeAsError means the bout cannot start, and the method returns without
                        // binding or loading anything.
                        var arenaBattleData = BoutBattleDataFactory.MakeAsError(protobuf.Cast<App.Models.BeginBoutResult>().First());
                        if (arenaBattleData != null) {
                            return;
                        }

                        // Unlike the arena flow, the caller's transitObject is bound together with
                        // the response.
                        transition.Bind(protobuf, transitObject);
                        // The arena status cache is cleared only once the bout has been accepted.
                        ArenaComponent.Instance.ClearArenaStatusCache();
                        // The in-game scene is loaded only after the fade-in completes.
                        StartCoroutine(fade.StartFadeIn(() =>
                        {
                            SceneDirector.LoadInGameScene(transition);
                        }));
                    },
                    ex =>
                    {
                        // On a failed request, the view ends the overlay, logs the full exception
                        // and shows an error popup that wraps ex.
                        LoadingShortTransition.EndLoading(shortLoadingObject);
                        Debug.LogException(ex);
                        ErrorPopupController.ShowErrorPopup(
                            new BattleInitializationException("手合わせバトル開始リクエストが失敗しました", ex));
                    }
                );
        }

        #endregion

        #region init

        private void Initialize(ICharacterPartyViewModel characterPartyViewModel)
        {
            ShowParty(characterPartyViewModel);
            // The list is redrawn only on Add and Replace events of the collection.
            characterPartyViewModel.PartyOrganizationCharacterListViewModels.ObserveAdd().AsUnitObservable()
                .Merge(characterPartyViewModel.PartyOrganizationCharacterListViewModels.ObserveReplace().AsUnitObservable())
                .Subscribe(_ =>
                {
                    ShowParty(characterPartyViewModel);
                }).AddTo(this);
            characterPartyViewModel.AutoCompositionViewModel.OnChangePartyOrganization
                .Subscribe(ShowPopupCompleteRandomOrganization).AddTo(this);
            // Buttons are wired before the popup events. Both steps depend on
            // _partySelectBoutViewModel having been set by Bind.
            InitClickButton(characterPartyViewModel);
            InitPopup();
        }

        #endregion

        #region init button

        private void InitClickButton(ICharacterPartyViewModel characterPartyViewModel)
        {
            _closeButton.OnClickAsObservable().Subscribe(_ => PopupController.Instance.CloseStartAsCoroutine())
                .AddTo(this);

            _displaySwitchButton.OnClickAsObservable().Subscribe(_ =>
            {
                _partyView.ShowPartyMemberParameter();
            }).AddTo(this);

            _autoOrganizationButton.OnClickAsObservable().Subscribe(_ =>
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                var transition = PopupController.Instance.GetTransition<AutomaticOrganizationTransition>();
                // Only the first arena party is used. With none, the auto composition view model
                // keeps its earlier binding but still opens.
                var pvpPartyVM = characterPartyViewModel.ArenaParties.FirstOrDefault();
                if (pvpPartyVM != null)
                {
                    // 自動編成後に元のPvPのパーティの情報が必要なので、クラスを跨いで値を渡す
                    var party = pvpPartyVM.PartyMemberThumbnailViewModels.First().Party;
                    // First() throws if the party has no member thumbnails. The slot comes from
                    // the first member's Party.
                    characterPartyViewModel.AutoCompositionViewModel.Bind(party.PartySlot, new ID(pvpPartyVM.PartyID), PartyType.PVP);
                }
                // The transition is bound and started before the view model is notified of the
                // click.
                transition.Bind(characterPartyViewModel.AutoCompositionViewModel);
                TransitionController.Instance.Transition(transition);
                characterPartyViewModel.OnClickAutoCompositionButton();
            }).AddTo(this);

            _battleButton.OnClickAsObservable().Subscribe(_ =>
            {
                // The click is only forwarded. Any rejection comes back through the two
                // observables handled in InitPopup.
                _partySelectBoutViewModel.OnClickBattleButton();
            }).AddTo(this);
        }

        private void InitPopup()
        {
            // Each leader-not-organized event plays the common sound effect and adds another
            // select-button handler for that popup.
            _partySelectBoutViewModel.OnStillNotOrganizeLeaderAsObservale.Subscribe(_ =>
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                SetShowLeaderNotOrganizePopupButton();
            }).AddTo(this);

            // Each unacceptable-bout event follows the same pattern with its own popup ID.
            _partySelectBoutViewModel.OnUnacceptableBoutAsObservale.Subscribe(_ =>
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                SetShowUnacceptableBoutPopupButton();
            }).AddTo(this);
        }

        #endregion

        #region データ、ポップアップの表示

        private void ShowParty(ICharacterPartyViewModel characterPartyViewModel)
        {
            // The node is destroyed before Instance is read, so the view bound below is obtained
            // after that reset.
            _partyOrganizationUnitListPartsNode.Destroy();

            var firstparty = characterPartyViewModel.ArenaParties.FirstOrDefault();
            _partyView = _partyOrganizationUnitListPartsNode.Instance
                .GetComponent<PartyOrganizationCharacterListView>();
            // firstparty may be null when there are no arena parties, and it is passed on
            // unchanged.
            _partyView.Bind(firstparty, true);
        }

        private void ShowPopupCompleteRandomOrganization(Program.Scripts.Domains.Party.Party newParty)
        {
            // The selected type is ignored. Any choice updates the party through the current view
            // model and closes the popup with the auto composition transition.
            SubscribePopUpSelectButton(COMPLETE_RANDOM_ORGANIZATION_POPUP_ID).Subscribe(type =>
            {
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
            // The null filter means Initialize runs only for models actually supplied through
            // Bind.
            _viewModel.Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }

        #endregion
    }
}
