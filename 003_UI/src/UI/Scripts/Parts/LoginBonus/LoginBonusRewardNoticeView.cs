/*
 * Presents a single login-bonus reward. Bind stores the view model, then fills in the thumbnail,
 * the name and the amount. The thumbnail step picks the character, equipment or item thumbnail by
 * reward type, casts the model to the matching subtype for its thumbnail data, and shows only that
 * thumbnail's base group. The show, hide and skip methods drive one notice Animator through the
 * shared login-bonus helpers, and callers poll the completion checks after starting an effect.
 */
using UnityEngine;
using UI.Scripts.Utils;
using UI.Scripts.Interfaces.LoginBonus;
using UI.Scripts.UIEnum;
using UI.Scripts.Page.LoginBonus;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.Common;
using UnityEngine.UI;
using System.Linq.Expressions;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Parts.LoginBonus {
    public class LoginBonusRewardNoticeView : MonoBehaviour {
        /// <summary>
        /// 共通キャラサムネイルのパーツNode
        /// </summary>
        [SerializeField, Header("共通キャラサムネイルのパーツNode")]
        private NodeFactory _commonCharacterThumbnailPartsNode;

        /// <summary>
        /// 共通装備サムネイルのパーツNode
        /// </summary>
        [SerializeField, Header("共通装備サムネイルのパーツNode")]
        private NodeFactory _commonEquipmentThumbnailPartsNode;

        /// <summary>
        /// 共通アイテムサムネイルのパーツNode
        /// </summary>
        [SerializeField, Header("共通アイテムサムネイルのパーツNode")]
        private NodeFactory _commonItemThumbnailPartsNode;

        /// <summary>
        /// 共通キャラサムネイルの下地グループ
        /// </summary>
        [SerializeField, Header("共通キャラサムネイルの下地グループ")]
        private GameObject _commonCharacterThumbnailBaseGroup;
        /// <summary>
        /// 共通装備サムネイルの下地グループ
        /// </summary>
        [SerializeField, Header("共通装備サムネイルの下地グループ")]
        private GameObject _commonEquipmentThumbnailBaseGroup;
        /// <summary>
        /// 共通アイテムサムネイルの下地グループ
        /// </summary>
        [SerializeField, Header("共通アイテムサムネイルの下地グループ")]
        private GameObject _commonItemThumbnailBaseGroup;

        /// <summary>
        /// 報酬名称Text
        /// </summary>
        [SerializeField, Header("報酬名称Text")]
        private Text _rewardNameText;

        /// <summary>
        /// 報酬の数量Text
        /// </summary>
        [SerializeField, Header("報酬の数量Text")]
        private Text _rewardAmountText;

        /// <summary>
        /// 報酬掲示Animator
        /// </summary>
        [SerializeField, Header("報酬掲示Animator")]
        private Animator _rewardNoticeAnimator;

        /// <summary>
        /// ビューモデル
        /// </summary>
        private ILoginBonusRewardNoticeViewModel _viewModel;

        /// <summary>
        /// An amount of 3 is shown as "×3".
        /// </summary>
        private const string REWARD_AMOUNT_TEXT_FORMAT = "×{0}";

        /// <summary>
        /// ビューモデルを紐付ける
        /// </summary>
        public void Bind(ILoginBonusRewardNoticeViewModel viewModel) {
            // The model is kept in a field because the three apply steps below read it from there
            // instead of taking it as a parameter.
            _viewModel = viewModel;

            InitializeThumbnailView();

            ApplyRewardNameDisplay();

            ApplyRewardAmountDisplay();
        }

        /// <summary>
        /// サムネイルのビューを初期化する
        /// </summary>
        private void InitializeThumbnailView() {
            // The reward type has to agree with the model's concrete interface, since each case
            // casts with as. A type outside these three cases binds no thumbnail and leaves all
            // three base groups as they were.
            switch (_viewModel.LoginBonusRewardType) {
                case LoginBonusRewardType.Character:
                    var commonCharacterThumbnailViewModel = (_viewModel as ILoginBonusCharacterRewardNoticeViewModel).CommonCharacterThumbnailViewModel;
                    var commonCharacterThumbnail = _commonCharacterThumbnailPartsNode.Instance.GetComponent<CommonUnitThumbnail>();
                    commonCharacterThumbnail.Bind(commonCharacterThumbnailViewModel, false, true, false);
                    // Each case shows its own base group and hides the other two, so after Bind
                    // only one thumbnail background is visible.
                    _commonCharacterThumbnailBaseGroup.SetActive(true);
                    _commonEquipmentThumbnailBaseGroup.SetActive(false);
                    _commonItemThumbnailBaseGroup.SetActive(false);

                break;
                case LoginBonusRewardType.Equipment:
                    var commonEquipmentThumbnailViewModel = (_viewModel as ILoginBonusEquipmentRewardNoticeViewModel).CommonEquipmentThumbnailViewModel;
                    var commonEquipmentThumbnail = _commonEquipmentThumbnailPartsNode.Instance.GetComponent<CommonEquipmentThumbnail>();
                    commonEquipmentThumbnail.Bind(commonEquipmentThumbnailViewModel, false, false);
                    _commonCharacterThumbnailBaseGroup.SetActive(false);
                    _commonEquipmentThumbnailBaseGroup.SetActive(true);
                    _commonItemThumbnailBaseGroup.SetActive(false);
                break;
                case LoginBonusRewardType.Item:
                    var commonItemThumbnailViewModel = (_viewModel as ILoginBonusItemRewardNoticeViewModel).CommonItemThumbnailViewModel;
                    var commonItemThumbnail = _commonItemThumbnailPartsNode.Instance.GetComponent<CommonItemThumbnail>();
                    // Item thumbnails take only the model, with no display flags.
                    commonItemThumbnail.Bind(commonItemThumbnailViewModel);
                    _commonCharacterThumbnailBaseGroup.SetActive(false);
                    _commonEquipmentThumbnailBaseGroup.SetActive(false);
                    _commonItemThumbnailBaseGroup.SetActive(true);
                break;
            }
        }

        /// <summary>
        /// 報酬の名前を適用する
        /// </summary>
        private void ApplyRewardNameDisplay() {
            _rewardNameText.text = _viewModel.Name;
        }

        /// <summary>
        /// 報酬の数量を適用する
        /// </summary>
        private void ApplyRewardAmountDisplay() {
            _rewardAmountText.text = string.Format(REWARD_AMOUNT_TEXT_FORMAT, _viewModel.Amount);
        }

        #region 演出系

        /// <summary>
        /// 報酬公表演出を表示状態にする
        /// </summary>
        public void ShowRewardNoticeAtAnimation() {
            // Every show and hide call in these login-bonus views passes false as the last
            // argument in the same way.
            LoginBonusAnimationUtility.SetAnimationDisplay(_rewardNoticeAnimator, true, false);
        }

        /// <summary>
        /// 報酬公表演出表示演出が終了しているかどうか
        /// </summary>
        public bool IsRewardNoticeAnimationShowingCompleted() {
            // Showing is done once the animator reaches the helper's waiting state, and hiding
            // once it reaches the idle state, so each check has to match the effect that was
            // started.
            return LoginBonusAnimationUtility.IsAnimationWaiting(_rewardNoticeAnimator);
        }

        /// <summary>
        /// 報酬公表演出を非表示状態にする
        /// </summary>
        public void HideRewardNoticeAtAnimation() {
            LoginBonusAnimationUtility.SetAnimationDisplay(_rewardNoticeAnimator, false, false);
        }

        /// <summary>
        /// 報酬公表演出非表示演出が終了しているかどうか
        /// </summary>
        public bool IsRewardNoticeAnimationHidingCompleted() {
            return LoginBonusAnimationUtility.IsAnimationIdling(_rewardNoticeAnimator);
        }

        /// <summary>
        /// 報酬公表演出をスキップする（終了状態にする）
        /// </summary>
        public void SkipRewardNoticeAnimation() {
            LoginBonusAnimationUtility.SkipAnimation(_rewardNoticeAnimator);
        }
        #endregion
    }
}
