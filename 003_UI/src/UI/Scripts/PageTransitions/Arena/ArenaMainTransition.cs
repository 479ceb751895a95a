/*
 * Loads and binds the arena main page. LoadAsync runs its requests one after another: it refreshes
 * BP, fetches the user, force-retires any ongoing match when no result was handed over, then gets
 * arena information, status, ranking, rewards and arena coin, and finally builds an
 * ArenaMainModel. Most request failures are only logged and leave their field unchanged, while the
 * arena information and coin requests rethrow. BindLoadedModels turns the loaded data into view
 * models, binds both views, then clears the one-shot state that SetShowPopup, SetArenaResult and
 * Bind(ID) set before a transition, so that state applies to a single binding.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Arena;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Components.Item;
using Program.Scripts.Domains.Arena;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Page;
using UI.Scripts.PageViewModels.Arena;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UnityEngine;
using UniRx;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageTransitions.Arena
{
    public class ArenaMainTransition : PageTransition
    {
        private Program.Scripts.Domains.Arena.Arena _loadedArena;
        private ArenaParsonalModel _loadedArenaStatusModel;
        private ArenaMainRankingModel _loadedArenaMainRankingModel;
        private IEnumerable<IArenaRewardModel> _loadedArenaReward;
        private ArenaMainModel _loadedModel;
        /// <summary>
        /// Set by SetArenaResult or by force-ending an ongoing match in LoadAsync; cleared at the
        /// end of BindLoadedModels.
        /// </summary>
        private EndBattleResultModel _loadedEndBattleResultModel;
        private GameUser _gameUser;
        /// <summary>
        /// Not reset per load, so if no currency entry matches it keeps its previous value, 0 at
        /// first.
        /// </summary>
        private int _arenaCoin;
        /// <summary>
        /// When set, BindLoadedModels starts the short loading screen and passes this ID to the
        /// ranking view.
        /// </summary>
        private Program.Scripts.Domains.GameUser.ID _otherGameUserID;
        private bool _showInvalidBattlePopup;

        /// <summary>
        /// Matched against currency entry IDs in LoadArenaCoin to pick out the arena coin count.
        /// </summary>
        private const int ARENA_POINT_MASTER_ID = 110;

        public override IEnumerator LoadAsync()
        {
            // Stays true until the model is built; an exception thrown earlier, other than a failed
            // arena information request, leaves it set.
            _loading.Value = true;

            yield return ConsumablePointData.Instance.RefleshBPModel().StartAsCoroutine();
            yield return GameUserComponent.Instance.FindMyself().StartAsCoroutine(
                gameUser => _gameUser = gameUser,
                ex => { Debug.LogError("Failed to get user information:" + ex); }
            );
            ProgressID onGoingMatchID = null;
            yield return ArenaComponent.Instance.GetMatches().StartAsCoroutine(
                (ProgressID model) => {
                    onGoingMatchID = model;
                },
                (Exception ex) => { Debug.LogError("Failed to get ongoing matches:" + ex.Message); }
            );

            // A result already supplied through SetArenaResult skips this block, so no EndMatch is
            // sent here and the supplied result is kept for display.
            if (onGoingMatchID != null && _loadedEndBattleResultModel == null)
            {
                // The leftover match is ended as ForceRetired, and its result is then shown the
                // same way as one handed over from a battle.
                yield return ArenaComponent.Instance.EndMatch(onGoingMatchID, Program.Scripts.Domains.Battle.ResultType.ForceRetired).StartAsCoroutine(
                    (EndBattleResultModel model) => {
                        _loadedEndBattleResultModel = model;
                    },
                    (Exception ex) => { Debug.LogError("Failed to end matches:" + ex.Message); }
                );
            }

            // On failure loading is cleared and the error is rethrown, because GetArenaReward and
            // the model build below dereference _loadedArena.
            yield return ArenaComponent.Instance.GetInformation().StartAsCoroutine(
                model => _loadedArena = model,
                ex => { Debug.LogError("Failed to get arena information:" + ex); _loading.Value = false; throw ex; }
            );

            // This request and the ranking request only log on failure, so their field keeps its
            // earlier value (null on the first load) and that value goes into ArenaMainModel.
            yield return ArenaComponent.Instance.GetArenaStatus().StartAsCoroutine(
                model => _loadedArenaStatusModel = model,
                ex => { Debug.LogError("Failed to get arena status:" + ex); }
            );

            yield return ArenaComponent.Instance.GetArenaRanking().StartAsCoroutine(
                model => _loadedArenaMainRankingModel = model,
                ex => { Debug.LogError("Failed to get arena ranking:" + ex); }
            );

            yield return GetArenaReward();

            yield return LoadArenaCoin();

            // Reached only when arena information loaded, because _loadedArena is dereferenced
            // here.
            _loadedModel = new ArenaMainModel(
                _loadedArenaStatusModel,
                _loadedArenaMainRankingModel,
                _loadedArena.BeginningRemainSecondsOfArena,
                _loadedArena.EndingRemainSecondsOfArena,
                _loadedArena.IsInSession);

            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            // Before and After each become a ranking view model of point, class ID and class name;
            // without a result, null is passed as the end-match view model.
            var endMatchModel = _loadedEndBattleResultModel == null ? null : new EndMatchResultViewModel(
                new EndMatchRankingResultViewModel(_loadedEndBattleResultModel.Before.RankingPoint, _loadedEndBattleResultModel.Before.ClassID, _loadedEndBattleResultModel.Before.ClassName),
                new EndMatchRankingResultViewModel(_loadedEndBattleResultModel.After.RankingPoint, _loadedEndBattleResultModel.After.ClassID, _loadedEndBattleResultModel.After.ClassName)
            );
            var arenaMainView = _pageInstance.GetComponent<ArenaMainView>();
            var haveHeaderResourceB = new HavePointHeaderBPViewModel(arenaMainView.gameObject);
            var haveHeaderResourceC = new HavePointHeaderArenaCoinViewModel(_arenaCoin);
            var viewModel = new ArenaMainViewModel(
                haveHeaderResourceB,
                haveHeaderResourceC,
                _loadedArenaReward,
                _loadedModel.ArenaParsonalDataModel,
                _loadedModel.ArenaMainRankingModel,
                _loadedModel.BeginningRemainSecondsOfArena,
                _loadedModel.EndingRemainSecondsOfArena,
                _loadedModel.IsInSession,
                endMatchModel,
                _showInvalidBattlePopup
            );
            // When an opponent ID was given, the short loading screen is started and kept from
            // being destroyed before the views are bound.
            if (_otherGameUserID != null)
            {
                LoadingShortTransition.StartLoading(true);
                LoadingShortTransition.SetDestroyable(false);
            }
            arenaMainView.Bind(viewModel);
            var arenaMainRankingView = _pageInstance.GetComponent<ArenaMainRankinngView>();
            arenaMainRankingView.Bind(viewModel.ArenaMainRankingViewModel, _otherGameUserID);
            // Clearing these makes the result, opponent and popup apply to this binding only.
            _loadedEndBattleResultModel = null;
            _otherGameUserID = null;
            _showInvalidBattlePopup = false;
        }

        // 報酬を受け取っていなければすべて受け取る
        private IEnumerator GetArenaReward()
        {
            // アリーナ開催期間のみ報酬獲得可
            if (_loadedArena.IsInSession)
            {
                // A failed request is only logged, and _loadedArenaReward is not cleared
                // beforehand.
                yield return ArenaComponent.Instance.GetArenaReward().StartAsCoroutine(
                    rewards => _loadedArenaReward = rewards,
                    ex => { Debug.LogError("Failed to get arena reward:" + ex.Message); }
                );

                if(_loadedArenaReward != null && _loadedArenaReward.Count() >= 0)
                {
                    // Claims are subscribed without being awaited, so LoadAsync moves on while
                    // they run, and only successful claims are logged.
                    _loadedArenaReward.Foreach(reward =>
                    {
                        ArenaComponent.Instance.ClaimArenaReward(reward.RewardID.Value).Subscribe(receivedReward => Debug.unityLogger.Log("Claimed rewardID:" + receivedReward.RewardID.Value));
                    });
                }

            }
        }

        private IEnumerator LoadArenaCoin()
        {
            // First takes the list's first emission. Each entry whose ID equals
            // ARENA_POINT_MASTER_ID overwrites _arenaCoin, so the last match wins, and its Count
            // is cast to int. Errors are logged and rethrown.
            yield return HavingItemComponent.Instance.GetPointCurrencyList().First().StartAsCoroutine(
                itemDataList => itemDataList.Where(itemData => itemData.ID == ARENA_POINT_MASTER_ID).Foreach(arenaData => _arenaCoin = (int)arenaData.Count),
                ex => { Debug.LogError("Failed to Get:" + ex.Message); throw ex; }
            );
        }

        /// <summary>
        /// Read by the next BindLoadedModels and then reset.
        /// </summary>
        public void SetShowPopup()
        {
            _showInvalidBattlePopup = true;
        }
        #region 対人戦

        /// <summary>
        /// Stores the opponent ID for the next BindLoadedModels.
        /// </summary>
        public void Bind(Program.Scripts.Domains.GameUser.ID otherGameUserID)
        {
            _otherGameUserID = otherGameUserID;
        }

        public void SetArenaResult(EndBattleResultModel resultModel)
        {
            _loadedEndBattleResultModel = null;
            _loadedEndBattleResultModel = resultModel;
        }
        #endregion
    }
}
