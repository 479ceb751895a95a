/*
 * Fills one login bonus reward cell from a view model and runs its acquired-stamp animation. Bind
 * must be called first. It stores the view model that every later step reads, then sets the
 * thumbnail, order number, amount, stamp and highlight in one pass. The thumbnail and amount steps
 * branch on the reward type and cast the view model with `as` to the matching sub-interface, so
 * the view model's runtime type has to agree with its LoginBonusRewardType. After binding, the
 * three public stamp methods start, poll and skip the stamp animation on the same Animator.
 */
using Program.Scripts.Domains.Reward;
using Program.Scripts.Extensions;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.LoginBonus;
using UI.Scripts.Page.LoginBonus;
using UI.Scripts.Parts;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.LoginBonus
{
    public class LoginBonusRewardView : MonoBehaviour
    {
        [SerializeField, Header("共通キャラサムネイルのパーツNode")]
        NodeFactory _commonCharacterThumbnailPartsNode;

        [SerializeField, Header("共通装備サムネイルのパーツNode")]
        NodeFactory _commonEquipmentThumbnailPartsNode;

        [SerializeField, Header("共通アイテムサムネイルのパーツNode")]
        NodeFactory _commonItemThumbnailPartsNode;

        [SerializeField, Header("付与順番号Text")]
        Text _orderNumberText;

        [SerializeField, Header("報酬の数量Text")]
        Text _rewardAmountText;

        [SerializeField, Header("報酬の数量表示グループ")]
        GameObject _rewardAmountGroup;

        [SerializeField, Header("強調表示グループ")]
        GameObject _featuredGroup;

        [SerializeField, Header("獲得スタンプAnimator")]
        Animator _acquiredStampAnimator;

        ILoginBonusRewardViewModel _viewModel;
        
        /// <summary>
        /// D2 pads to at least two digits: order 3 shows "03", 12 shows "12", and 123 stays "123".
        /// </summary>
        const string ORDER_NUMBER_TEXT_FORMAT = "{0:D2}";
        /// <summary>
        /// An amount of 5 renders as "×5".
        /// </summary>
        const string REWARD_AMOUNT_TEXT_FORMAT = "×{0}";

        public void Bind(ILoginBonusRewardViewModel viewModel)
        {
            _viewModel = viewModel;

            InitializeThumbnailView();
            ApplyOrderNumberDisplay();
            ApplyRewardAmountDisplay();
            InitializeAcquiredGroup();
            InitializeFeaturedGroup();
        }

        /// <summary>
        /// Binds only the thumbnail part that matches the reward type and leaves the other two
        /// parts untouched. A type outside the listed cases binds none of them.
        /// </summary>
        void InitializeThumbnailView()
        {
            switch (_viewModel.LoginBonusRewardType)
            {
                case LoginBonusRewardType.Character:
                    var characterRewardViewModel = (_viewModel as ILoginBonusCharacterRewardViewModel);

                    var commonCharacterThumbnailViewModel =
                        characterRewardViewModel.CommonCharacterThumbnailViewModel;
                    var commonCharacterThumbnail =
                        _commonCharacterThumbnailPartsNode.Instance.GetComponent<CommonUnitThumbnail>();
                    commonCharacterThumbnail.Bind(commonCharacterThumbnailViewModel, false, true, false);
                    break;

                case LoginBonusRewardType.Equipment:
                    var equipmentRewardViewModel = (_viewModel as ILoginBonusEquipmentRewardViewModel);

                    var commonEquipmentThumbnailViewModel =
                        equipmentRewardViewModel.CommonEquipmentThumbnailViewModel;
                    var commonEquipmentThumbnail =
                        _commonEquipmentThumbnailPartsNode.Instance.GetComponent<CommonEquipmentThumbnail>();
                    commonEquipmentThumbnail.Bind(commonEquipmentThumbnailViewModel, false, false);
                    break;

                // Item has no body of its own and falls through to the Currency case, so both use
                // the item thumbnail part and ILoginBonusItemRewardViewModel.
                case LoginBonusRewardType.Item:

                case LoginBonusRewardType.Currency:
                    var itemRewardViewModel =
                        (_viewModel as ILoginBonusItemRewardViewModel);

                    var commonItemThumbnailViewModel = itemRewardViewModel.CommonItemThumbnailViewModel;
                    var commonItemThumbnail =
                        _commonItemThumbnailPartsNode.Instance.GetComponent<CommonItemThumbnail>();
                    commonItemThumbnail.Bind(commonItemThumbnailViewModel);
                    break;
            }
        }

        void ApplyOrderNumberDisplay()
        {
            _orderNumberText.text = string.Format(ORDER_NUMBER_TEXT_FORMAT, _viewModel.OrderNumber);
        }

        /// <summary>
        /// When the amount is hidden, the whole group is deactivated and the text is never set.
        /// When it is shown, the group's active state is left as it is in the scene and only the
        /// text changes.
        /// </summary>
        void ApplyRewardAmountDisplay()
        {
            if (!IsRewardAmountDisplay())
            {
                _rewardAmountGroup.gameObject.SetActive(false);
                return;
            }

            _rewardAmountText.text = string.Format(REWARD_AMOUNT_TEXT_FORMAT, _viewModel.Amount);
        }

        /// <summary>
        /// Characters and equipment show an amount only when flagged IsMaterial. Item, Currency and
        /// every other type fall to a case that returns true.
        /// </summary>
        bool IsRewardAmountDisplay()
        {
            switch (_viewModel.LoginBonusRewardType)
            {
                case LoginBonusRewardType.Character:
                    return (_viewModel as ILoginBonusCharacterRewardViewModel).IsMaterial;

                case LoginBonusRewardType.Equipment:
                    return (_viewModel as ILoginBonusEquipmentRewardViewModel).IsMaterial;

                case LoginBonusRewardType.Item:
                    return true;

                default:
                    return true;
            }
        }

        /// <summary>
        /// Sets the stamp from IsAcquired at bind time, passing true as the last argument.
        /// ShowAcquiredStampAtAnimation passes false for its reveal.
        /// </summary>
        void InitializeAcquiredGroup()
        {
            LoginBonusAnimationUtility.SetAnimationDisplay(
                _acquiredStampAnimator, _viewModel.IsAcquired, true
            );
        }

        void InitializeFeaturedGroup()
        {
            _featuredGroup.SetActive(_viewModel.IsFeatured);
        }

        public void ShowAcquiredStampAtAnimation()
        {
            LoginBonusAnimationUtility.SetAnimationDisplay(
                _acquiredStampAnimator, true, false);
        }

        /// <summary>
        /// Meant to be polled after ShowAcquiredStampAtAnimation. It reports whether the helper
        /// sees the stamp Animator in its waiting state.
        /// </summary>
        public bool IsAcquiredStampAnimationShowingCompleted()
        {
            return LoginBonusAnimationUtility.IsAnimationWaiting(_acquiredStampAnimator);
        }

        public void SkipAcquiredStampAnimation()
        {
            LoginBonusAnimationUtility.SkipAnimation(_acquiredStampAnimator);
        }
    }
}
