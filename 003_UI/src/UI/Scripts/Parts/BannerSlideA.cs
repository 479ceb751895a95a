/*
 * Runs a looping banner carousel on a horizontal ScrollRect with three images showing the
 * previous, current and next banner, plus one page icon per loaded banner. Bind stores a view
 * model, and Start reacts to each non-null one by loading every banner ID. Once all loads finish,
 * it wires the press, slide, redraw and click streams in that order. Swipe release, an idle timer
 * and the two buttons all feed Slide, which jumps the scroll position by half a view and shifts
 * the index so the picture looks unchanged, then tweens back to the center. A press followed by a
 * release with no drag in between reports the current index as a banner click.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.Parts.MyPage;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;
using Unit = UniRx.Unit;

namespace UI.Scripts.Parts
{
	public class BannerSlideA : MonoBehaviour
	{
		/// <summary>
		/// Normalized scroll position at which the middle one of the three slide images fills the
		/// view.
		/// </summary>
		private const float SlidePositionCenter = 0.5f;

	    [SerializeField]
	    [Header("時間でスライドさせる間隔(秒)")]
	    private float SlideInterval;

	    [SerializeField]
	    [Header("スライドする時間(秒)")]
	    private float TweenTime;

	    /// <summary>
	    /// How far from the center the released scroll position must be to count as a swipe; with
	    /// 0.2, a release at 0.75 slides to the next banner while a release at 0.6 eases back to
	    /// the center.
	    /// </summary>
	    [SerializeField]
	    [Range(0f, 0.5f)]
	    [Header("どれくらいスワイプすればスライド開始するか(0f ~ 0.5f)")]
	    private float DistanceFromCenterToSlide;

	    [SerializeField]
	    private ScrollRect ScrollView;

	    [SerializeField]
	    private Button PreviousButton;

	    [SerializeField]
	    private Button NextButton;

	    /// <summary>
	    /// Three images are indexed: 0 shows the previous banner, 1 the current one and 2 the next,
	    /// all filled by UpdateBanner.
	    /// </summary>
	    [SerializeField]
	    private Image[] SlideImages;
	    
        [SerializeField]
        private GameObject _iconBase;
        
        [SerializeField]
        private MyPageCurrentPageBlankIconView _iconView;

        /// <summary>
        /// Written by Bind and observed from Start, so a view model bound before Start still gets
        /// picked up.
        /// </summary>
        private ReactiveProperty<IBannerSlideAViewModel> _viewModel = new ReactiveProperty<IBannerSlideAViewModel>();

        /// <summary>
        /// Holds one icon per successfully loaded banner, in the order the loads completed;
        /// UpdateBanner selects the icon at the current index.
        /// </summary>
        private readonly List<MyPageCurrentPageBlankIconView> _iconList = new List<MyPageCurrentPageBlankIconView>();

	    private ReactiveProperty<Sprite[]> _bannerSprites;

	    private ReactiveProperty<int> _bannerIndex;

	    /// <summary>
	    /// True from a pointer down on the scroll view while banners exist, until the next left
	    /// mouse button release seen anywhere.
	    /// </summary>
	    private IReadOnlyReactiveProperty<bool> _isPressed;

	    private IReadOnlyReactiveProperty<bool> _isInteractable;

	    private Subject<int> _onClickBannerSubject;

	    private Tween _currentTween;

	    /// <summary>
	    /// Seconds of uninterrupted idle time, accumulated by StartSlideTimer.
	    /// </summary>
	    private float _slideTimer;

	    public void Bind(IBannerSlideAViewModel viewModel)
	    {
		    _viewModel.Value = viewModel;
	    }

	    private void Initialize(IBannerSlideAViewModel viewModel)
	    {
		    // Counts successful loads so that only the first loaded banner's icon starts out
		    // selected.
		    var index = 0;
            var listSpriteDownload = new List<IObservable<Sprite>>();
		    viewModel.LoadBannerIDList.ForEach(x =>
		    {
			    // Observable.Create defers the load until WhenAll subscribes; a failed load logs
			    // and emits null instead of an error, so one bad ID does not stop WhenAll from
			    // emitting.
			    var spriteObservable = Observable.Create<Sprite>(observer => BannerLoader.Load(x).Subscribe(sprite =>
				    {
					    var icon = Instantiate(_iconView, _iconBase.transform, false);

					    icon.Bind(index == 0);
					    index++;
					    _iconList.Add(icon);
					    observer.OnNext(sprite);
					    observer.OnCompleted();
				    }, ex =>
				    {
					    Debug.LogError("リソースID:" + x + " のバナーが取得できませんでした。");
					    observer.OnNext(null);
					    observer.OnCompleted();
				    }));
			    
			    listSpriteDownload.Add(spriteObservable);
		    });

		    Observable.WhenAll(listSpriteDownload)
			    .Subscribe(sprites =>
			    {
				    // Failed banners are dropped here and created no icon, so the sprite count and
				    // the icon count stay equal.
				    _bannerSprites.Value = sprites.Where(x => x != null).ToArray();
				    // InitializeProperties must run first because the later setups read _isPressed
				    // and _isInteractable.
				    InitializeProperties();
				    InitializeSlideOperation();
				    InitializeUpdateBannerOperation();
				    InitializeBannerClickOperation();

				    _bannerIndex.Value = 0;
				    // Swiping is enabled only when there is another banner to slide to.
				    ScrollView.horizontal = _bannerSprites.Value.Length > 1;
			    })
			    .AddTo(this);

		    // This subscription is made at once, but clicks only arrive after
		    // InitializeBannerClickOperation has run following the loads.
		    OnClickBannerAsObservable()
			    .Subscribe(listNumber =>
			    {
				    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
				    viewModel.OnClickBanner(listNumber);
			    })
			    .AddTo(this);
	    }

	    public IObservable<int> OnClickBannerAsObservable()
        {
            return _onClickBannerSubject;
        }

        private void Slide(SlideDirection direction)
        {
            if (_bannerSprites.Value.Length <= 1)
            {
                return;
            }

            // Going Left from rest, position 0.5 jumps to 0.0, showing the left image;
            // MoveBannerIndex then redraws so the left image holds the old current banner, and the
            // tween to 0.5 reveals the next one. A swipe released at 0.8 becomes 0.3 the same way,
            // while Center keeps both position and index and only eases back.
            ScrollView.horizontalNormalizedPosition = SlideDirectionToSlidePosition(direction);
            MoveBannerIndex(direction);

            _currentTween = DOTween.To(() => ScrollView.horizontalNormalizedPosition, 
                value => ScrollView.horizontalNormalizedPosition = value, SlidePositionCenter, TweenTime).Play();
        }

	    private IEnumerator StartSlideTimer(IObserver<Unit> observer, UniRx.CancellationToken cancel)
	    {
		    while (!cancel.IsCancellationRequested)
		    {
			    // The timer resets every frame while pressed, while a tween plays, or with fewer
			    // than two banners, so only uninterrupted idle time counts; with SlideInterval 5,
			    // a slide fires after 5 idle seconds and the count restarts.
			    _slideTimer = (IsOperation() || !CanSlide()) ? 0f : _slideTimer + Time.deltaTime;
			    if (_slideTimer >= SlideInterval)
			    {
				    _slideTimer = 0f;
				    observer.OnNext(Unit.Default);
			    }

			    yield return null;
		    }
	    }
	    
        private SlideDirection ScrollPositionToSlideDirection(float horizontalNormalizedPosition)
        {
            var offsetFromCenter = horizontalNormalizedPosition - SlidePositionCenter;
            if (Mathf.Abs(offsetFromCenter) > DistanceFromCenterToSlide)
            {
                // A position past the center means the view was dragged toward the next image;
                // Left makes MoveBannerIndex advance the index.
                return offsetFromCenter > 0 ? SlideDirection.Left : SlideDirection.Right;
            }

            return SlideDirection.Center;
        }

	    /// <summary>
	    /// Shifts the position by half a view so that, once MoveBannerIndex has redrawn the
	    /// sprites, the visible picture is the same as before the jump.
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
            if (_bannerSprites.Value.Length <= 0)
            {
                return;
            }

            // Neighbour indices wrap around: with 3 banners and index 0, the left image shows
            // banner 2 and the right image shows banner 1.
            SlideImages[0].sprite = _bannerSprites.Value[GetLoopIndex(bannerIndex - 1)];
            SlideImages[1].sprite = _bannerSprites.Value[bannerIndex];
            SlideImages[2].sprite = _bannerSprites.Value[GetLoopIndex(bannerIndex + 1)];
            
            var index = 0;
            // Selects the icon whose position matches the current index and deselects all the
            // others.
            _iconList.Foreach(iconView =>
            {
	            if (index++ != _bannerIndex.Value)
	            {
		            iconView.NotSelect();
		            return;
	            }
	            iconView.Select();
            });
        }
        
	    private void SetActiveBannerImages(bool isActive)
        {
            SlideImages.ToList().ForEach(image => image.gameObject.SetActive(isActive));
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
	    /// Wraps by one step only: with a length of 3, -1 gives 2 and 3 gives 0, while in-range
	    /// values are returned as they are.
	    /// </summary>
	    private int GetLoopIndex(int index)
	    {
		    if (index < 0)
		    {
			    return _bannerSprites.Value.Length - 1;
		    }

		    return _bannerSprites.Value.Length > index ? index : 0;
	    }

	    private bool IsOperation()
	    {
		    return _isPressed.Value || _currentTween.IsPlaying();
	    }

	    private bool CanSlide()
	    {
		    return _bannerSprites.Value.Length > 1;
	    }

	    /// <summary>
	    /// Runs for each new sprite array: the buttons appear only with two or more banners, and
	    /// the images only with at least one.
	    /// </summary>
	    private void OnUpdateBannerImages(Sprite[] sprites)
        {
            SetActiveButtons(CanSlide());
            SetActiveBannerImages(sprites.Length > 0);

            if (sprites.Length <= 0)
            {
                // With no banners, the index is re-sent with forced notification; UpdateBanner
                // then returns early on the empty array.
                var index = Mathf.Clamp(_bannerIndex.Value, 0, sprites.Length - 1);
                _bannerIndex.SetValueAndForceNotify(index);
            }
        }

        private void InitializeProperties()
        {
            _isInteractable = _bannerSprites
                .Select(sprites => sprites.Length > 0)
                .ToReadOnlyReactiveProperty()
                .AddTo(this);

            // Each cycle waits for one pointer down while interactable (emitting true), then for
            // one left mouse release polled in Update (emitting false); RepeatSafe restarts the
            // pair.
            _isPressed = ScrollView.OnPointerDownAsObservable()
                .Where(_ => _isInteractable.Value)
                .Take(1)
                .Select(_ => true)
                .Concat(gameObject.UpdateAsObservable().Where(_ => Input.GetMouseButtonUp(0)).Take(1).Select(_ => false))
                .RepeatSafe()
                .ToReadOnlyReactiveProperty()
                .AddTo(this);
        }

        private void InitializeBannerClickOperation()
        {
            // A press stops any running slide where it is, so the position at release decides the
            // next move.
            _isPressed.Where(isPressed => isPressed)
                .Subscribe(_ => _currentTween.Kill())
                .AddTo(this);
            
            // Each press waits for its release and emits the index shown at that moment, unless a
            // drag comes first. A tap therefore both reports a click and, through endScroll, eases
            // back to the center.
            _isPressed.Where(isPressed => isPressed)
                .SelectMany(_ => _isPressed.Where(isPressed => !isPressed)
				                .Take(1)
                                .Select(isPressed => _bannerIndex.Value)
                                .TakeUntil(ScrollView.OnDragAsObservable()))
                .RepeatSafe()
                .Subscribe(_onClickBannerSubject)
                .AddTo(this);
        }

        private void InitializeSlideOperation()
        {
            // On release the scroll position picks the direction: a swipe that went far enough
            // slides, and anything shorter gives Center, which eases back.
            var endScroll = _isPressed.Where(isPressed => !isPressed)
                .Select(_ => ScrollView.horizontalNormalizedPosition)
                .Select(ScrollPositionToSlideDirection);
	        
	        var autoSlide = Observable.FromCoroutine<Unit>((observer, cancel) => StartSlideTimer(observer, cancel))
		        .Select(x => SlideDirection.Left);
	        
	        // Previous moves the content Right and lowers the index; both buttons are ignored
	        // while the banner is pressed or a slide is playing.
	        var previousButtonSlide = PreviousButton.OnClickAsObservable()
		        .Where(_ => !IsOperation())
		        .Select(_ => SlideDirection.Right);
	        
	        var nextButtonSlide = NextButton.OnClickAsObservable()
		        .Where(_ => !IsOperation())
		        .Select(_ => SlideDirection.Left);

	        Observable.Merge(endScroll, autoSlide, previousButtonSlide, nextButtonSlide)
                .Subscribe(Slide)
                .AddTo(this);
        }

        private void InitializeUpdateBannerOperation()
        {
	        _bannerSprites.Subscribe(OnUpdateBannerImages)
		        .AddTo(this);
	        
            _bannerIndex
                .Subscribe(UpdateBanner)
                .AddTo(this);
        }

        private void Awake()
        {
	        // A placeholder tween, so IsOperation and Kill have a target before the first slide.
	        _currentTween = DOTween.Sequence();
	        _bannerIndex = new ReactiveProperty<int>();
	        _bannerSprites = new ReactiveProperty<Sprite[]>(new Sprite[0]);
	        _onClickBannerSubject = new Subject<int>();
        }

        private void Start()
        {
	        _viewModel
		        .Where(x => x != null)
		        .Subscribe(Initialize)
		        .AddTo(this);
        }

        private enum SlideDirection
	    {
		    Center = 0,
		    Left,
		    Right,
	    }
	}
}
