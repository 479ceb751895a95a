/*
 * Runs the party-selection popup shown before a quest battle. Bind fills the party slots, the
 * party switcher, the supporter slide list and the buttons, keeping a local copy of the view
 * model's party list that is rebuilt whenever that list is replaced or a supporter is picked. At
 * most one supporter thumbnail is highlighted at a time; picking it marks the current party's
 * supporter, and switching parties clears the mark on the old one. The forward button runs a chain
 * of checks that stops at the first failure and shows that check's popup. When every check passes,
 * it posts the battle to the server and, on success, fades into the in-game scene with the
 * returned data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Battle;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.Base;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Party;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.Quest.QuestBattle;
using Program.Scripts.Domains.SupportUser;
using Program.Scripts.Domains.World.Chapter;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.PageTransitions.Equipment;
using UI.Scripts.PageTransitions.Unit;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Battle;
using UI.Scripts.Parts.Character;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UI.Scripts.Scene;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UI.Scripts.Voice;
using Picker;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Parts
{
    public class SelectPartyView : Popup
    {
        /// <summary>
        /// Popup IDs passed to PopupController when a check or the server rejects the battle. ID 28
        /// is shown both for a spent challenge limit and for a time-limited server error, and ID 35
        /// both for a closed quest and for an AP error from the server.
        /// </summary>
        private const int QUEST_ERROR_POPUP_ID_25 = 25;
        private const int QUEST_ERROR_POPUP_ID_26 = 26;
        private const int QUEST_ERROR_POPUP_ID_27 = 27;
        private const int QUEST_ERROR_POPUP_ID_28 = 28;
        private const int QUEST_ERROR_POPUP_ID_29 = 29;
        private const int QUEST_ERROR_POPUP_ID_30 = 30;
        private const int QUEST_ERROR_POPUP_ID_35 = 35;
        private const int QUEST_ERROR_POPUP_ID_37 = 37;
        /// <summary>
        /// Shown when the chosen supporter duplicates a character already in the current party; the
        /// selection is then left unchanged.
        /// </summary>
        private const int DUPLICATE_CHARACTER_PARTY_POPUP_ID = 56;
        /// <summary>
        /// Shown after a random organization finishes, before the new party is written into the
        /// view model.
        /// </summary>
        private const int COMPLETE_RANDOM_ORGANIZATION_POPUP_ID = 36;

        [SerializeField] private Animator OpenCloseAnimator;
        /// <summary>
        /// One node per party slot, matched by index to the view model's party list and to
        /// _unitListPartsListView; each node also carries the PickerItem that the scroll rect
        /// scrolls to.
        /// </summary>
        [SerializeField] private List<GameObject> _unitListPartsNodes;
        [SerializeField] private GameObject _unitListPartsPrefab;
        [SerializeField] private GameObject _partyChangeOverPartsNode;
        [SerializeField] private GameObject _partyChangeOverPartsPrefab;
        [SerializeField] private GameObject _slideListPartsNode;
        [SerializeField] private GameObject _slideListPartsPrefab;
        [SerializeField] private GameObject _supportCharacterPartsPrefab;
        [SerializeField] private Text _questTitleText;
        [SerializeField] private Button _goForwardButon;
        [SerializeField] private Button _leaveOrganizationPartyButon;
        [SerializeField] private Button _displaySwitchButton;
        [SerializeField] private Button _closeButton;
        [SerializeField] private NodeFactory _fadeNode;
        [SerializeField] private Text _needAPText;
        [SerializeField] private PickerScrollRect _pickerScrollRect;

        private FadeCanvasBattleResultView _fader;
        private SelectPartyViewModel _selectPartyViewModel;
        private SlideListCView _slideList;
        /// <summary>
        /// Views currently attached under _unitListPartsNodes, kept at the same indices; an entry
        /// is set to null and replaced whenever its slot is rebuilt.
        /// </summary>
        private List<PartyOrganizationCharacterListView> _unitListPartsListView;
        /// <summary>
        /// Filled only when the forward button is pressed, then copied into the battle transit
        /// object; it stays null when the party has no supporter.
        /// </summary>
        private Supporter _selectedSupporter;
        private IPartyChangeOverPartsAViewModel _currentPartsAViewModel;
        /// <summary>
        /// Local copy of the view model's party list. Every read of the selected party goes through
        /// it, so it must be recopied after the source list is replaced or the UI will show stale
        /// parties.
        /// </summary>
        private List<IPartyOrganizationCharacterListViewModel> _currentSelectedPartyList = new List<IPartyOrganizationCharacterListViewModel>();
        /// <summary>
        /// The single supporter thumbnail now highlighted, or null. It is cleared whenever the
        /// party index changes or the party list is replaced, so the highlight never carries over
        /// to another party.
        /// </summary>
        private SupportCharacterPartsViewModel _currentSupporterSelectedCharacterViewModel;
        /// <summary>
        /// View of the party shown at the selected index; the display-switch button acts on it, so
        /// it must be set before that button is clicked.
        /// </summary>
        private PartyOrganizationCharacterListView _currentSelectedPartyView;

        public void Bind(SelectPartyViewModel selectPartyViewModel)
        {
            // The field is set before Initialize runs because helpers called from there read
            // _selectPartyViewModel instead of the parameter.
            _selectPartyViewModel = selectPartyViewModel;
            Initialize(selectPartyViewModel);
        }

        private void Initialize(SelectPartyViewModel selectPartyViewModel)
        {
            // Copied first because the slot loop below binds view models by node index; this needs
            // at least as many parties as there are slot nodes.
            _currentSelectedPartyList = new List<IPartyOrganizationCharacterListViewModel>(selectPartyViewModel.PartyOrganizationCharacterListViewModels);
            // Must be set before InstantiatePartyChangeOverParts, which subscribes through this
            // field rather than through its argument.
            _currentPartsAViewModel = selectPartyViewModel.PartyChangeOverPartsAViewModel;

            // パーティスロットの親の作成とアタッチ
            _unitListPartsListView = new List<PartyOrganizationCharacterListView>();
            _unitListPartsNodes.Foreach((go, index) =>
            {
                var newUnitListParts = Instantiate(_unitListPartsPrefab, go.transform);
                var unitListPartsView = newUnitListParts.GetComponent<PartyOrganizationCharacterListView>();
                unitListPartsView.Bind(_currentSelectedPartyList[index], true);
                _unitListPartsListView.Add(unitListPartsView);
            });

            //他ユーザーからランダム編成を設定するとビューが編成ビューが生成されないため、編成が変更された時に直接編成画面を生成する
            selectPartyViewModel.AutoCompositionViewModel.OnChangePartyOrganization.Subscribe(ShowPopupCompleteRandomOrganization)
                .AddTo(this);

            // The switcher subscribes to SelectedPartyIndex, so this must run after the slot views
            // exist; the handler rebuilds the old index's slot.
            InstantiatePartyChangeOverParts(_currentPartsAViewModel);

            InstantiateSlideListParts();
            _questTitleText.text = _selectPartyViewModel.Quest.Name;

            //「出発する」ボタンを初期化
            _fader = _fadeNode.Instance.GetComponent<FadeCanvasBattleResultView>();
            _fader.Bind();

            //ボタンへの処理の登録
            SubcribeButtons();

            //Viewの更新メソッド内で_currentSelectedPartyViewのnull参照を避けるため早めに呼ぶ
            ShowPartyAtIndex(_currentPartsAViewModel.SelectedPartyIndex.Value);
            // Cost shown as a plain number; CheckAPCondition and CheckMaximumAPCondition compare
            // the same value.
            _needAPText.text = selectPartyViewModel.Quest.ConsumeApAmount.ToString();
            // When the view model replaces a party entry, the supporter highlight is dropped and
            // the list is recopied, so the shown party matches the replaced entry.
            _selectPartyViewModel.PartyOrganizationCharacterListViewModels.ObserveReplace().Subscribe(newModel =>
            {
                if (_currentSupporterSelectedCharacterViewModel != null)
                {
                    _currentSupporterSelectedCharacterViewModel.ToggleSelectedValue();
                }
                _currentSupporterSelectedCharacterViewModel = null;
                RefreshPartyAtCurrentIndex();
            }).AddTo(this);
        }

        /// <summary>
        /// Creates the party switcher and reacts to index changes: the party left behind loses its
        /// supporter, and its slot view is rebuilt.
        /// </summary>
        private void InstantiatePartyChangeOverParts(IPartyChangeOverPartsAViewModel currentPartsAViewModel)
        {
            var newPartsA = Instantiate(_partyChangeOverPartsPrefab, _partyChangeOverPartsNode.transform);
            var partyChangeOverPartsAView = newPartsA.GetComponent<PartyChangeOverPartsAView>();
            partyChangeOverPartsAView.Bind(currentPartsAViewModel, _pickerScrollRect);

            // OldPartyIndex is read from the parts view model, so the switcher must update it
            // before SelectedPartyIndex fires. Example: moving from party 0 to party 2 clears the
            // supporter on party 0 and rebuilds slot 0.
            _currentPartsAViewModel.SelectedPartyIndex.Subscribe(_ =>
            {
                var oldPartyViewModel = _currentSelectedPartyList[_currentPartsAViewModel.OldPartyIndex];
                // The arguments match those used when a supporter is removed elsewhere: the
                // party's current sub character is passed back with all three flags false.
                oldPartyViewModel.SetTheSupporterStatus(oldPartyViewModel.SubCharacter, false, false, false);
                UpdatePartyAtIndex(_currentPartsAViewModel.OldPartyIndex);
                //新たにパーティを作っても選択状態のサポート情報は引き継ぐ
                if (_currentSupporterSelectedCharacterViewModel != null)
                {
                    _currentSupporterSelectedCharacterViewModel.ToggleSelectedValue();
                }
                //それ以前に押されていたサポートキャラクタ情報は初期化する
                _currentSupporterSelectedCharacterViewModel = null;
            }).AddTo(this);
        }

        //パーティセレクトバーのボタン押下時、選択しているパーティビューの更新のためのメソッド
        private void RefreshPartyAtCurrentIndex()
        {
            // The list is recopied before rebuilding, because ShowPartyAtIndex reads
            // _currentSelectedPartyList and not the view model.
            _currentSelectedPartyList = _selectPartyViewModel.PartyOrganizationCharacterListViewModels.ToList();
            ShowPartyAtIndex(_currentPartsAViewModel.SelectedPartyIndex.Value);
        }

        /// <summary>
        /// Rebuilds the slot view at index from scratch, makes it the current view and scrolls the
        /// picker to it without animation. The index must be valid for both the node list and the
        /// party list.
        /// </summary>
        private void ShowPartyAtIndex(int index)
        {
            var partyOrganizationCharacterListViewModel = _currentSelectedPartyList[index];
            // Old children are destroyed before a new prefab is created, so each node holds one
            // slot view.
            _unitListPartsNodes[index].DestroyChildren();
            _unitListPartsListView[index] = null;
            var newUnitListParts = Instantiate(_unitListPartsPrefab, _unitListPartsNodes[index].transform);
            _currentSelectedPartyView = newUnitListParts.GetComponent<PartyOrganizationCharacterListView>();
            _unitListPartsListView[index] = _currentSelectedPartyView;
            _currentSelectedPartyView.Bind(partyOrganizationCharacterListViewModel, true);
            _pickerScrollRect.ScrollTo(_unitListPartsNodes[index].GetComponent<PickerItem>(), false);
        }

        /// <summary>
        /// Same rebuild as ShowPartyAtIndex, but it neither changes _currentSelectedPartyView nor
        /// scrolls, so it can refresh a party that is not being shown.
        /// </summary>
        private void UpdatePartyAtIndex(int index)
        {

            var partyOrganizationCharacterListViewModel = _currentSelectedPartyList[index];
            _unitListPartsNodes[index].DestroyChildren();
            _unitListPartsListView[index] = null;
            var newUnitListParts = Instantiate(_unitListPartsPrefab, _unitListPartsNodes[index].transform);
            var currentPartyListView = newUnitListParts.GetComponent<PartyOrganizationCharacterListView>();
            _unitListPartsListView[index] = currentPartyListView;
            currentPartyListView.Bind(partyOrganizationCharacterListViewModel, true);
        }

        private void SubcribeButtons()
        {
            _goForwardButon.OnClickAsObservable().Subscribe(_ =>
            {
                OnClickGoForwardButton();
            }).AddTo(this);

            // The random-organization button binds the shared AutoCompositionViewModel to the
            // shown party, then opens its popup. The party slot is read from the first member
            // thumbnail's party, so the shown party needs at least one thumbnail.
            _leaveOrganizationPartyButon.OnClickAsObservable().Subscribe(_ =>
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);

                // ランダム編成
                var selectPartyTransition = PopupController.Instance.GetTransition<AutomaticOrganizationTransition>();
                var currentPartyViewModel = _currentSelectedPartyList[_currentPartsAViewModel.SelectedPartyIndex.Value];

                _selectPartyViewModel.AutoCompositionViewModel.Bind(
                    currentPartyViewModel.PartyMemberThumbnailViewModels.First().Party.PartySlot,
                    new Program.Scripts.Domains.Party.ID(currentPartyViewModel.PartyID),
                    Program.Scripts.Domains.Party.PartyType.PVE,
                    _selectPartyViewModel.Quest);
                selectPartyTransition.Bind(_selectPartyViewModel.AutoCompositionViewModel);
                SingletonMonoBehaviour<TransitionController>.Instance
                    .Transition<AutomaticOrganizationTransition>(selectPartyTransition);
            }).AddTo(this);

            _displaySwitchButton.OnClickAsObservable()
                .Subscribe(_ => { _currentSelectedPartyView.ShowPartyMemberParameter(); }).AddTo(this);
        }

        /// <summary>
        /// Builds the supporter slide list. The list view is always created, but with no supporters
        /// it stays empty.
        /// </summary>
        private void InstantiateSlideListParts()
        {
            var newSlideListParts = Instantiate(_slideListPartsPrefab, _slideListPartsNode.transform);
            _slideList = newSlideListParts.GetComponent<SlideListCView>();

            if (_selectPartyViewModel.Supporters == null)
            {
                return;
            }

            foreach (var supporter in _selectPartyViewModel.Supporters)
            {
                // Each supporter gets its own view model, and its click subscription is tied to
                // its own view's lifetime.
                var newPartsC = Instantiate(_supportCharacterPartsPrefab);
                var supportCharacterPartsView = newPartsC.GetComponent<SupportCharacterPartsView>();
                var supportCharacterPartsViewModel = new SupportCharacterPartsViewModel(supporter);
                supportCharacterPartsViewModel.OnClickThumbnailSupporterAsObservable()
                    .Subscribe(_ =>
                    {
                        //選んだサポーターキャラクタが現在のパーティと重複しているかチェック
                        var selectedSupporterCharacter = _currentSelectedPartyList[_currentPartsAViewModel.SelectedPartyIndex.Value]
                            .PartyMemberThumbnailViewModels.FirstOrDefault();
                        var supporterCharacter = supportCharacterPartsViewModel.Supporter.Value.Character;
                        if (selectedSupporterCharacter != null
                            && selectedSupporterCharacter.Party.IsDupulication(supporterCharacter))
                        {
                            PopupController.Instance.ObservableCommonPopupSelectButton(
                                    DUPLICATE_CHARACTER_PARTY_POPUP_ID)
                                .Subscribe(select => PopupController.Instance.CloseStartAsCoroutine());
                            return;
                        }

                        // The previous supporter is captured before the highlight is cleared, so
                        // the comparison below still knows what was selected.
                        var previousSupporter = _currentSupporterSelectedCharacterViewModel?.Supporter.Value;
                        // Any current highlight is turned off first, so at most one thumbnail is
                        // lit after this handler.
                        if (_currentSupporterSelectedCharacterViewModel != null
                            && _currentSupporterSelectedCharacterViewModel.IsSelected)
                        {
                            _currentSupporterSelectedCharacterViewModel.ToggleSelectedValue();
                            _currentSupporterSelectedCharacterViewModel = null;
                        }

                        //押されたサポーター情報が編成中のパーティに含まれることは想定しない
                        var selectSupporterId = previousSupporter?.Character.UniqueID;
                        // Compares the clicked supporter's character with the previous one by
                        // UniqueID. A match means the same thumbnail was clicked twice, which
                        // deselects it; with no earlier selection, selectSupporterId is null.
                        var isEqualUniqueId = selectSupporterId == supportCharacterPartsViewModel.Supporter.Value.Character.UniqueID;

                        if (isEqualUniqueId)
                        {
                            //選択したサポートキャラクタをパーティから削除
                            var currentPartyViewModel = GetCurrentPartyViewModel();
                            // Removes the supporter from the party and leaves nothing highlighted,
                            // because the highlight was already cleared above.
                            currentPartyViewModel.SetTheSupporterStatus(currentPartyViewModel.SubCharacter, false, false, false);
                            RefreshPartyAtCurrentIndex();
                        }
                        else
                        {
                            //isSelectedはサポートキャラクタ点滅のため
                            SetSupportToCurrentParty(supportCharacterPartsViewModel);
                            supportCharacterPartsViewModel.ToggleSelectedValue();
                            _currentSupporterSelectedCharacterViewModel = supportCharacterPartsViewModel;

                            //処理後の取得サポートビューを更新
                            RefreshPartyAtCurrentIndex();
                        }
                    })
                    .AddTo(supportCharacterPartsView);

                supportCharacterPartsView.Bind(supportCharacterPartsViewModel);
                _slideList.AddElement(newPartsC);
            }
        }

        /// <summary>
        /// Writes the supporter's character into the current party with its friend flag, true for
        /// the third flag, and its NPC flag.
        /// </summary>
        private void SetSupportToCurrentParty(SupportCharacterPartsViewModel supportCharacterPartsViewModel)
        {
            var currentPartyViewModel = GetCurrentPartyViewModel();
            var supporter = supportCharacterPartsViewModel.Supporter.Value;
            var selectSupportCharacterViewModel = supporter.Character;
            var isFriend = supporter.IsFriend;
            currentPartyViewModel.SetTheSupporterStatus(selectSupportCharacterViewModel, isFriend, true, supporter.IsNPC());
        }

        /// <summary>
        /// Read through the local copy, so the result tracks the last refresh and the current
        /// SelectedPartyIndex.
        /// </summary>
        private IPartyOrganizationCharacterListViewModel GetCurrentPartyViewModel()
        {
            return _currentSelectedPartyList[_currentPartsAViewModel.SelectedPartyIndex.Value];
        }

        public override IEnumerator Close()
        {
            // The object is deactivated only after the close animation finishes, so the animation
            // stays visible.
            yield return OpenCloseAnimator.PlayAsync("SubPageIndexAnimation_Close");
            gameObject.SetActive(false);
        }

        public override IEnumerator Open()
        {
            // The object is activated first, because the Animator cannot play on an inactive
            // object.
            gameObject.SetActive(true);
            yield return OpenCloseAnimator.PlayAsync("SubPageIndexAnimation_Open");
        }

        /// <summary>
        /// Plays the quest-start voice of the party leader; a party without a leader stays silent.
        /// </summary>
        private void PlayLeaderVoice(IPartyOrganizationCharacterListViewModel viewModel)
        {
            if (!viewModel.IsSetLeader())
            {
                return;
            }

            var voiceType = CharaVoiceType.QuestBattleStart;
            CharaVoicePlayer.PlayVoice(voiceType, viewModel.LeaderID);
        }

        /// <summary>
        /// True when at least one member passes CharacterRequired; an empty member list gives
        /// false, so the required-character check fails.
        /// </summary>
        private bool CheckPartyCharactersRequirementSatisfied(List<IPartyMemberThumbnailViewModel> listMemberViewModel, Program.Scripts.Domains.Quest.Quest quest)
        {
            var conditions = quest.GetQuestBattle().Conditions;
            return listMemberViewModel.Any(memberViewModel => conditions.CharacterRequired(memberViewModel.CharacterModel));
        }

        /// <summary>
        /// True when at least one member passes CharacterSatisfied; like the method above, an empty
        /// list gives false.
        /// </summary>
        private bool CheckPartyCharactersProhibitionSatisfied(List<IPartyMemberThumbnailViewModel> listMemberViewModel, Program.Scripts.Domains.Quest.Quest quest)
        {
            var conditions = quest.GetQuestBattle().Conditions;
            return listMemberViewModel.Any(memberViewModel => conditions.CharacterSatisfied(memberViewModel.CharacterModel));
        }

        /// <summary>
        /// 出発する？ボタンを押した時の挙動
        /// </summary>
        private void OnClickGoForwardButton()
        {
            // The index is read once, and the same selected party is used for the checks and the
            // supporter lookup.
            var currentPartyIndex = _currentPartsAViewModel.SelectedPartyIndex.Value;
            var currentSelectedPartyViewModel = _currentSelectedPartyList[currentPartyIndex];

            var quest = _selectPartyViewModel.Quest;

            // 戦闘開始できない条件チェック
            if (!CheckGoToQuestBattleConditions(currentSelectedPartyViewModel, quest))
            {
                return;
            }

            var selectPartyViewModel = _selectPartyViewModel;
            // サポートキャラがいない場合は、nullをいれ
            _selectedSupporter = null;
            // The supporter comes from the highlighted thumbnail, so HasSupporter and the
            // highlight are expected to agree.
            if (currentSelectedPartyViewModel.HasSupporter)
            {
                _selectedSupporter = _currentSupporterSelectedCharacterViewModel.Supporter.Value;
            }

            // Party slots are numbered from one, so the picker index is offset by one. Example:
            // index 0 gives slot 1, index 2 gives slot 3.
            var partySlot = new PartySlot(_currentPartsAViewModel.SelectedPartyIndex.Value + 1);

            var battleTransitObject = selectPartyViewModel.BattleTransitObject;
            battleTransitObject.Supporter = _selectedSupporter;

            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE3);
            // The sound plays before the request starts; the popup stays open until the server
            // answers.
            CheckBattleOpen(partySlot, battleTransitObject);
        }

        private bool CheckGoToQuestBattleConditions(IPartyOrganizationCharacterListViewModel currentSelectedPartyViewModel, Program.Scripts.Domains.Quest.Quest quest)
        {
            // The checks run in list order and stop at the first false, so the player sees only
            // the popup for the earliest failure. Example: with too many characters and too little
            // AP, only popup 25 appears. The maximum-AP check must come before the AP check, or a
            // cost above the AP cap would open the AP shortage popup.
            var listConditionFunc = new List<Func<bool>>
            {
                () => CheckCurrentQuestOpen(quest),
                () => CheckUnitPossessionCondition(),
                () => CheckEquipPossessionCondition(),
                () => CheckPartyLeaderCondition(currentSelectedPartyViewModel),
                () => CheckCurrentQuestChallengeCount(quest),
                () => CheckPartyCharactersSatisfiedCondition(currentSelectedPartyViewModel, quest),
                () => CheckPartyCharactersRequiredCondition(currentSelectedPartyViewModel, quest),
                () => CheckMaximumAPCondition(quest),
                () => CheckAPCondition(quest)
            };
            foreach (var conditionFunc in listConditionFunc)
            {
                if (conditionFunc != null && !conditionFunc())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Posts the chapter, quest, party slot and the supporter's game user ID (null without a
        /// supporter) to the server while a loading overlay is shown. Success builds the battle
        /// transition; failure removes the overlay and picks a popup from the first error code.
        /// </summary>
        private void CheckBattleOpen(PartySlot partySlot, PveBattleTransitObject transitObject)
        {
            var chapter = transitObject.Chapter;
            var quest = transitObject.Quest;
            var supporter = transitObject.Supporter;
            LoadingShortTransition.StartLoading(true);
            
            BattleCompornent.Instance.PostQuestBattleData(chapter.ID, quest.Id, partySlot, supporter?.GameUser.ID)
                .StartAsCoroutine(data =>
                    {
                        //リザルトデータと戦闘フラグを受け取ってから、画面遷移して戦闘画面を取得
                        var transition = PageRouter.Instance.GetTransition<PveNormalTransition>();
                        
                        // The index is read again inside the callback, so the voice comes from the
                        // party selected when the response arrives.
                        var selectedIndex = _currentPartsAViewModel.SelectedPartyIndex.Value;
                        var currentSelectedPartyViewModel = _currentSelectedPartyList[selectedIndex];
                        
                        // The challenge count is raised only after the server accepts the battle,
                        // before the transit data is handed to the battle data.
                        transitObject.AddChallengeCount();
                        data.SetTransitData(transitObject);
                        transition.Bind(data);
                        
                        PlayLeaderVoice(currentSelectedPartyViewModel);

                        // The scene loads in the fade's completion callback, so the screen is
                        // fully covered before the switch.
                        StartCoroutine(_fader.StartFadeIn(() =>
                        {
                            SceneDirector.LoadInGameScene(transition);
                        }));
                    },
                    ex =>
                    {
                        LoadingShortTransition.EndLoading();
                        // The error is treated as a web request error, and only its first error
                        // model decides the branch; a missing model falls through to default.
                        var unityWebE = (UnityWebRequestErrorException) ex;
                        var error = unityWebE.ErrorModels.FirstOrDefault();
                        switch (error?.code)
                        {
                            case (uint) QuestBattleErrorCode.ApIsNotEnough:
                            {
                                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                                PopupController.Instance.ObservableCommonPopupSelectButton(QUEST_ERROR_POPUP_ID_35)
                                    .Subscribe(selectType =>
                                    {
                                        // After the AP error popup, the popup is closed and the
                                        // select-party transition is passed back to
                                        // PopupController.
                                        var transition = PopupController.Instance.GetTransition<SelectPartyTransition>();
                                        PopupController.Instance.CloseSelectStartAsCoroutine(transition, true);
                                    })
                                    .AddTo(this);
                                break;
                            }

                            case (uint) QuestBattleErrorCode.TimeLimited:
                            {
                                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                                PopupController.Instance.ObservableCommonPopupSelectButton(QUEST_ERROR_POPUP_ID_28)
                                    .Subscribe(selectType => PopupController.Instance.CloseStartAsCoroutine())
                                    .AddTo(this);
                                break;
                            }

                            default:
                            {
                                // Any other code is logged and wrapped in
                                // BattleInitializationException for the common error popup.
                                Debug.LogError("Failed to PostQuestBattleData:" + ex.Message);
                                Debug.LogException(ex);
                                ErrorPopupController.ShowErrorPopup(
                                    new BattleInitializationException(ex), 0);
                                break;
                            }
                        }
                    });
        }

        // キャラ数の超過
        private bool CheckUnitPossessionCondition()
        {
            // Passes while the owned count is at or below the cap. Example: a cap of 300 passes
            // with 300 characters and fails with 301.
            if (MyData.HavingData.HavingCharacterCount.Value <= MyData.GameUser.MaxPossessionGroup.Character)
            {
                return true;
            }

            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            // SelectMany waits for PopupController.Close to finish before the handler runs, so the
            // transition starts after the popup is gone. Button1 leads to the sale page, Button2
            // to the enhance page, and Close does nothing more.
            SubscribePopUpSelectButton(QUEST_ERROR_POPUP_ID_25).SelectMany(type =>
                Observable.FromCoroutine(PopupController.Instance.Close).Select(_ => type)
            ).Subscribe(type =>
            {
                if (type != CommonPopup.SelectType.Close)
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                }

                if (type == CommonPopup.SelectType.Button1)
                {
                    CheckPageTransition<UnitSaleTransition>();
                }

                if (type == CommonPopup.SelectType.Button2)
                {
                    CheckPageTransition<CharacterEnhanceTransition>();
                }
            }).AddTo(this);

            return false;
        }

        //装備数の超過
        private bool CheckEquipPossessionCondition()
        {
            // Same rule as the character check, applied to equipment count and the equipment cap.
            if (MyData.HavingData.HavingEquipmentCount.Value <= MyData.GameUser.MaxPossessionGroup.Equipment)
            {
                return true;
            }

            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            SubscribePopUpSelectButton(QUEST_ERROR_POPUP_ID_26).SelectMany(type =>
                Observable.FromCoroutine(PopupController.Instance.Close).Select(_ => type)
            ).Subscribe(type =>
            {
                if (type != CommonPopup.SelectType.Close)
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                }

                if (type == CommonPopup.SelectType.Button1)
                {
                    CheckPageTransition<EquipSaleTransition>();
                }

                if (type == CommonPopup.SelectType.Button2)
                {
                    CheckPageTransition<EquipmentEnhanceTransition>();
                }
            }).AddTo(this);

            return false;
        }


        //遷移処理
        private void CheckPageTransition<T>() where T : PageTransition
        {
            // The target page lives in the out-game scene. If it is already active, the router
            // moves there at once; otherwise that scene is loaded while keeping the current page,
            // and the page changes after loading ends.
            if (SceneManager.GetActiveScene().name == "OutGame")
            {
                //LoadingShortTransitionを終了する処理も含まれているてるので、単に遷移するのではなくDoTransitionする
                PageRouter.Instance.DoTransition<T>();

                return;
            }

            LoadingShortTransition.StartLoading(true);
            // The loading overlay is removed in the completion callback, after the load finishes
            // and before the page changes.
            SceneDirector.LoadOutGameSceneWithoutClearCurrentPage().DoOnCompleted(() =>
            {
                LoadingShortTransition.EndLoading();
                PageRouter.Instance.DoTransition<T>();
            }).Subscribe();
        }

        //リーダーが設定されているか
        private bool CheckPartyLeaderCondition(IPartyOrganizationCharacterListViewModel currentSelectedPartyViewModel)
        {
            // A party without a leader cannot start; popup 27 is shown and closed on any button.
            if (currentSelectedPartyViewModel.IsSetLeader())
            {
                return true;
            }

            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            SubscribePopUpSelectButton(QUEST_ERROR_POPUP_ID_27).Subscribe(type => { PopupController.Instance.CloseStartAsCoroutine(); })
                .AddTo(this);

            return false;
        }
        //開放チェック
        private bool CheckCurrentQuestOpen(Program.Scripts.Domains.Quest.Quest quest)
        {
            // A quest with no opening-time limit always passes; with a limit, it passes only while
            // OpenTimeLimit allows a challenge.
            QuestBattle questBattle = quest.GetQuestBattle();
            Conditions conditions = questBattle.Conditions;

            //時間で開放される制限があるか
            if (!conditions.HasOpenTimeLimit)
            {
                return true;
            }

            if (conditions.OpenTimeLimit.CanChallenge)
            {
                return true;
            }

            // 開放条件不足 エラーポップアップ
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            SubscribePopUpSelectButton(QUEST_ERROR_POPUP_ID_35).Subscribe(type =>
            {
                var transition = PopupController.Instance.GetTransition<SelectPartyTransition>();
                // After the popup, the popup is closed and the select-party transition is passed
                // back to PopupController, as in the AP error branch.
                PopupController.Instance.CloseSelectStartAsCoroutine(transition, true);
            }).AddTo(this);
            return false;
        }
        //クエスト挑戦数がなくなっていないか
        private bool CheckCurrentQuestChallengeCount(Program.Scripts.Domains.Quest.Quest quest)
        {
            // Same shape as the opening check: no limit passes, and a limit passes only while
            // ChallengeLimit still allows a challenge.
            QuestBattle questBattle = quest.GetQuestBattle();
            Conditions conditions = questBattle.Conditions;

            // チャレンジ制限あるかどうか
            if (!conditions.HasChallangeLimit)
            {
                return true;
            }

            if (conditions.ChallengeLimit.CanChallenge)
            {
                return true;
            }

            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            PopupController.Instance.ObservableCommonPopupSelectButton(QUEST_ERROR_POPUP_ID_28)
                .Subscribe(selectType => PopupController.Instance.CloseStartAsCoroutine()).AddTo(this);

            return false;
        }

        /// <summary>
        /// Passes when the prohibition helper finds a member that satisfies the quest conditions;
        /// otherwise popup 29 is shown.
        /// </summary>
        private bool CheckPartyCharactersSatisfiedCondition(IPartyOrganizationCharacterListViewModel currentSelectedPartyViewModel, Program.Scripts.Domains.Quest.Quest quest)
        {
            if (CheckPartyCharactersProhibitionSatisfied(currentSelectedPartyViewModel.PartyMemberThumbnailViewModels, quest))
            {
                return true;
            }

            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            SubscribePopUpSelectButton(QUEST_ERROR_POPUP_ID_29).Subscribe(type => { PopupController.Instance.CloseStartAsCoroutine(); })
                .AddTo(this);
            return false;
        }


        /// <summary>
        /// Passes when at least one member meets the quest's required-character condition;
        /// otherwise popup 30 is shown.
        /// </summary>
        private bool CheckPartyCharactersRequiredCondition(IPartyOrganizationCharacterListViewModel currentSelectedPartyViewModel, Program.Scripts.Domains.Quest.Quest quest)
        {
            if (CheckPartyCharactersRequirementSatisfied(currentSelectedPartyViewModel.PartyMemberThumbnailViewModels, quest))
            {
                return true;
            }

            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            SubscribePopUpSelectButton(QUEST_ERROR_POPUP_ID_30).Subscribe(type => { PopupController.Instance.CloseStartAsCoroutine(); })
                .AddTo(this);

            return false;
        }

        // AP上限のチェック
        private bool CheckMaximumAPCondition(Program.Scripts.Domains.Quest.Quest quest)
        {
            //数値として十分な範囲に収まっていることを確認
            if (quest.ConsumeApAmount <= (long) MyData.PointData.ApModel.Value.MaxAP)
            {
                return true;
            }

            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            SubscribePopUpSelectButton(QUEST_ERROR_POPUP_ID_37).Subscribe(type => { PopupController.Instance.CloseStartAsCoroutine(); })
                .AddTo(this);
            return false;
        }

        private bool CheckAPCondition(Program.Scripts.Domains.Quest.Quest quest)
        {
            // Example: a cost of 10 with 8 AP fails, and the shortage popup is bound with the full
            // cost of 10.
            if (quest.ConsumeApAmount <= (long) MyData.PointData.ApModel.Value.AP)
            {
                return true;
            }
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);

            //「疲れているのでMPを消費してでも挑戦しますか？」ポップアップへ
            var apShortageTransition = PopupController.Instance.GetTransition<ApShortageTransition>();
            apShortageTransition.Bind(quest.ConsumeApAmount);
            // This branch opens a transition instead of a common popup, and the battle does not
            // start from here.
            SingletonMonoBehaviour<TransitionController>.Instance.Transition(apShortageTransition);

            return false;
        }

        //ある他ユーザーから自動編成した時のポップアップ
        private void ShowPopupCompleteRandomOrganization(Party newParty)
        {
            // The new party is written only after the player confirms the popup; then the popup is
            // closed and the select-party transition is passed to PopupController with false.
            SubscribePopUpSelectButton(COMPLETE_RANDOM_ORGANIZATION_POPUP_ID).Subscribe(type =>
            {
                _selectPartyViewModel.UpdateParty(newParty);
                // パーティリストビューを更新する
                var selectPartyTransition = PopupController.Instance.GetTransition<SelectPartyTransition>();
                PopupController.Instance.CloseSelectStartAsCoroutine(selectPartyTransition, false);
            }).AddTo(this);
        }

        /// <summary>
        /// Thin wrapper so each check asks for popup button presses the same way.
        /// </summary>
        private UniRx.IObservable<CommonPopup.SelectType> SubscribePopUpSelectButton(int popupID)
        {
            return PopupController.Instance.ObservableCommonPopupSelectButton(popupID);
        }

        private void Start()
        {
            // The close button is wired in Start rather than in Bind, so it works even before a
            // view model is bound.
            _closeButton.OnClickAsObservable().Subscribe(_ =>
            {
                var popupController = PopupController.Instance;
                popupController.CloseStartAsCoroutine();
            }).AddTo(this);
        }
    }
}
