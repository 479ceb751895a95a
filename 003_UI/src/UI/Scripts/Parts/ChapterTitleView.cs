/*
 * Shows a chapter title and achievement rate. When the reward button is clicked, it plays a common
 * sound and passes the model's Reward to ShowRewardInformation, which does nothing unless a
 * subclass overrides it. Rebinding replaces the previous click subscription.
 */
using System;
using UI.Scripts.Interfaces.Parts;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.Parts
{
    public class ChapterTitleView : MonoBehaviour
    {
        [Header("章のタイトルを表示するためのUnityのテキストコンポーネント")]
        [SerializeField]
        private Text _title;

        [Header("アチーブメントの達成率を表示するためのUnityのテキストコンポーネント")]
        [SerializeField]
        private Text _achievementRate;

        [Header("報酬の情報のポップアップをだすボタンのビューコンポーネント")]
        [SerializeField]
        private Button _rewardButton;

        private IDisposable _onClickDisposable;

        public void Bind(IChapterTitleViewModel viewModel)
        {
            if (_onClickDisposable != null)
            {
                _onClickDisposable.Dispose();
            }

            _title.text = viewModel.Title;
            _achievementRate.text = viewModel.AchievementRate.ToString();

            _onClickDisposable = _rewardButton.OnClickAsObservable()
                .Do(_ => { SingletonMonoBehaviour<Sound.SoundPlayer>.Instance.PlayCommonSound(Settings.Sound.CommonSoundType.CommonSE1); })
                .Select(_ => viewModel.Reward)
                .Subscribe(ShowRewardInformation, Debug.LogError);
        }

        protected virtual void ShowRewardInformation(IPresentViewModel viewModel) { }

        /// <summary>
        /// The click subscription is held manually rather than tied to this object, so it must be
        /// disposed here.
        /// </summary>
        private void OnDestroy()
        {
            if (_onClickDisposable != null)
            {
                _onClickDisposable.Dispose();
            }
        }
    }
}
