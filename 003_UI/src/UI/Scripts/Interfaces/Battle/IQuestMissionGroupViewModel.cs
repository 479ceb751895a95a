using System.Collections.Generic;

namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// Mission and rank results.
    /// </summary>
    public interface IQuestMissionGroupViewModel
    {
        /// <summary>
        /// リソース参照用ID
        /// </summary>
        string ResourceID { get; }
        
        /// <summary>
        /// 獲得したゴールド
        /// </summary>
        long RewardMoney { get; }

        /// <summary>
        /// ユーザーランク
        /// </summary>
        List<IUserRankUpViewModel> UserRankUpParamList { get; }

        /// <summary>
        /// クエストミッション報報酬群
        /// </summary>
        List<IMissionGroupNodeViewModel> QuestMissionGroupList { get; }

        /// <summary>
        /// アバターのランクがmaxに達しているか
        ///  -> true  : 現在のランクかプレイヤーのランクが最大ランク
        ///  -> false : 現在のランクもプレイヤーのランクも最大ランクではない
        /// </summary>
        bool IsAlreadyRankMax { get; }
        
        /// <summary>
        /// プレイヤーのランクが上がっているか
        /// </summary>
        IBattleResultPopupRankupViewModel RankUpResultViewModel { get; }
        
        /// <summary>
        /// コンプリートポップアップに渡すため
        /// </summary>
        ICompleteRewardPopupViewModel CompleteViewModel { get; }
    }
}
