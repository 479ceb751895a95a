/*
 * Extends the limited-quest card with a challenge-count text and an overlay shown once the maximum
 * number of challenges is reached, both read from the same view model.
 */
using DG.Tweening;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces;
using UI.Scripts.Page;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;
using UI.Scripts.Interfaces.EventLimitedQuest;

namespace UI.Scripts.Parts.LimitedQuest {
    public class LimitedQuestCardWithChallengeCountView : LimitedQuestCardView {
        /// <summary>
        /// 挑戦回数のテキストのビュー
        /// </summary>
        [SerializeField, Header("挑戦回数のテキストのビュー")]
        private MultiTextView _challengeCount;
        /// <summary>
        /// 最大挑戦回数を超えたオーバーレイ
        /// </summary>
        [SerializeField, Header("最大挑戦回数を超えたオーバーレイ")]
        private GameObject _challengeTimesReachedOverlay;

        /// <summary>
        /// ビューモデルを紐付ける
        /// </summary>
        /// <param name="viewModel"></param>
        public new void Bind(ILimitedQuestCardViewModel viewModel) {
            // Bind hides the parent's Bind with new, so the parent fields are filled here through
            // base.Bind; code holding this object as LimitedQuestCardView reaches only the parent
            // version.
            base.Bind(viewModel);
            _challengeCount.Bind(viewModel.ChallengeTimesText);
            _challengeTimesReachedOverlay.SetActive(viewModel.ChallengeTimesReachedOverlayEnabled);
        }
    }
}
