/*
 * Fills one mission card from an IMissionListCardViewModel: Bind connects the receive button to
 * the view model, then writes the mission texts, starts the thumbnail load and builds the reward
 * area. The thumbnail arrives asynchronously through a coroutine wrapped in an observable. Which
 * of the receive button, received marker and achievement counters is visible follows the view
 * model's Condition, so the card changes layout whenever that condition changes after binding.
 * Every subscription is tied to the card with AddTo, and each call to Bind adds a further click
 * subscription that lasts until the card is destroyed.
 */
using System;
using System.Collections;
using Program.Scripts.Domains.Missions;
using Program.Scripts.Domains.Reward;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Mission;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class MissionListCardView : MonoBehaviour
    {
        /// <summary>
        /// Prefixes the reward amount with a multiplication sign, so an amount of 5 is shown as
        /// "×5".
        /// </summary>
        private const string MISSION_REWARD_AMOUNT_TEXT_FORMAT = "×{0}";
        /// <summary>
        /// Gives year/month/day and a 24-hour hour:minute for the time limit of event missions.
        /// </summary>
        private const string DATE_FORMAT_STRING = "yyyy/MM/dd HH:mm";

        [SerializeField] Button _rewardReceiveButton = default;
        [SerializeField] private GameObject _rewardReceivedView = default;
        [SerializeField] Text _missionDetailTextView = default;
        [SerializeField] Text _missionTimeLimitTextView = default;
        [SerializeField] Text _missionTimeLimitCaptionTextView = default;
        [SerializeField] Text _missionRewardNameTextView = default;
        [SerializeField] private Image _missionThumbnailImageView = default;
        [SerializeField] Text _missionRewardAmountTextView = default;
        [SerializeField] Text _achievementCount = default;
        [SerializeField] Text _achievementMaxCount = default;
        [SerializeField] GameObject _achievementGroup = default;
        /// <summary>
        /// Only the node that matches the reward type has its Instance looked up and bound; the
        /// other two nodes are left untouched.
        /// </summary>
        [Tooltip("報酬キャラサムネイルパーツノード")]
        [SerializeField]  NodeFactory _rewardUnitThumbnailPartNode;
        [Tooltip("報酬装備サムネイルパーツノード")]
        [SerializeField]  NodeFactory _rewardEquipThumbnailPartNode;
        [Tooltip("報酬アイテムサムネイルパーツノード")]
        [SerializeField]  NodeFactory _rewardItemThumbnailPartNode;

        public void Bind(IMissionListCardViewModel missionListCardViewModel)
        {
            // The click only forwards to the view model; the card does not change its own layout
            // here, but waits for the Condition updates subscribed in SetRewardInformationView.
            _rewardReceiveButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    missionListCardViewModel.OnClickReceiveButton();
                })
                .AddTo(this);

            SetMissionInformation(missionListCardViewModel);
            SetRewardInformationView(missionListCardViewModel);
        }

        private void SetMissionInformation(IMissionListCardViewModel missionListCardViewModel)
        {
            // FromCoroutine starts the load when subscribed, and AddTo stops the coroutine if the
            // card is destroyed before the sprite arrives.
            Observable.FromCoroutine(() => LoadMissionThumbnail(missionListCardViewModel.MissionThumbnailImageID)).Subscribe().AddTo(this);
            _missionDetailTextView.text = missionListCardViewModel.MissionDetail;
            _achievementCount.text = missionListCardViewModel.AchievementCount.ToString();
            _achievementMaxCount.text = missionListCardViewModel.AchievementMaxCount.ToString();

            // Despite its name, this shows the time limit for event missions and hides it for
            // every other category.
            HideMissionTimeLimit(missionListCardViewModel);
        }

        private void HideMissionTimeLimit(IMissionListCardViewModel missionListCardViewModel)
        {
            // The event branch never calls SetActive(true), so the time limit and caption stay as
            // active as the prefab made them.
            if (missionListCardViewModel.Category == MissionCategory.Event)
            {
                _missionTimeLimitTextView.text = missionListCardViewModel.MissionTimeLimit.ToString(DATE_FORMAT_STRING);
            }
            else
            {
                _missionTimeLimitTextView.gameObject.SetActive(false);
                _missionTimeLimitCaptionTextView.gameObject.SetActive(false);
            }
        }

        private void SetRewardInformationView(IMissionListCardViewModel missionListCardViewModel)
        {
            SetRewardThumbnailParts(missionListCardViewModel);
            
            // This subscription is tied to this card with AddTo, so it ends when the card is destroyed.
            missionListCardViewModel.Condition
                .Subscribe(_ =>
                {
                    // Runs on each Condition emission, switching the card's layout whenever the
                    // mission's state changes.
                    ChangeMissionRewardView(missionListCardViewModel.Condition.Value);
                })
                .AddTo(this);

            _missionRewardAmountTextView.text = String.Format(MISSION_REWARD_AMOUNT_TEXT_FORMAT, missionListCardViewModel.RewardAmount);
            _missionRewardNameTextView.text = missionListCardViewModel.RewardName;
        }

        private void ChangeMissionRewardView(ClearCondition missionCondition)
        {
            // InProgress shows only the achievement counters, Completed shows the receive button,
            // and RewardGot shows the button together with the received marker; any other value
            // leaves visibility unchanged.
            switch (missionCondition)
            {
                case ClearCondition.InProgress:
                    _rewardReceivedView.SetActive(false);
                    _rewardReceiveButton.gameObject.SetActive(false);
                    _achievementGroup.SetActive(true);
                    break;
                case ClearCondition.Completed:
                    _rewardReceiveButton.gameObject.SetActive(true);
                    _rewardReceivedView.SetActive(false);
                    _achievementGroup.SetActive(false);
                    break;
                case ClearCondition.RewardGot:
                    _rewardReceiveButton.gameObject.SetActive(true);
                    _rewardReceivedView.SetActive(true);
                    _achievementGroup.SetActive(false);
                    break;
            }
        }

        private IEnumerator LoadMissionThumbnail(string missionThumbnailResourceID)
        {
            // The image is only enabled once a sprite is delivered, so until then it stays in
            // whatever state the prefab set.
            yield return MissionThumbnailLoader.Load(missionThumbnailResourceID)
                           .StartAsCoroutine(sprite =>
                           {
                               _missionThumbnailImageView.gameObject.SetActive(true);
                               _missionThumbnailImageView.sprite = sprite;
                           });
        }

        private void SetRewardThumbnailParts(IMissionListCardViewModel missionListCardViewModel)
        {
            // A reward type other than Character, Equipment or Item binds no thumbnail part.
            switch (missionListCardViewModel.Reward)
            {
                case RewardType.Character:
                    _rewardUnitThumbnailPartNode.Instance.GetComponent<CommonUnitThumbnail>()
                        .Bind(missionListCardViewModel.CommonCharacterThumbnailViewModel);
                    break;
                case RewardType.Equipment:
                    _rewardEquipThumbnailPartNode.Instance.GetComponent<CommonEquipmentThumbnail>()
                        .Bind(missionListCardViewModel.CommonEquipmentThumbnailViewModel);
                    break;
                case RewardType.Item:
                    _rewardItemThumbnailPartNode.Instance.GetComponent<CommonItemThumbnail>()
                        .Bind(missionListCardViewModel.CommonItemThumbnailViewModel);
                    break;
            }
        }
    }
}
