/*
 * Renders an episode card from a view model. Bind clears the previous subscriptions and sets the
 * New icon, chapter texts and the background for the episode type. It then routes taps to the
 * model's click handler and the selection stream to the highlight and a sound. Subscriptions made
 * in Bind live in _bindDisposables, which is cleared on each Bind and disposed on destroy. Image
 * loads are tied to the component instead, so they are not cancelled by rebinding. Main, Side and
 * Event each show one of three background images and hide the other two.
 */
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.UIEnum;
using UI.Scripts.Interfaces.Episode;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.Parts
{
    public class EpisodeCardView : MonoBehaviour
    {
        [SerializeField]
        [Header("エピソードカード")]
        private GameObject _episodeCard;

        [SerializeField]
        [Header("章グループ")]
        private GameObject _chapterBase;

        [SerializeField]
        [Header("章テキスト")]
        private Text _chapterNumberText;

        [SerializeField]
        [Header("章タイトルテキスト")]
        private Text _chapterTitleText;

        [SerializeField]
        [Header("メインエピソード背景画像")]
        private Image _episodeMainImage;
        
        [SerializeField]
        [Header("サイドエピソード背景画像")]
        private Image _episodeSideImage;
        
        [SerializeField]
        [Header("イベントエピソード背景画像")]
        private Image _episodeEventImage;

        [SerializeField]
        [Header("Newアイコン")]
        private Image _newIconImage;

        [SerializeField]
        [Header("選択画像")]
        private Image _selectedImage;

        [SerializeField]
        [Header("TouchOnTrigger")]
        private InputActionEventTrigger _inputActionEventTrigger;

        /// <summary>
        /// Holds only the subscriptions made by Bind. Clear disposes them but keeps the container
        /// usable, whereas Dispose would not.
        /// </summary>
        private readonly CompositeDisposable _bindDisposables = new CompositeDisposable();

        /// <summary>
        /// Every Bind replaces the tap and selection subscriptions of the previous Bind.
        /// </summary>
        public void Bind(IEpisodeCardViewModel viewModel)
        {
            // Without this, a reused card would call the click handlers and selection callbacks of
            // every model bound earlier.
            _bindDisposables.Clear();
            // For Main and Side, SetEpisode calls SetIsRead and SetChapter again, so those cases
            // run them twice.
            SetIsRead(viewModel.IsRead);
            SetChapter(viewModel);
            SetEpisode(viewModel);

            _inputActionEventTrigger
                .OnInputActionAsObservable()
                .Subscribe(_ => { viewModel.OnClickEvent(); })
                .AddTo(_bindDisposables);
            // The sound plays on every true value, so a card that is already selected when the
            // stream delivers its value also plays it.
            viewModel.IsSelected
                .Subscribe(isOn =>
                {
                    if (isOn)
                    {
                        SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                    }
                    _selectedImage.gameObject.SetActive(isOn);
                })
                .AddTo(_bindDisposables);

            // This makes Main the only type with a visible chapter group. For example, with Side,
            // SetChapter activates the group and this line then deactivates it.
            if (_chapterBase != null)
            {
                _chapterBase.SetActive(viewModel.EpisodeType == EpisodeType.Main);
            }
        }

        /// <summary>
        /// After Dispose, anything added to the container is disposed immediately, so no Bind
        /// subscriptions outlive the card.
        /// </summary>
        private void OnDestroy()
        {
            _bindDisposables.Dispose();
        }

        private void SetEpisode(IEpisodeCardViewModel viewModel)
        {
            // Event only sets the title text; its chapter group was already hidden by SetChapter
            // in Bind. A type not listed here leaves the backgrounds unchanged.
            switch (viewModel.EpisodeType)
            {
                case EpisodeType.Main:
                    SetIsRead(viewModel.IsRead);
                    SetChapter(viewModel);
                    LoadMainEpisodeImage(viewModel.EpisodeImageID);
                    _chapterBase.SetActive(true);
                    break;
                case EpisodeType.Side:
                    SetIsRead(viewModel.IsRead);
                    SetChapter(viewModel);
                    LoadSideEpisodeImage(viewModel.EpisodeImageID);
                    break;
                case EpisodeType.Event:
                    _chapterTitleText.text = viewModel.ChapterTitle;
                    LoadEventEpisodeImage(viewModel.EpisodeImageID);
                    break;
            }
        }

        private void SetChapter(IEpisodeCardViewModel viewModel)
        {
            // Cards laid out without a chapter group skip this step, so the number and title texts
            // are left untouched too.
            if (_chapterBase == null)
            {
                return;
            }

            if (viewModel.EpisodeType == EpisodeType.Main ||
                viewModel.EpisodeType == EpisodeType.Side)
            {
                _chapterBase.gameObject.SetActive(true);
                // The chapter number is shown as plain digits, so chapter 3 displays "3".
                _chapterNumberText.text = viewModel.ChapterNumber.ToString();
                _chapterTitleText.text = viewModel.ChapterTitle;
            }
            else
            {
                _chapterBase.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Hiding the other two backgrounds first ensures that only this type's image can be
        /// visible.
        /// </summary>
        private void LoadMainEpisodeImage(string episodeResourceID)
        {
            _episodeSideImage.gameObject.SetActive(false);
            _episodeEventImage.gameObject.SetActive(false);
            MainEpisodeImageLoader.Load(episodeResourceID).SubscribeToImage(_episodeMainImage)
                .AddTo(this);
        }
        
        private void LoadSideEpisodeImage(string EpisodeID)
        {
            _episodeMainImage.gameObject.SetActive(false);
            _episodeEventImage.gameObject.SetActive(false);
            SideEpisodeImageLoader.Load(EpisodeID)
                .SubscribeToImage(_episodeSideImage).AddTo(this);
        }

        private void LoadEventEpisodeImage(string EpisodeID)
        {
            _episodeMainImage.gameObject.SetActive(false);
            _episodeSideImage.gameObject.SetActive(false);
            EventEpisodeImageLoader.Load(EpisodeID)
                .SubscribeToImage(_episodeEventImage).AddTo(this);
        }

        /// <summary>
        /// The parameter holds the read state. Read cards hide the New icon; unread cards load its
        /// sprite, and this method does not activate the icon itself.
        /// </summary>
        private void SetIsRead(bool isCleared)
        {
            if (isCleared)
            {
                _newIconImage.gameObject.SetActive(false);
                return;
            }
            CommonIconLoader.LoadNewIconImage().SubscribeToImage(_newIconImage).AddTo(this);
        }
    }
}
