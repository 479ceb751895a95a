/*
 * Shows one character episode entry. Bind sets the story label and episode name, loads the episode
 * image, and subscribes to the view model's release and read states to drive the black cover, the
 * New icon and the entry animation. Taps are routed by the release state at tap time. A released
 * episode opens a confirmation popup whose second button calls the view model's read action. An
 * unreleased one subscribes to the select buttons of the condition popup for its game type and
 * closes that popup on any choice. Normal entries show a reward, while R18 entries use a separate
 * label, animation and popup. Subscriptions that follow the view model are kept in _disposableList
 * and disposed on every Bind.
 */
using System;
using System.Collections.Generic;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Episode;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class CharacterEpisodeInfomationView : MonoBehaviour
    {
        private const string STORY_NUMBER_NAME_FORMAT = "STORY{0}";
        
        private const string ADULTS_STORY_NAME = "SECRET";
        
        /// <summary>
        /// Reward count label; for example, a count of 5 reads ×5.
        /// </summary>
        private const string REWARD_NUMBER_TEXT_FORMAT = "×{0}";
        
        private const int POPUP_CHARACTER_EPISODE = 301;
        private const int POPUP_NORMAL_EPISODE = 302;
        private const int POPUP_R18_EPISODE = 306;
        
        private const string POPUP_CHARACTER_BODY_TITLE_FORMAT = "{0}の\n{1}  {2}\nを閲覧しますか？";
        
        private const string CHARACTER_UNACQUIRED_ANIMATION = "CharacterEpisodeInfomation_Unacquired";
        private const string CHARACTER_ACQUIRED_ANIMATION = "CharacterEpisodeInfomation_Acquired";
        private const string CHARACTER_FOR_ADULTS_ANIMATION = "CharacterEpisodeInfomation_ForAdults";
        
        [SerializeField, Header("話数テキスト")]
        private Text _storyNumberText;

        [SerializeField, Header("エピソード名テキスト")]
        private Text _episodeNameText;
        
        [SerializeField, Header("Newアイコン")]
        private Image _newIconImage;

        [SerializeField, Header("エピソード画像")]
        private Image _episodeImage;

        [SerializeField, Header("報酬テキスト")]
        private Text _rewardNameText;

        [SerializeField, Header("報酬獲得数テキスト")]
        private Text _rewardNumberText;

        [SerializeField, Header("報酬アイコン")]
        private Image _rewardIconImage;

        [SerializeField, Header("黒画像")]
        private Image _blackImage;

        [SerializeField, Header("TouchOnTrigger")]
        private InputActionEventTrigger _inputActionEventTrigger;

        [SerializeField, Header("Animator")] 
        private Animator _animator;

        /// <summary>
        /// Indexed by StoryNumber minus one in SetShowEpisode, so story numbers 1 to 3 map to the
        /// three entries and any other number throws IndexOutOfRangeException.
        /// </summary>
        private string[] _popupStoryTypeFormat = new string[] { "ストーリー1" , "ストーリー2" , "シークレット" };

        /// <summary>
        /// Holds the subscriptions that depend on the bound view model; DisposeAllObservable
        /// empties it at the start of each Bind.
        /// </summary>
        private List<IDisposable> _disposableList = new List<IDisposable>();

        public void Bind(ICharacterEpisodeViewModel viewModel)
        {
            _episodeNameText.text = viewModel.EpisodeName;
            
            // Disposing here, before any new subscriptions are made, keeps the previous view
            // model's release, read and tap streams from updating this reused view.
            DisposeAllObservable();
            
            UpdateWithReleaseStatus(viewModel);

            SetStoryNameText(viewModel);

            LoadEpisodeImage(viewModel.EpisodeImageID , viewModel.StoryNumber);

            CheckGameType(viewModel);
        }
        
        private void DisposeAllObservable()
        {
            // Each subscription is disposed, and the list is then cleared so the same objects are
            // not disposed again on the next Bind.
            _disposableList.ForEach(disposable => { disposable.Dispose(); });
            _disposableList.Clear();
        }

        /// <summary>
        /// Normal entries read STORY plus the number, so StoryNumber 2 gives STORY2; every other
        /// game type shows the fixed SECRET label.
        /// </summary>
        private void SetStoryNameText(ICharacterEpisodeViewModel viewModel)
        {
            if (viewModel.GameType == GameType.Normal)
            {
                _storyNumberText.text = string.Format(STORY_NUMBER_NAME_FORMAT , viewModel.StoryNumber);
            }
            else
            {
                _storyNumberText.text = ADULTS_STORY_NAME;
            }
        }

        /// <summary>
        /// Each release-state value hides or shows the black cover, then waits for taps until the
        /// next value and passes along the release state at the time of the tap.
        /// </summary>
        private void UpdateWithReleaseStatus(ICharacterEpisodeViewModel viewModel)
        {
            ShowNewIconIfNeeded(viewModel);
            
            IDisposable episodeInfomationDisposable = viewModel.IsReleased
                .Do(isReleased =>
                {
                    _blackImage.gameObject.SetActive(isReleased == false);
                })
                .SelectMany(isReleased =>
                {
                    // Each new release value starts a fresh tap stream. Skip(1) drops the first
                    // value this inner subscription sees, so only a later release value ends it.
                    // For example, a tap while the value is false goes to the condition path, and
                    // once true arrives, later taps go to ShowEpisode.
                    return _inputActionEventTrigger.OnInputActionAsObservable(InputActionType.Click)
                        .TakeUntil(viewModel.IsReleased.Skip(1))
                        .Select(_ => isReleased);
                })
                .Subscribe(isReleased =>
                {
                    if (isReleased)
                    {
                        ShowEpisode(viewModel);
                    }
                    else
                    {
                        ShowEpisodeConditionPopup(viewModel);
                    }
                })
                .AddTo(gameObject);
            
            _disposableList.Add(episodeInfomationDisposable);
        }
        
        /// <summary>
        /// Only the popup ID differs between the two branches: Normal uses the normal episode
        /// popup, and any other type uses the R18 one.
        /// </summary>
        private void ShowEpisodeConditionPopup(ICharacterEpisodeViewModel viewModel)
        {
            if (viewModel.GameType == GameType.Normal)
            {
                SetShowNormalPopupButton();
            }
            else
            {
                SetShowR18PopupButton();
            }
        }
        
        /// <summary>
        /// Subscribes to the select button stream of the normal episode popup and starts closing
        /// the popup whichever button is chosen.
        /// </summary>
        private void SetShowNormalPopupButton()
        {
            SubscribePopupSelectButton(POPUP_NORMAL_EPISODE)
            .Subscribe(selectType =>
            {
                PopupController.Instance.CloseStartAsCoroutine();
            })
            .AddTo(gameObject);
        }
        
        private void SetShowR18PopupButton()
        {
            SubscribePopupSelectButton(POPUP_R18_EPISODE)
            .Subscribe(selectType =>
            {
                PopupController.Instance.CloseStartAsCoroutine();
            })
            .AddTo(gameObject);
        }

        /// <summary>
        /// R18 entries skip the reward: the adult animation plays once and the reward icon is
        /// hidden. Other entries fill in the reward and play the acquired or unacquired animation
        /// each time IsAlreadyRead emits.
        /// </summary>
        private void CheckGameType(ICharacterEpisodeViewModel viewModel)
        {
            if (viewModel.GameType == GameType.R18)
            {
                _animator.Play(CHARACTER_FOR_ADULTS_ANIMATION);
                _rewardIconImage.gameObject.SetActive(false);
            }
            else
            {
                SetRewardProperty(viewModel);
                
                var characterStateDisposable = viewModel.IsAlreadyRead
                    .Subscribe(isAlreadyRead =>
                    {
                        var animationName = isAlreadyRead ? 
                            CHARACTER_ACQUIRED_ANIMATION : CHARACTER_UNACQUIRED_ANIMATION;
                        _animator.Play(animationName);
                    })
                    .AddTo(gameObject);
                
                _disposableList.Add(characterStateDisposable);
            }
        }

        /// <summary>
        /// Looks up the sprite by the view model's image ID and story number, and shows the image
        /// only once a sprite arrives.
        /// </summary>
        private void LoadEpisodeImage(string characterID , int storyNumberID)
        {
            CharacterEpisodeImageLoader.Load(characterID , storyNumberID)
                .Subscribe(sprite =>
                {
                    _episodeImage.sprite = sprite;
                    _episodeImage.gameObject.SetActive(true);
                });
        }

        private void SetRewardProperty(ICharacterEpisodeViewModel viewModel)
        {
            _rewardNameText.text = viewModel.RewardText;
            _rewardNumberText.text = string.Format(REWARD_NUMBER_TEXT_FORMAT, viewModel.RewardCount);
            LoadCurrencyImage(viewModel.CurrencyIconID);
        }

        private void LoadCurrencyImage(string iconID)
        {
            CommonIconLoader.LoadCurrencyIconImage(iconID)
                .Subscribe(sprite =>
                {
                    _rewardIconImage.sprite = sprite;
                    _rewardIconImage.gameObject.SetActive(true);
                });
        }

        /// <summary>
        /// CombineLatest waits until both states have emitted and then recomputes on every change.
        /// Released and unread shows the icon, so true and false gives New, while a read or
        /// unreleased entry hides it. The icon sprite is loaded again each time the icon turns on.
        /// </summary>
        private void ShowNewIconIfNeeded(ICharacterEpisodeViewModel viewModel)
        {
            var newIconDisposable = Observable.CombineLatest(
                viewModel.IsReleased,
                viewModel.IsAlreadyRead,
                (release, read) => release && !read)
                .Subscribe(isNew =>
                {
                    _newIconImage.gameObject.SetActive(isNew);

                    if (isNew)
                    {
                        CommonIconLoader.LoadNewIconImage()
                            .SubscribeToImage(_newIconImage)
                            .AddTo(gameObject);
                    }
                })
                .AddTo(gameObject);
            
            _disposableList.Add(newIconDisposable);
        }

        /// <summary>
        /// Plays the tap sound, writes the popup body text and then opens the popup; the text is
        /// set before SubscribeEpisodeButton opens it so the popup shows this episode.
        /// </summary>
        private void ShowEpisode(ICharacterEpisodeViewModel viewModel)
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            
            SetShowEpisode(viewModel);
            
            SubscribeEpisodeButton(viewModel);
        }
        
        private void SetShowEpisode(ICharacterEpisodeViewModel viewModel)
        {
            var popupController = PopupController.Instance;
            var popupTransition = popupController.GetCommonPopupTransition(POPUP_CHARACTER_EPISODE);
            // The body text combines the group name, story type and episode name; for example,
            // StoryNumber 3 selects the third story type entry.
            popupTransition.Config.BodyText = string.Format(POPUP_CHARACTER_BODY_TITLE_FORMAT ,
                viewModel.EvolutionGroupName , 
                _popupStoryTypeFormat[viewModel.StoryNumber - 1] ,
                viewModel.EpisodeName);
        }
        
        private void SubscribeEpisodeButton(ICharacterEpisodeViewModel viewModel)
        {
            // ReturnUnit feeds a single value, so the popup flow runs once. Only Button2 reaches
            // the read action, other choices are filtered out, and errors are logged with
            // Debug.LogException.
            Observable.ReturnUnit()
                .OpenAndCloseCommonPopup(POPUP_CHARACTER_EPISODE)
                .Where(selectType => selectType == CommonPopup.SelectType.Button2)
                .Subscribe(_ =>
                {
                    viewModel.OnClickCharacterStoryRead();
                }, Debug.LogException)
                .AddTo(gameObject);
        }
        
        private IObservable<CommonPopup.SelectType> SubscribePopupSelectButton(int popupID)
        {
            var popupController = PopupController.Instance;
            return popupController.ObservableCommonPopupSelectButton(popupID);
        }
    }
}
