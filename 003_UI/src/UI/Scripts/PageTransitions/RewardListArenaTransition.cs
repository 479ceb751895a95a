/*
 * Loads the arena master reward data and binds a reward list view. The view model receives six
 * fixed ranking icon IDs and six ranking bonus rates, looked up by keys 1 to 6. It also receives
 * one class reward entry per reward. If the request fails, the page still binds, with default
 * rates and an empty reward list.
 */
using System.Collections;
using System.Linq;
using Program.Scripts.Domains.Arena;
using UI.Scripts.PageViewModels.Arena;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.PageViewModels.Shop;
using Program.Scripts.Components.Arena;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions
{
    public class RewardListArenaTransition : CommonSubPageTransition
    {
        // データ
        private IArenaMasterRewardModel _loadedModel;

        /// <summary>
        /// A single shared empty array, bound whenever there is nothing to list.
        /// </summary>
        private readonly ClassRewardViewModel[] EMPTY_REWARD_LIST = new ClassRewardViewModel[] { };

        /// <summary>
        /// Icon IDs 1 to 6 are passed to the view model in order, one for each ranking slot.
        /// </summary>
        private const int REWARD_RANKING_ICON_ID_1 = 1;
        private const int REWARD_RANKING_ICON_ID_2 = 2;
        private const int REWARD_RANKING_ICON_ID_3 = 3;
        private const int REWARD_RANKING_ICON_ID_4 = 4;
        private const int REWARD_RANKING_ICON_ID_5 = 5;
        private const int REWARD_RANKING_ICON_ID_6 = 6;

        /// <summary>
        /// Keys into RankingBonusRates, so rate N is the value stored under key N.
        /// </summary>
        private const int REWARD_MAGNIFICATION_1 = 1;
        private const int REWARD_MAGNIFICATION_2 = 2;
        private const int REWARD_MAGNIFICATION_3 = 3;
        private const int REWARD_MAGNIFICATION_4 = 4;
        private const int REWARD_MAGNIFICATION_5 = 5;
        private const int REWARD_MAGNIFICATION_6 = 6;

        public RewardListArenaTransition()
        {

        }

        public override IEnumerator LoadAsync()
        {
            var loading = LoadingShortTransition.StartLoading();
            _loading.Value = true;

            yield return ArenaComponent.Instance.GetArenaMasterReward()
           .StartAsCoroutine(rewards =>
           {
               _loadedModel = rewards;
           }, ex => Debug.LogError("Failed to get arena reward : " + ex.Message));

            LoadingShortTransition.EndLoading(loading);
            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<UI.Scripts.PageViewModels.RewardListArenaView>();

            // Null or empty rewards give the empty array; otherwise each reward becomes one entry
            // built from ClassID.Value and its two currency amounts, in source order.
            ClassRewardViewModel[] commongRewardList = _loadedModel == null || !_loadedModel.Rewards.Any() ? EMPTY_REWARD_LIST
                : _loadedModel.Rewards.Select(reward => new ClassRewardViewModel(
                    reward.ClassID.Value, reward.VirtualCurrencyAmount, reward.SubCurrencyAmount
                    )).ToArray();

            // A failed load leaves _loadedModel null and the rates fall back to their default
            // values; otherwise each key 1 to 6 must exist in the map.
            var viewModel = new RewardListArenaViewModel(
                REWARD_RANKING_ICON_ID_1,
                REWARD_RANKING_ICON_ID_2,
                REWARD_RANKING_ICON_ID_3,
                REWARD_RANKING_ICON_ID_4,
                REWARD_RANKING_ICON_ID_5,
                REWARD_RANKING_ICON_ID_6,
                _loadedModel != null ? _loadedModel.RankingBonusRates[REWARD_MAGNIFICATION_1] : default,
                _loadedModel != null ? _loadedModel.RankingBonusRates[REWARD_MAGNIFICATION_2] : default,
                _loadedModel != null ? _loadedModel.RankingBonusRates[REWARD_MAGNIFICATION_3] : default,
                _loadedModel != null ? _loadedModel.RankingBonusRates[REWARD_MAGNIFICATION_4] : default,
                _loadedModel != null ? _loadedModel.RankingBonusRates[REWARD_MAGNIFICATION_5] : default,
                _loadedModel != null ? _loadedModel.RankingBonusRates[REWARD_MAGNIFICATION_6] : default,
                commongRewardList
                );

            // Binds once with the finished model; no stream is subscribed here.
            view.Bind(viewModel);
        }
    }
}
