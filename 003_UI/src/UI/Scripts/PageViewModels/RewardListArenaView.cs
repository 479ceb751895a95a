/*
 * Popup that lists arena rewards: six ranking icons with reward multiplier texts, plus class
 * reward entries placed into preset node slots. Awake hides the object and routes the close button
 * through PopupController. Open activates it, waits a frame, plays the open animation and scrolls
 * to the top. Close plays the close animation and then deactivates it. Bind fills every element
 * from an IRewardListArenaViewModel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Arena;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.Scripts.PageViewModels
{
    public class RewardListArenaView : UI.Scripts.Parts.Popup
    {
        // 報酬倍率文字フォーマット
        private const string REWARD_MAGNIFICATION_NUMBER_FORMAT = "報酬×{0:f1}倍";

        [SerializeField]
        [Header("ポップアップアニメーション用")]
        private Animator _popupAnimation;

        [SerializeField]
        [Header("ポップアップを閉じるためのボタン")]
        private Button _closeButton;

        // ポップアップアニメーション:開く
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

        // ポップアップアニメーション:閉じる
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        [SerializeField]
        [Header("ScrollView")]
        private ScrollRect _scrollRect;

        [SerializeField]
        [Header("順位アイコン1")]
        private GameObject _upperLevelRankingIcon_1;

        [SerializeField]
        [Header("順位アイコン2")]
        private GameObject _upperLevelRankingIcon_2;

        [SerializeField]
        [Header("順位アイコン3")]
        private GameObject _upperLevelRankingIcon_3;

        [SerializeField]
        [Header("順位アイコン4")]
        private GameObject _upperLevelRankingIcon_4;

        [SerializeField]
        [Header("順位アイコン5")]
        private GameObject _upperLevelRankingIcon_5;

        [SerializeField]
        [Header("順位アイコン6")]
        private GameObject _upperLevelRankingIcon_6;

        [SerializeField]
        [Header("報酬倍率テキスト1")]
        private Text _rewardMagnificationNumberText_1;

        [SerializeField]
        [Header("報酬倍率テキスト2")]
        private Text _rewardMagnificationNumberText_2;

        [SerializeField]
        [Header("報酬倍率テキスト3")]
        private Text _rewardMagnificationNumberText_3;

        [SerializeField]
        [Header("報酬倍率テキスト4")]
        private Text _rewardMagnificationNumberText_4;

        [SerializeField]
        [Header("報酬倍率テキスト5")]
        private Text _rewardMagnificationNumberText_5;

        [SerializeField]
        [Header("報酬倍率テキスト6")]
        private Text _rewardMagnificationNumberText_6;

        [SerializeField]
        [Header("クラス報酬プレハブ")]
        private GameObject _classRewardPrefab;

        [SerializeField]
        [Header("クラス報酬ノードリスト")]
        private List<GameObject> _classRewardPartsNodes;

        /// <summary>
        /// ポップアップ開く
        /// </summary>
        public override IEnumerator Open()
        {
            gameObject.SetActive(true);
            
            // Gives the freshly activated object one frame before the Animator plays.
            yield return null;
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
            // Reset after the animation so the list always opens at its top; 1.0 is the top in
            // ScrollRect's normalized vertical position.
            _scrollRect.verticalNormalizedPosition = 1.0f;
        }

        /// <summary>
        /// ポップアップ閉じる
        /// </summary>
        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            // Deactivated only after the close animation has finished.
            gameObject.SetActive(false);
        }
        #region MonoBehaviour関数

        private void Awake()
        {
            // Hidden from the start until Open activates it.
            gameObject.SetActive(false);

            OnClickCloseButton()
                .Subscribe(_ =>
                {
                    // The close goes through PopupController as a coroutine rather than calling
                    // Close on this object directly.
                    Observable.FromCoroutine(cancellationToken => PopupController.Instance.Close())
                        .Subscribe(unit => { });
                })
                .AddTo(this);
        }

        private IObservable<UniRx.Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable();
        }

        #endregion MonoBehaviour関数

        public void Bind(IRewardListArenaViewModel rewardListArenaViewModel)
        {
            // Each icon loads asynchronously and is set and shown only when its sprite arrives.
            // Icons can therefore appear in any order, and one whose load never emits stays as it
            // was.
            ArenaIconImageLoader.LoadRankingIcon(rewardListArenaViewModel.RewardRankingIconID1)
                .Subscribe(sprite =>
                {
                    _upperLevelRankingIcon_1.GetComponent<Image>().sprite = sprite;
                    _upperLevelRankingIcon_1.SetActive(true);
                });

            ArenaIconImageLoader.LoadRankingIcon(rewardListArenaViewModel.RewardRankingIconID2)
                .Subscribe(sprite =>
                {
                    _upperLevelRankingIcon_2.GetComponent<Image>().sprite = sprite;
                    _upperLevelRankingIcon_2.SetActive(true);
                });

            ArenaIconImageLoader.LoadRankingIcon(rewardListArenaViewModel.RewardRankingIconID3)
                .Subscribe(sprite =>
                {
                    _upperLevelRankingIcon_3.GetComponent<Image>().sprite = sprite;
                    _upperLevelRankingIcon_3.SetActive(true);
                });

            ArenaIconImageLoader.LoadRankingIcon(rewardListArenaViewModel.RewardRankingIconID4)
                .Subscribe(sprite =>
                {
                    _upperLevelRankingIcon_4.GetComponent<Image>().sprite = sprite;
                    _upperLevelRankingIcon_4.SetActive(true);
                });

            ArenaIconImageLoader.LoadRankingIcon(rewardListArenaViewModel.RewardRankingIconID5)
                .Subscribe(sprite =>
                {
                    _upperLevelRankingIcon_5.GetComponent<Image>().sprite = sprite;
                    _upperLevelRankingIcon_5.SetActive(true);
                });

            ArenaIconImageLoader.LoadRankingIcon(rewardListArenaViewModel.RewardRankingIconID6)
                .Subscribe(sprite =>
                {
                    _upperLevelRankingIcon_6.GetComponent<Image>().sprite = sprite;
                    _upperLevelRankingIcon_6.SetActive(true);
                });

            // The multiplier texts are set at once, without waiting for the icon loads.
            _rewardMagnificationNumberText_1.text = string.Format(REWARD_MAGNIFICATION_NUMBER_FORMAT, rewardListArenaViewModel.RewardMagnification1);
            _rewardMagnificationNumberText_2.text = string.Format(REWARD_MAGNIFICATION_NUMBER_FORMAT, rewardListArenaViewModel.RewardMagnification2);
            _rewardMagnificationNumberText_3.text = string.Format(REWARD_MAGNIFICATION_NUMBER_FORMAT, rewardListArenaViewModel.RewardMagnification3);
            _rewardMagnificationNumberText_4.text = string.Format(REWARD_MAGNIFICATION_NUMBER_FORMAT, rewardListArenaViewModel.RewardMagnification4);
            _rewardMagnificationNumberText_5.text = string.Format(REWARD_MAGNIFICATION_NUMBER_FORMAT, rewardListArenaViewModel.RewardMagnification5);
            _rewardMagnificationNumberText_6.text = string.Format(REWARD_MAGNIFICATION_NUMBER_FORMAT, rewardListArenaViewModel.RewardMagnification6);

            // アリーナ順位報酬(配布順位低い順)に報酬を格納する
            foreach (var item in rewardListArenaViewModel.ClassRewardViewModels
                .Reverse().Select((v, i) => new { v, i }))
            {
                // The list is reversed before indexing, so the last view model fills slot 0; with
                // A, B, C, C goes to node 0, B to node 1 and A to node 2. There must be at least
                // as many nodes as view models, or the index throws. Calling Bind again adds more
                // entries without removing the earlier ones.
                var classRewardGameObject = CreateClassReward(item.v);
                var trans = _classRewardPartsNodes[item.i].transform;
                // worldPositionStays false keeps the prefab's local layout relative to the node
                // instead of keeping its world position.
                classRewardGameObject.transform.SetParent(trans, false);
            }
        }

        /// <summary>クラス報酬を作る</summary>
        private GameObject CreateClassReward(IClassRewardViewModel classRewardViewModel)
        {
            // Created without a parent; Bind attaches it to its node afterwards.
            var instanceGameObject = Instantiate(_classRewardPrefab);

            var classRewardView = instanceGameObject.GetComponent<ClassRewardView>();
            // The prefab must carry a ClassRewardView, otherwise GetComponent yields null and this
            // call fails.
            classRewardView.Bind(classRewardViewModel);
            return instanceGameObject;
        }
    }
}
