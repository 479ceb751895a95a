/*
 * Displays one mission row: description, reward thumbnail and count, and achieved markers, and
 * plays the achievement sequence for a mission achieved just now. Bind fills the row and records
 * the achieve type. PlayAchieveAnimation returns an observable that starts the animation coroutine
 * when subscribed and finishes when StartQuestMissionAchievementAnimation is called.
 * PlayGetStarJingle also reveals the achieved text image.
 */
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts {
    public class MissionGroupNodeView : MonoBehaviour {

        /// <summary>
        /// The Animator state name that the coroutine passes to PlayAsync.
        /// </summary>
        const string MISSION_ACHIEVE_ANIMATION_STATE = "QuestMissionAchievement";
        
        [SerializeField] private Animator _achieveAnimation;
        [SerializeField] private List<Image> _achievedIconList;
        [SerializeField] private Image _achievedTextImage;
        [SerializeField] private Text _missionDescriptionText;
        [SerializeField] private Image _charaThumbnailImage;
        [SerializeField] private Image _equipThumbnailImage;
        [SerializeField] private Image _itemThumbnailImage;
        [SerializeField] private Text _rewardCountText;
        
        /// <summary>
        /// Recorded by Bind so PlayAchieveAnimation can later decide whether this row plays the
        /// sequence.
        /// </summary>
        private MissionAchieveType _type;

        public void Bind(IMissionGroupNodeViewModel viewModel) {
            _type = viewModel.AchieveType;
            // At bind time the icons are shown for Achieved only. An AchieveNow row starts with
            // them hidden, and the coroutine turns them on.
            _achievedIconList.ForEach(x => x.gameObject.SetActive(viewModel.AchieveType == MissionAchieveType.Achieved));
            CommonIconLoader
                .LoadAcquiredIconImage()
                .Subscribe(
                    x => {
                        _achievedTextImage.sprite = x;
                        _achievedTextImage.gameObject.SetActive(viewModel.AchieveType == MissionAchieveType.Achieved);
                    },
                    ex => {
                        // If the load fails, the text image stays hidden whatever the achieve
                        // type.
                        _achievedTextImage.gameObject.SetActive(false);
                    }
                );
            _missionDescriptionText.text = viewModel.MissionDescription;
            // A count of 3 renders as "×3".
            _rewardCountText.text = $"×{viewModel.RewardCount}";
            LoadRewardImage(viewModel);
        }

        /// <summary>
        /// Character, equipment and item rewards each load into their own Image, and a failed load
        /// hides that image. Any other reward type logs an error and shows no thumbnail.
        /// </summary>
        void LoadRewardImage(IMissionGroupNodeViewModel viewModel) {
            switch (viewModel.RewardType) {
                case Program.Scripts.Domains.Reward.RewardType.Character:
                    CommonCharacterThumbnailLoader.Load(viewModel.ResourceId)
                        .Subscribe(
                            x => {
                                _charaThumbnailImage.sprite = x;
                                _charaThumbnailImage.gameObject.SetActive(true);
                            },
                            ex => {
                                _charaThumbnailImage.gameObject.SetActive(false);
                            }
                        );
                    break;
                case Program.Scripts.Domains.Reward.RewardType.Equipment:
                    CommonEquipmentThumbnailLoader.Load(viewModel.ResourceId)
                        .Subscribe(
                            x => {
                                _equipThumbnailImage.sprite = x;
                                _equipThumbnailImage.gameObject.SetActive(true);
                            },
                            ex => {
                                _equipThumbnailImage.gameObject.SetActive(false);
                            }
                        );
                    break;
                case Program.Scripts.Domains.Reward.RewardType.Item:
                    CommonItemThumnailLoader.Load(viewModel.ResourceId)
                        .Subscribe(
                            x => {
                                _itemThumbnailImage.sprite = x;
                                _itemThumbnailImage.gameObject.SetActive(true);
                            },
                            ex => {
                                _itemThumbnailImage.gameObject.SetActive(false);
                            }
                        );
                    break;
                default:
                    Debug.LogError("キャラ装備アイテム以外は未実装です");
                    break;
            }
        }

        /// <summary>
        /// A hot signal from StartQuestMissionAchievementAnimation to a pending
        /// PlayAchieveAnimation. A signal sent before anyone subscribes is not replayed.
        /// </summary>
        readonly Subject<Unit> _nextAnimation = new Subject<Unit>();
        
        public IObservable<Unit> PlayAchieveAnimation() {
            // A row not achieved just now emits one Unit and completes at once, so a caller
            // chaining rows does not wait on it.
            if (_type != MissionAchieveType.AchieveNow) {
                {
                    return Observable.ReturnUnit();
                }
            }

            return Observable.Create<Unit>(
                observer => {
                    // Subscribing starts the coroutine, but the coroutine's end is not what
                    // completes the returned observable.
                    Observable.FromCoroutine(cancel => PlayAchieveAnimation(cancel)).Subscribe().AddTo(this);
                    // The returned observable emits and completes on the first signal after
                    // subscription. Both subscriptions are tied to this component's lifetime.
                    _nextAnimation.Subscribe(
                        x => {
                            observer.OnNext(Unit.Default);
                            observer.OnCompleted();
                        }
                    ).AddTo(this);

                    return Disposable.Create(() => { });
                }
            );
        }

        /// <summary>
        /// Turns the achieved icons on before the animation starts, then yields on PlayAsync for
        /// the achievement state with the coroutine's cancellation token.
        /// </summary>
        IEnumerator PlayAchieveAnimation(CancellationToken cancellationToken) {
            // Achieved Icon を表示
            _achievedIconList.ForEach(x => x.gameObject.SetActive(true));

            // Play Animation
            yield return _achieveAnimation.PlayAsync(MISSION_ACHIEVE_ANIMATION_STATE, cancellationToken);
        }

        public void StartQuestMissionAchievementAnimation() {
            _nextAnimation.OnNext(Unit.Default);
        }

        /// <summary>
        /// Also activates the achieved text image, whether or not its sprite has finished loading.
        /// </summary>
        public void PlayGetStarJingle()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvEStar);

            _achievedTextImage.gameObject.SetActive(true);
        }

        public void PlayAcquiredMarkJingle()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvEAcquired);
        }
    }
}
