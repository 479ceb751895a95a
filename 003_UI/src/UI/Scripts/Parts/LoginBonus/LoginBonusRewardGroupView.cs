/*
 * Lays out the day-by-day login-bonus rewards and plays the acquired stamp for today's reward.
 * Bind stores the models and today's index, binds one reward view per model in order using the
 * serialized nodes, and picks today's view by that index. The stamp methods forward to that view
 * and treat a missing view as nothing to play.
 */
using UnityEngine;
using Vexe.Runtime.Extensions;
using UI.Scripts.Utils;
using System.Collections.Generic;
using UI.Scripts.Interfaces.LoginBonus;
using System.Linq;

namespace UI.Scripts.Parts.LoginBonus {
    public class LoginBonusRewardGroupView : MonoBehaviour {
        /// <summary>
        /// 報酬のパーツNodeリスト
        /// </summary>
        [SerializeField, Header("報酬のパーツNodeリスト")]
        private List<NodeFactory> _rewardPartsNodeList;

        /// <summary>
        /// 報酬のビューモデルリスト
        /// </summary>
        private List<ILoginBonusRewardViewModel> _viewModelList;

        /// <summary>
        /// 本日の報酬index
        /// </summary>
        private int _todayAcquiredRewardIndex;

        /// <summary>
        /// 表示している報酬のビューリスト
        /// </summary>
        private List<LoginBonusRewardView> _showingRewardViewList;

        /// <summary>
        /// 本日の報酬のビュー
        /// </summary>
        private LoginBonusRewardView _todayAcquiredRewardView;

        /// <summary>
        /// ビューモデルを紐付ける
        /// </summary>
        public void Bind(List<ILoginBonusRewardViewModel> viewModelList, int todayAcquiredRewardIndex) {
            _viewModelList = viewModelList;
            _todayAcquiredRewardIndex = todayAcquiredRewardIndex;

            // 報酬のビューを初期化
            InitializeRewardViews();

            // 本日の報酬のビューを取得する
            _todayAcquiredRewardView = _showingRewardViewList.ElementAtOrDefault(_todayAcquiredRewardIndex);
        }


        /// <summary>
        /// 報酬のビューを初期化する
        /// </summary>
        private void InitializeRewardViews() {
            // Only as many nodes as models are used: with 5 models and 7 nodes, the last 2 nodes'
            // instances are never touched, and with more models than nodes the extra models are
            // dropped.
            _showingRewardViewList = _rewardPartsNodeList
                .Take(_viewModelList.Count)
                .Select(node => node.Instance.GetComponent<LoginBonusRewardView>())
                .ToList();

            // The loop runs over the views, not the models, so indexes stay within both lists.
            for (int i = 0; i < _showingRewardViewList.Count; i++) {
                _showingRewardViewList[i].Bind(_viewModelList[i]);
            }
        }

        /// <summary>
        /// 当日の報酬獲得印演出を再生する
        /// </summary>
        public void ShowTodayAcquiredRewardStampAtAnimation() {
            // この日付に報酬が存在しない場合はスキップ
            if (_todayAcquiredRewardView == null) {
                return;
            }
            _todayAcquiredRewardView.ShowAcquiredStampAtAnimation();
        }

        /// <summary>
        /// 当日の報酬獲得印演出が終了しているかどうか
        /// </summary>
        public bool IsTodayAcquiredRewardStampAnimationShowingCompleted() {
            // この日付に報酬が存在しない場合はスキップ
            if (_todayAcquiredRewardView == null) {
                // With no view there is nothing to wait for, so the effect counts as already
                // finished.
                return true;
            }
            return _todayAcquiredRewardView.IsAcquiredStampAnimationShowingCompleted();
        }

        /// <summary>
        /// 当日の報酬獲得印演出をスキップする（終了状態にする）
        /// </summary>
        public void SkipTodayAcquiredRewardStampAnimation() {
            // この日付に報酬が存在しない場合はスキップ
            if (_todayAcquiredRewardView == null) {
                return;
            }
            _todayAcquiredRewardView.SkipAcquiredStampAnimation();
        }
    }
}
