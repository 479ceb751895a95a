/*
 * Drives the arena ranking page: three toggles show the total, guild or friend ranking lists, and
 * a button opens party selection or a BP-shortage popup. Bind stores a view model in a reactive
 * property, and Start's subscription runs Initialize for each non-null value it holds. Initialize
 * connects the toggles, button and BP tracking to that view model and then asks for the other-user
 * info page. A cached BP value, kept in step with ConsumablePointData, decides which page the
 * preparation button opens.
 */
using System;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.Interfaces;
using UI.Scripts.Interfaces.Arena;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Program.Scripts.Domains.MyData;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageViewModels.Friend;

namespace UI.Scripts.Page
{
    public class ArenaMainRankinngView : MonoBehaviour
    {
        [SerializeField, Tooltip("総合ランキングトグル")] private Toggle _totalRankingToggle;
        [SerializeField, Tooltip("ギルドランキングトグル")] private Toggle _guildRankingTggle;
        [SerializeField, Tooltip("フレンドランキングトグル")] private Toggle _friendRankingToggle;
        [SerializeField, Tooltip("総合ランキングスライドリストNode")] private NodeFactory _totalRankingSlideListNode;
        [SerializeField, Tooltip("ギルドランキングスライドリストNode")] private NodeFactory _guildRankingSlideListNode;
        [SerializeField, Tooltip("ギルド未所属テキスト")] private Text _notBelongToGuildText;
        [SerializeField, Tooltip("フレンドランキングスライドリストNode")] private NodeFactory _friendRankingSlideListNode;
        [SerializeField, Tooltip("アリーナ準備ボタン")] private Button _arenaPreparationButton;
        
        /// <summary>
        /// Any non-null view model written here runs Initialize through the subscription in Start.
        /// </summary>
        private readonly ReactiveProperty<IArenaMainRankingViewModel> _viewModel = new ReactiveProperty<IArenaMainRankingViewModel>();
        
        // 自分がloginUserならそのままnullが入る
        private ID _otherGameUserID = null;
        /// <summary>
        /// Latest BP, cast to int; the preparation button reads it when clicked.
        /// </summary>
        private ReactiveProperty<int> _currentBP = new ReactiveProperty<int>();

        /// <summary>
        /// The user ID is stored before the view model is set, because setting _viewModel can run
        /// Initialize right away, and Initialize reads _otherGameUserID.
        /// </summary>
        public void Bind(IArenaMainRankingViewModel rankingViewModel, ID otherGameUserID = null)
        {
            _otherGameUserID = otherGameUserID;
            _viewModel.Value = rankingViewModel;
        }
        
        private void Initialize(IArenaMainRankingViewModel rankingViewModel)
        {
            // Null models are skipped, so _currentBP keeps its old value, starting at 0, until BP
            // data arrives.
            ConsumablePointData.Instance.BpModel
                .Where(x => x != null)
                .Subscribe(bpModel =>
                {
                    _currentBP.Value = (int)bpModel.BP;
                })
                .AddTo(this);

            // Only switching a toggle on binds its list. UniRx also sends the toggle's current
            // state when the subscription starts, so a toggle that is already on binds at once.
            _totalRankingToggle
                .OnValueChangedAsObservable()
                .Where(isOn => isOn)
                .Subscribe(isOn =>
                {
                    _totalRankingSlideListNode
                        .Instance
                        .GetComponent<SlideListKView>()
                        .Bind(rankingViewModel.TotalRankingCardListViewModel);
                })
                .AddTo(this);
                
            _guildRankingTggle
                .OnValueChangedAsObservable()
                .Where(isOn => isOn)
                .Subscribe(isOn =>
                {
                    // Both the guild list and the not-in-guild text depend on membership, so they
                    // are handled in one method.
                    SetGuildRankingViewIfNeeded(rankingViewModel);
                })
                .AddTo(this);

            _friendRankingToggle
                .OnValueChangedAsObservable()
                .Where(isOn => isOn)
                .Subscribe(isOn =>
                {
                    _friendRankingSlideListNode
                        .Instance
                        .GetComponent<SlideListKView>()
                        .Bind(rankingViewModel.FriendRankingCardListViewModel);
                })
                .AddTo(this);

            _arenaPreparationButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // The view model is told about the click before the BP check, whichever page
                    // opens next.
                    rankingViewModel.OnClickArenaPreparationButton();
                    // Example: BP 3 opens party selection; BP 0 opens the BP-shortage popup
                    // instead.
                    if (_currentBP.Value > 0)
                    {
                        var transition = PopupController.Instance.GetTransition<PartySelectArenaTransition>();
                        SingletonMonoBehaviour<TransitionController>.Instance.Transition<PartySelectArenaTransition>(transition);
                    }
                    else
                    {
                        // BPポップアップ表示
                        var transition = PopupController.Instance.GetTransition<BPShortageTransition>();
                        SingletonMonoBehaviour<TransitionController>.Instance.Transition<BPShortageTransition>(transition);
                    }
                })
                .AddTo(this);

            // Called once for each Initialize, after all bindings are set up; when viewing your
            // own ranking, _otherGameUserID is null.
            OtherUserTransitionViewModel.ShowOtherUserInfoPage(
                _otherGameUserID,
                BattlePvpAfterTransitionType.ArenaMain);
        }
        
        private void SetGuildRankingViewIfNeeded(IArenaMainRankingViewModel rankingViewModel)
        {
            // The notice shows only for users without a guild, and in that case the guild list is
            // left unbound.
            _notBelongToGuildText.gameObject.SetActive(!rankingViewModel.IsBelongToGuild);
            
            if (!rankingViewModel.IsBelongToGuild)
            {
                return;
            }

            _guildRankingSlideListNode
                .Instance
                .GetComponent<SlideListKView>()
                .Bind(rankingViewModel.GuildRankingCardListViewModel);
        }

        // Start is called before the first frame update
        void Start()
        {
            // The ReactiveProperty sends its current value when this subscription starts, so a
            // Bind made before Start still runs Initialize.
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize);
        }
    }
}
