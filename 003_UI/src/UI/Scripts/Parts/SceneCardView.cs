/*
 * Shows one story scene card and turns taps on it into story-read requests. Bind first picks the
 * main, side or event layout and fills its texts and images. It then decides whether a tap
 * forwards to the view model or the card stays under a black cover. Last, it listens for the view
 * model's three popup signals. Each signal opens a confirmation popup with card-specific text and
 * routes the chosen button back to the matching read callback. All subscriptions are disposed with
 * this component through AddTo.
 */
using System;
using UI.Scripts.Interfaces.Episode;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class SceneCardView : MonoBehaviour
    {
        /// <summary>
        /// The STORY{0} format turns a side StoryCount of 3 into "STORY3".
        /// </summary>
        const string SIDE_CHAPTER_NUMBER_NAME_FORMAT = "STORY{0}";
        const string EVENT_CHAPTER_NUMBER_NAME_FORMAT = "{0}";
        const string REWARD_NUMBER_TEXT_FORMAT = "×{0}";
        /// <summary>
        /// These popup IDs are passed to PopupController both to fetch a popup's config and to
        /// watch its buttons. The same ID must be used for both calls.
        /// </summary>
        const int POPUP_MAIN_EPISODE = 304;
        const int POPUP_SIDE_EPISODE = 307;
        const int POPUP_EVENT_EPISODE = 305;
        const string POPUP_MAIN_TITLE_TEXT = "メインストーリー閲覧確認";
        const string POPUP_MAIN_BODY_FORMAT = "<color=yellow>{0}章　{1}　{2}</color>\nを閲覧しますか？";
        const string POPUP_SIDE_TITLE_TEXT = "サイドストーリー閲覧確認";
        const string POPUP_SIDE_BODY_FORMAT = "{0}\nを閲覧しますか？";
        const string POPUP_EVENT_BODY_TITLE_FORMAT = "{0}　{1}　{2}\nを閲覧しますか？";
        const string ACQUIRED_ANIMATION = "SceneCard_Acquired";

        [SerializeField] [Header("シーンカード全体")]
        GameObject _sceneCardGameObject;

        [SerializeField] [Header("メイングループ")]
        GameObject _mainEpisodeBaseGameObject;

        [SerializeField] [Header("メインの章数＆エピソード数テキスト")]
        Text _mainChapterAndEpisodeCounText;

        [SerializeField] [Header("メインエピソード名テキスト")]
        Text _mainEpisodeNameText;

        [SerializeField] [Header("サイドグループ")]
        GameObject _sideEpisodeBaseGameObject;

        [SerializeField] [Header("サイドのエピソード数テキスト")]
        Text _sideEpisodeCounText;

        [SerializeField] [Header("サイドエピソード名テキスト")]
        Text _sideEpisodeNameText;

        [SerializeField] [Header("サイドNewアイコン")]
        Image _sideNewIconImage;

        [SerializeField] [Header("サイドシーンカード画像")]
        Image _sideSceneCardImage;
        
        [SerializeField] [Header("サイド報酬名テキスト")]
        Text _sideRewardText;

        [SerializeField] [Header("サイド獲得数テキスト")]
        Text _sideRewardCountText;

        [SerializeField] [Header("サイド報酬画像")]
        Image _sideCurrencyIconImage;
        
        [SerializeField] [Header("黒画像")]
        Image _blackImage;

        [SerializeField] [Header("イベントグループ")]
        GameObject _eventEpisodeBaseGameObject;

        [SerializeField] [Header("イベントの話数テキスト")]
        Text _eventStoryCountText;

        [SerializeField] [Header("イベントタイトルテキスト")]
        Text _eventTitleText;
        
        [SerializeField][Header("TouchOnTrigger")]
        InputActionEventTrigger _inputActionEventTrigger;
        
        [SerializeField] [Header("Animator")] 
        Animator _animator;

        /// <summary>
        /// The layout is set before release handling because SetIsReleased may cover it with the
        /// black image. Popup listeners come last, since they only react to later view-model
        /// signals.
        /// </summary>
        public void Bind(ISceneCardViewModel viewModel)
        {
            SetEpisodeBase(viewModel);
            SetIsReleased(viewModel);
            SubscribeOpenPopupIfNeeded(viewModel);
        }

        /// <summary>
        /// Event cards take taps regardless of IsReleased and never touch the black image. Main and
        /// side cards take taps only when released, and otherwise show the black image.
        /// </summary>
        void SetIsReleased(ISceneCardViewModel viewModel)
        {
            //イベントストーリーの場合は、常にタッチイベントを生成
            if (viewModel.EpisodeType == EpisodeType.Event)
            {
                // The click handler only forwards to the view model. Whether a popup follows is
                // decided there and comes back through the Show*PopupObservable streams.
                _inputActionEventTrigger.OnInputActionAsObservable(InputActionType.Click)
                    .Subscribe(_ => { viewModel.OnClickEventButton(); })
                    .AddTo(this);
                
                return;
            }
            
            //開放されている場合はタッチイベント生成
            if (viewModel.IsReleased)
            {
                _inputActionEventTrigger.OnInputActionAsObservable(InputActionType.Click)
                    .Subscribe(_ => { viewModel.OnClickEventButton(); })
                    .AddTo(this);

                // The black image is set explicitly in both branches, so its state does not depend
                // on how the prefab was saved.
                _blackImage.gameObject.SetActive(false);
                return;
            }

            //開放されていない場合は、黒画像を出す
            _blackImage.gameObject.SetActive(true);
        }

        /// <summary>
        /// Tutorial shares the main layout. Main and side each switch on their own group and switch
        /// off the other two. The event branch only switches on the event group and leaves the main
        /// and side groups as they were.
        /// </summary>
        void SetEpisodeBase(ISceneCardViewModel viewModel)
        {
            switch (viewModel.EpisodeType)
            {
                case EpisodeType.Tutorial:
                case EpisodeType.Main:
                    _mainEpisodeBaseGameObject.SetActive(true);
                    _sideEpisodeBaseGameObject.SetActive(false);
                    _eventEpisodeBaseGameObject.SetActive(false);
                    SetMainEpisodeParameter(viewModel);
                    break;
                case EpisodeType.Side:
                    _mainEpisodeBaseGameObject.SetActive(false);
                    _sideEpisodeBaseGameObject.SetActive(true);
                    _eventEpisodeBaseGameObject.SetActive(false);
                    SetSideEpisodeParameter(viewModel);
                    // For side cards the acquired animation is checked here, after the side
                    // parameters are filled in.
                    SetIsAcquired(viewModel);
                    break;
                case EpisodeType.Event:
                    _eventEpisodeBaseGameObject.SetActive(true);
                    SetEventEpisodeParameter(viewModel);
                    break;
            }
        }

        void SetMainEpisodeParameter(ISceneCardViewModel viewModel)
        {
            // Main cards show the view model's ready-made ParagraphNumberText as is, with no local
            // formatting.
            _mainChapterAndEpisodeCounText.text = viewModel.ParagraphNumberText;
            _mainEpisodeNameText.text = viewModel.EpisodeText;
        }

        void SetSideEpisodeParameter(ISceneCardViewModel viewModel)
        {
            _sideEpisodeCounText.text = string.Format(SIDE_CHAPTER_NUMBER_NAME_FORMAT,viewModel.StoryCount);
            _sideEpisodeNameText.text = viewModel.EpisodeText;
            LoadSideSceneCardImage(viewModel.SideSceneImageResourceID1, viewModel.SideSceneImageResourceID2);
            SetIsReaded(viewModel);
            _sideRewardText.text = viewModel.RewardText;
            // A RewardCount of 5 is shown as "×5".
            _sideRewardCountText.text = string.Format(REWARD_NUMBER_TEXT_FORMAT, viewModel.RewardCount);
            LoadCurrencyImage(viewModel.CurrencyIconID);
        }

        /// <summary>
        /// The sprite arrives asynchronously. The image object is only activated once the loader
        /// emits, so it stays in its prefab state until then or if nothing is emitted.
        /// </summary>
        void LoadSideSceneCardImage(int resourceID1, int resourceID2)
        {
            SceneCardSideImageLoader.Load(resourceID1, resourceID2)
                .Subscribe(sprite =>
                {
                    _sideSceneCardImage.sprite = sprite;
                    _sideSceneCardImage.gameObject.SetActive(true);
                });
        }

        /// <summary>
        /// A side card that has already been read goes to the acquired check. A released but unread
        /// card gets the New icon. An unreleased card gets neither.
        /// </summary>
        void SetIsReaded(ISceneCardViewModel viewModel)
        {
            //すでに閲覧済みならさらに進む
            if (viewModel.IsAlreadyRead == true)
            {
                SetIsAcquired(viewModel);
                return;
            }

            //サイドストーリーが開放された時は"New"アイコンを表示する
            if (viewModel.IsReleased == true)
            {
                LoadNewIcon();
            }
        }

        void LoadNewIcon()
        {
            // As with the other loaders, the icon is only made visible inside the callback, after
            // its sprite has been assigned.
            CommonIconLoader.LoadNewIconImage()
                .Subscribe(sprite =>
                {
                    _sideNewIconImage.sprite = sprite;
                    _sideNewIconImage.gameObject.SetActive(true);
                });
        }

        void LoadCurrencyImage(int IconID)
        {
            CommonIconLoader.LoadCurrencyIconImage(IconID)
                .Subscribe(sprite =>
                {
                    _sideCurrencyIconImage.sprite = sprite;
                    _sideCurrencyIconImage.gameObject.SetActive(true);
                });
        }

        void SetIsAcquired(ISceneCardViewModel viewModel)
        {
            // Only the acquired case plays a state. Otherwise the animator stays in whatever state
            // it starts in.
            if (viewModel.IsAcquired)
                _animator.Play(ACQUIRED_ANIMATION);
        }

        void SetEventEpisodeParameter(ISceneCardViewModel viewModel)
        {
            _eventStoryCountText.text = viewModel.SectionTitle;
            _eventTitleText.text = viewModel.EpisodeText;
        }

        /// <summary>
        /// The three streams share one pattern. Each emission plays the common sound effect, writes
        /// the popup text, then subscribes to that popup's buttons. Every emission adds another
        /// button subscription, which lives until this component is destroyed.
        /// </summary>
        void SubscribeOpenPopupIfNeeded(ISceneCardViewModel viewModel)
        {
            viewModel.ShowMainPopupObservable
                .Subscribe(_ =>
                {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                    SetShowMainEpisode(viewModel);
                    SetShowMainEpisodeButton(viewModel);
                })
                .AddTo(this);

            viewModel.ShowSidePopupObservable
                .Subscribe(_ =>
                {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                    SetShowSideEpisode(viewModel);
                    SetShowSideEpisodeButton(viewModel);
                })
                .AddTo(this);
            
            viewModel.ShowEventPopupObservable
                .Subscribe(_ =>
                {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                    SetShowEventEpisode(viewModel);
                    SetShowEventEpisodeButton(viewModel);
                })
                .AddTo(this);
        }

        void SetShowMainEpisode(ISceneCardViewModel viewModel)
        {
            var popupTransition = PopupController.Instance.GetCommonPopupTransition(POPUP_MAIN_EPISODE);
            popupTransition.Config.TitleText = POPUP_MAIN_TITLE_TEXT;
            // The main popup body is built by the transition's SetBodyText from chapter count,
            // paragraph text and episode name, rather than by setting Config.BodyText as the side
            // and event popups do.
            popupTransition.SetBodyText(viewModel.MainChapterCount, viewModel.ParagraphNumberText, viewModel.EpisodeText);
        }

        void SetShowSideEpisode(ISceneCardViewModel viewModel)
        {
            var popupTransition = PopupController.Instance.GetCommonPopupTransition(POPUP_SIDE_EPISODE);
            popupTransition.Config.TitleText = POPUP_SIDE_TITLE_TEXT;
            // If EpisodeText is "Forest", the body reads "Forest" followed by a line break and the
            // read prompt.
            popupTransition.Config.BodyText = string.Format(POPUP_SIDE_BODY_FORMAT, viewModel.EpisodeText);
        }

        void SetShowEventEpisode(ISceneCardViewModel viewModel)
        {
            var popupTransition = PopupController.Instance.GetCommonPopupTransition(POPUP_EVENT_EPISODE);
            popupTransition.Config.BodyText = string.Format(POPUP_EVENT_BODY_TITLE_FORMAT, viewModel.EventNameText, viewModel.StoryCount, viewModel.EpisodeText);
        }

        void SetShowMainEpisodeButton(ISceneCardViewModel viewModel)
        {
            SubscribePopUpSelectButton(POPUP_MAIN_EPISODE)
                .Subscribe(selectType =>
                {
                    // Button2 is treated as the confirm choice. For the main popup the read
                    // callback runs before the close starts, and any other button only closes.
                    if (selectType == CommonPopup.SelectType.Button2)
                    {
                        viewModel.OnClickMainStoryRead();
                        PopupController.Instance.CloseStartAsCoroutine();
                        return;
                    }
                    PopupController.Instance.CloseStartAsCoroutine();
                })
                .AddTo(this);
        }

        void SetShowSideEpisodeButton(ISceneCardViewModel viewModel)
        {
            SubscribePopUpSelectButton(POPUP_SIDE_EPISODE)
                .Subscribe(selectType =>
                {
                    // Side and event popups start closing first, as a coroutine on this component,
                    // for every button. Only Button2 then goes on to request the read.
                    StartCoroutine(PopupController.Instance.Close());
                    if (selectType != CommonPopup.SelectType.Button2)
                        return;

                    viewModel.OnClickSideStoryRead();
                })
                .AddTo(this);
        }

        void SetShowEventEpisodeButton(ISceneCardViewModel viewModel)
        {
            SubscribePopUpSelectButton(POPUP_EVENT_EPISODE)
                .Subscribe(selectType =>
                {
                    // The event popup is handled the same way as the side one, but calls the event
                    // read callback.
                    StartCoroutine(PopupController.Instance.Close());
                    if (selectType != CommonPopup.SelectType.Button2)
                        return;

                    viewModel.OnClickEventStoryRead();
                })
                .AddTo(this);
        }
        
        /// <summary>
        /// Wraps PopupController's selection stream for the given popup ID, so each Set*Button
        /// method reacts only to buttons of its own popup.
        /// </summary>
        IObservable<CommonPopup.SelectType> SubscribePopUpSelectButton(int popupID)
        {
            return PopupController.Instance.ObservableCommonPopupSelectButton(popupID);
        }
    }
}
