/*
 * Runs a looping banner carousel: it loads one sprite per banner ID from the view model, builds
 * one page-indicator icon per sprite that loaded, and then shows the previous, current and next
 * banners in three images inside a horizontal ScrollRect. Slides come from four sources: releasing
 * a swipe far enough from the center, a timer, and the previous and next buttons. Each slide jumps
 * the scroll position by half and tweens it back to the center while the banner index moves, so
 * the three images always show the neighbours of the current banner. A press that is released
 * without a drag reports the current banner index through OnClickBannerAsObservable and the view
 * model. Nothing starts until Bind supplies a view model and all banner loads have finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.MyPage;
using UI.Scripts.PageViewModels.Mypage;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using DG.Tweening;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

namespace UI.Scripts.Parts.MyPage
{
    public class BannerSlideMyPage:MonoBehaviour
    {
        /// <summary>
        /// Normalized scroll position at which the middle of the three slide images fills the view;
        /// every slide tweens back to this value.
        /// </summary>
        private const float SlidePositionCenter = 0.5f;

        [SerializeField, Header("時間でスライドさせる間隔(秒)")] private float SlideInterval;
        [SerializeField, Header("スライドする時間(秒)")] private float TweenTime;
        /// <summary>
        /// Distance from 0.5 that a released swipe must pass to count as a slide; with 0.2, a
        /// release at 0.3 or less or 0.7 or more slides, anything between snaps back.
        /// </summary>
        [SerializeField, Range(0f, 0.5f), Header("どれくらいスワイプすればスライド開始するか(0f ~ 0.5f)")]
        private float DistanceFromCenterToSlide;

        [SerializeField] private ScrollRect ScrollView;
        [SerializeField] private Button PreviousButton;
        [SerializeField] private Button NextButton;

        /// <summary>
        /// Indexed as 0, 1 and 2 by UpdateBanner, so at least three images are needed: previous,
        /// current and next banner.
        /// </summary>
        [SerializeField] private Image[] SlideImages;

        [SerializeField] private GameObject _iconBase;
        [SerializeField] private MyPageCurrentPageBlankIconView _iconView;
        
        /// <summary>
        /// Held as a reactive property so Bind works whether it runs before or after Start; Start
        /// initializes on the first non-null value.
        /// </summary>
        private ReactiveProperty<IBannerSlideMyPageViewModel> _viewModel = new ReactiveProperty<IBannerSlideMyPageViewModel>();
        
        /// <summary>
        /// One icon per banner that loaded, added in the order the loads finished; UpdateBanner
        /// selects the icon whose list position equals the banner index.
        /// </summary>
        private readonly List<MyPageCurrentPageBlankIconView> _iconList = new List<MyPageCurrentPageBlankIconView>();

        private ReactiveProperty<Sprite[]> _bannerSprites;
        private ReactiveProperty<int> _bannerIndex;

        private IReadOnlyReactiveProperty<bool> _isPressed;
        private IReadOnlyReactiveProperty<bool> _isInteractable;

        private Subject<int> _onClickBannerSubject;

        /// <summary>
        /// The last slide tween; IsOperation uses it to block new slides while it plays, and a
        /// press kills it.
        /// </summary>
        private Tween _currentTween;

        /// <summary>
        /// Seconds without a press, a tween or a single-banner state; StartSlideTimer fires an
        /// automatic slide when it reaches SlideInterval.
        /// </summary>
        private float _slideTimer;

        private MyPageView _mypageView = null;

        private enum SlideDirection
        {
            Center,
            Left,
            Right,
        }

        public void Bind(IBannerSlideMyPageViewModel viewModel, MyPageView view)
        {
            _viewModel.Value = viewModel;
            _mypageView = view;
        }

        private void Initialize(IBannerSlideMyPageViewModel viewModel)
        {
            var count = 0;

            var listSpriteDownload = new List<IObservable<Sprite>>();
            viewModel.LoadBannerIDList.ForEach(x =>
            {
                // Observable.Create defers each download until WhenAll subscribes, and turns a
                // load error into a null sprite so one failing banner does not fail the whole
                // batch.
                var spriteIns = Observable.Create<Sprite>(observer =>
                        BannerLoader.Load(x).Subscribe(sprite =>
                        {
                            // The first load to finish, not the first ID in the list, gets the
                            // selected icon state, because count only advances as callbacks
                            // arrive.
                            var iconView = Instantiate(_iconView, _iconBase.transform, false);
                            iconView.Bind(count == 0);
                            count++;

                            _iconList.Add(iconView);
                            observer.OnNext(sprite);
                            observer.OnCompleted();
                        }, ex =>
                        {
                            Debug.LogError("リソースID:" + x + " のバナーが取得できませんでした。");
                            observer.OnNext(null);
                            observer.OnCompleted();
                        }
                    )
                );
                listSpriteDownload.Add(spriteIns);
            });

            Observable.WhenAll(listSpriteDownload).Subscribe(sprites =>
            {
                // Null entries from failed loads are dropped here, so the sprite array and the
                // icon list both count only successful loads.
                _bannerSprites.Value = sprites.Where(x => x != null).ToArray();

                // Properties must come first, because the slide and click setups subscribe to
                // _isPressed and _isInteractable, which are created there.
                InitializeProperties();
                InitializeSlideOperation();
                InitializeUpdateBannerOperation();
                InitializeBannerClickOperation();

                _bannerIndex.Value = 0;

                // Dragging is turned off when there is at most one banner, which matches Slide and
                // CanSlide ignoring that case.
                ScrollView.horizontal = _bannerSprites.Value.Length > 1;
            }).AddTo(this);

            OnClickBannerAsObservable().Subscribe(listNumber =>
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                viewModel.OnClickBanner(listNumber,_mypageView);
            }).AddTo(this);
        }

        public IObservable<int> OnClickBannerAsObservable()
        {
            return _onClickBannerSubject;
        }

        /// <summary>
        /// Jumps the view by half so it looks unchanged once the index moves, then tweens it to the
        /// center; after a swipe released at 0.8 with direction Left, the position becomes 0.3, the
        /// old right image becomes the middle one, and the tween carries 0.3 to 0.5.
        /// </summary>
        private void Slide(SlideDirection direction)
        {
            if (_bannerSprites.Value.Length <= 1) return;

            ScrollView.horizontalNormalizedPosition = SlideDirectionToSlidePosition(direction);

            MoveBannerIndex(direction);

            _currentTween = DOTween
                .To(() => ScrollView.horizontalNormalizedPosition,
                    value => { ScrollView.horizontalNormalizedPosition = value; }, SlidePositionCenter, TweenTime)
                .Play();
        }

        /// <summary>
        /// Coroutine behind the automatic slide; the timer keeps counting only while nothing is
        /// pressed, no tween plays and more than one banner exists, and any of those resets it to
        /// zero.
        /// </summary>
        private IEnumerator StartSlideTimer(IObserver<Unit> observer, CancellationToken cancel)
        {
            while (!cancel.IsCancellationRequested)
            {
                _slideTimer = !IsOperation() && CanSlide() ? _slideTimer + Time.deltaTime : 0.0f;
                if (_slideTimer >= SlideInterval)
                {
                    _slideTimer = 0.0f;

                    observer.OnNext(Unit.Default);
                }

                yield return null;
            }
        }

        /// <summary>
        /// Maps a release position to a slide; with DistanceFromCenterToSlide 0.2, 0.75 gives
        /// amount 0.25 and Left (next banner), 0.3 gives -0.2 and Center, and 0.25 gives Right.
        /// </summary>
        private SlideDirection ScrollPositionToSlideDirection(float horizontalNormalizedPosition)
        {
            float amount = horizontalNormalizedPosition - SlidePositionCenter;
            if (Mathf.Abs(amount) > DistanceFromCenterToSlide)
                return amount > 0.0f ? SlideDirection.Left : SlideDirection.Right;
            else
                return SlideDirection.Center;
        }

        /// <summary>
        /// Left subtracts and Right adds half a view, which matches the three images shifting by
        /// one slot when MoveBannerIndex runs just after.
        /// </summary>
        private float SlideDirectionToSlidePosition(SlideDirection direction)
        {
            switch (direction)
            {
                case SlideDirection.Left:
                    return ScrollView.horizontalNormalizedPosition - SlidePositionCenter;
                case SlideDirection.Right:
                    return ScrollView.horizontalNormalizedPosition + SlidePositionCenter;
                default:
                    return ScrollView.horizontalNormalizedPosition;
            }
        }

        private void UpdateBanner(int bannerIndex)
        {
            if (_bannerSprites.Value.Length <= 0) return;

            // Neighbours go through GetLoopIndex so the first banner shows the last one on its
            // left and the last banner shows the first on its right.
            SlideImages[0].sprite = _bannerSprites.Value[GetLoopIndex(bannerIndex - 1)];
            SlideImages[1].sprite = _bannerSprites.Value[bannerIndex];
            SlideImages[2].sprite = _bannerSprites.Value[GetLoopIndex(bannerIndex + 1)];

            var index = 0;
            _iconList.Foreach(iconView =>
            {
                if (index++ == _bannerIndex.Value)
                {
                    iconView.Select();
                }
                else
                {
                    iconView.NotSelect();
                }
            });
        }

        private void SetActiveBannerImages(bool isActive)
        {
            foreach (var image in SlideImages) image.gameObject.SetActive(isActive);
        }

        private void SetActiveButtons(bool isActive)
        {
            PreviousButton.gameObject.SetActive(isActive);
            NextButton.gameObject.SetActive(isActive);
        }

        private void MoveBannerIndex(SlideDirection direction)
        {
            switch (direction)
            {
                case SlideDirection.Left:
                    _bannerIndex.Value = GetLoopIndex(_bannerIndex.Value + 1);
                    break;
                case SlideDirection.Right:
                    _bannerIndex.Value = GetLoopIndex(_bannerIndex.Value - 1);
                    break;
            }
        }

        /// <summary>
        /// Wraps only one step past either end; with three banners, -1 gives 2 and 3 gives 0, which
        /// covers the ±1 moves made here.
        /// </summary>
        private int GetLoopIndex(int index)
        {
            if (index < 0) return _bannerSprites.Value.Length - 1;
            if (_bannerSprites.Value.Length <= index) return 0;

            return index;
        }

        /// <summary>
        /// True while the user holds the banner or a slide tween is still moving; buttons and the
        /// timer are ignored during that time.
        /// </summary>
        private bool IsOperation()
        {
            return _isPressed.Value || _currentTween.IsPlaying();
        }

        private bool CanSlide()
        {
            return _bannerSprites.Value.Length > 1;
        }

        private void OnUpdateBannerImages(Sprite[] sprites)
        {
            // The previous and next buttons appear only when there is more than one banner, and
            // the slide images are hidden when there are none.
            SetActiveButtons(CanSlide());
            SetActiveBannerImages(sprites.Length > 0);

            if (sprites.Length > 0) return;

            var index = Mathf.Clamp(_bannerIndex.Value, 0, sprites.Length - 1);
            _bannerIndex.SetValueAndForceNotify(index);
        }

        private void InitializeProperties()
        {
            _isInteractable = _bannerSprites.Select(sprites => sprites.Length > 0).ToReadOnlyReactiveProperty().AddTo(this);
            // Switches to true on a pointer down on the scroll view while banners exist, then to
            // false on the next left mouse-button release anywhere, and repeats that pair for as
            // long as the object lives.
            _isPressed = Observable.Concat(
                ScrollView.OnPointerDownAsObservable().Where(_ => _isInteractable.Value).Take(1).Select(_ => true),
                gameObject.UpdateAsObservable().Where(_ => Input.GetMouseButtonUp(0)).Take(1).Select(_ => false)
            )
            .RepeatSafe()
            .ToReadOnlyReactiveProperty()
            .AddTo(this);
        }

        private void InitializeBannerClickOperation()
        {
            // A new press stops any running slide where it is, so the user can grab a banner
            // mid-tween.
            _isPressed.Where(isPressed => isPressed).Subscribe(_ => { _currentTween.Kill(false); }).AddTo(this);

            // Counts a press as a click only when its release comes before any drag event, and
            // then emits the banner index read at release time.
            _isPressed
                .Where(isPressed => isPressed)
                .SelectMany(_ =>
                    _isPressed.Where(isPressed => !isPressed).Take(1).Select(isPressed => _bannerIndex.Value)
                        .TakeUntil(ScrollView.OnDragAsObservable()))
                .RepeatSafe()
                .Subscribe(_onClickBannerSubject)
                .AddTo(this);
        }

        private void InitializeSlideOperation()
        {
            // Every release is checked against the swipe threshold, so a release near the center
            // yields Center and Slide only resets the position.
            IObservable<SlideDirection> onClickUpdateDirection = _isPressed.Where(isPressed => !isPressed)
                .Select(_ => ScrollView.horizontalNormalizedPosition)
                .Select(ScrollPositionToSlideDirection);

            // Automatic slides always advance to the next banner.
            IObservable<SlideDirection>
                onToggleAutoDirection = Observable.FromCoroutine<Unit>(StartSlideTimer).Select(x => SlideDirection.Left);

            // The previous button maps to Right, which moves the index down by one.
            IObservable<SlideDirection> onClickDirection =
                PreviousButton.OnClickAsObservable().Where(_ => !IsOperation()).Select(_ => SlideDirection.Right);

            IObservable<SlideDirection> onClickNext = NextButton.OnClickAsObservable().Where(_ => !IsOperation())
                .Select(_ => SlideDirection.Left);

            Observable.Merge(onClickUpdateDirection, onToggleAutoDirection, onClickDirection, onClickNext).Subscribe(Slide).AddTo(this);
        }

        private void InitializeUpdateBannerOperation()
        {
            // Both properties replay their current value on subscribe, so the images and icons are
            // drawn right away for the sprites just loaded.
            _bannerSprites.Subscribe(OnUpdateBannerImages).AddTo(this);

            _bannerIndex.Subscribe(UpdateBanner).AddTo(this);
        }

        private void Awake()
        {
            // A placeholder tween so IsOperation and Kill have a non-null tween before the first
            // slide.
            _currentTween = DOTween.Sequence();
            _bannerIndex = new ReactiveProperty<int>();
            _bannerSprites = new ReactiveProperty<Sprite[]>(new Sprite[0]);

            _onClickBannerSubject = new Subject<int>();
        }

        private void Start()
        {
            _viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);
        }
    }
}
