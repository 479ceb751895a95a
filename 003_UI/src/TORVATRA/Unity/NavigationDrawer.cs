/*
 * Runs a side menu that slides in from the left or right screen edge. It opens from the menu
 * button or, in swipe mode, by dragging draggableRect, and closes when the glass pane is tapped or
 * the menu is dragged back. Awake wires the drag stream and the menu buttons. Start shows a
 * one-time swipe hint, waits until layout widths are nonzero, parks the menu off-screen through
 * InitLayout and fills the recommended game buttons. SlideIn and SlideOut share _slideAnimation
 * and _isSlideAnimating, so each new slide cancels the running one and drag input is ignored
 * mid-animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TORVATRA.Unity.Utils;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TORVATRA.Unity
{
    public class NavigationDrawer : MonoBehaviour
    {
        /// <summary>
        /// Which screen edge the menu enters from; IsSlideInLeftAnimation throws for any value
        /// other than these two.
        /// </summary>
        public enum AnimationType
        {
            SlideInLeft,
            SlideInRight,
        }

        /// <summary>
        /// Swipe enables dragging and the swipe hint; MenuButton shows menuButton instead, and the
        /// drag handlers then return early.
        /// </summary>
        public enum LaunchType
        {
            Swipe,
            MenuButton,
        }

        public AnimationType animationType = AnimationType.SlideInLeft;
        public LaunchType launchType = LaunchType.Swipe;
        /// <summary>
        /// The sliding panel: its anchoredPosition.x runs from -width (hidden) to 0 (open) when
        /// entering from the left, or from +width to 0 from the right.
        /// </summary>
        public RectTransform menuList;
        public Button menuButton;
        /// <summary>
        /// Drag target whose drag events move menuList; InitLayout pins it to the side opposite the
        /// menu's anchor.
        /// </summary>
        public RectTransform draggableRect;
        /// <summary>
        /// Overlay that blocks raycasts while the menu is open or being dragged; its Button click
        /// closes the menu, and InitLayout turns the blocking off.
        /// </summary>
        public CanvasGroup glassPane;
        /// <summary>
        /// Hint images for each side; ShowSwipeNavigation fades the one matching animationType.
        /// </summary>
        public Image swipeNavigationLeft;
        public Image swipeNavigationRight;
        public Button gameStoreButton;
        public Button chargePointsButton;
        public Button myGamesButton;
        public Button communityButton;
        public Button settingsButton;
        public Button tosButton;
        public Button inquiryButton;
        public Button informationButton;
        public GameObject recommendedGamesSectionHeader;
        /// <summary>
        /// Filled in list order from the recommended games; buttons beyond the number of games are
        /// hidden.
        /// </summary>
        public List<Button> recommendedGameButtons;

        /// <summary>
        /// PlayerPrefs key set to 1 once the hint starts; any nonzero value stops Start from
        /// showing the hint again.
        /// </summary>
        private const string PrefKeyHasSwipeNavigationBeenShown = "TORVATRA.Unity.NavigationDrawer.HasSwipeNavigationBeenShown";

        /// <summary>
        /// Cached scene instance used by the static entry point, refreshed through the instance
        /// property.
        /// </summary>
        private static NavigationDrawer _instance;

        /// <summary>
        /// Easing duration for a full-width slide and for each hint fade; partial slides scale it
        /// by the fraction of width left to travel.
        /// </summary>
        private const float AnimationDuration = 0.3f;
        /// <summary>
        /// Snap distance: a menu within this many anchored units of its target is snapped there
        /// instead of animated, and InitLayout offsets draggableRect by it. For example, entering
        /// from the left with x at -2 snaps straight to 0.
        /// </summary>
        private const float SlideAnimationPositionThreshold = 3.6f;

        /// <summary>
        /// Subscription of the running slide; it starts as Disposable.Empty, so the first Dispose
        /// does nothing.
        /// </summary>
        private IDisposable _slideAnimation = Disposable.Empty;
        /// <summary>
        /// True while a slide eases; the drag stream drops events meanwhile so dragging does not
        /// fight the animation.
        /// </summary>
        private bool _isSlideAnimating;
        /// <summary>
        /// Null until the first profile lookup; a cached false skips later lookups, while true is
        /// looked up again on each gated click.
        /// </summary>
        private bool? _isGuest;
        /// <summary>
        /// Emitting ends the drag gesture in progress through TakeUntil; each fixed menu button
        /// fires it before opening its view.
        /// </summary>
        private readonly Subject<Unit> _stopDraggingSubject = new Subject<Unit>();

        /// <summary>
        /// Shows the swipe hint: fades it in, holds for 3.6 seconds, then fades it out and
        /// deactivates it. Does nothing outside swipe mode and throws if the scene has no
        /// NavigationDrawer.
        /// </summary>
        public static void ShowSwipeNavigation()
        {
            if (instance.launchType != LaunchType.Swipe)
            {
                return;
            }

            // The flag is written before the animation runs, so the hint counts as shown even if
            // interrupted; OnDestroy saves it.
            PlayerPrefs.SetInt(PrefKeyHasSwipeNavigationBeenShown, 1);

            var swipeNavigation =
                instance.IsSlideInLeftAnimation() ? instance.swipeNavigationLeft : instance.swipeNavigationRight;
            // Activated before subscribing, because UpdateAsObservable only ticks while the object
            // is active.
            swipeNavigation.gameObject.SetActive(true);

            var fadeIn = swipeNavigation.gameObject.UpdateAsObservable()
                .QuadEaseOut(0, 1, AnimationDuration)
                .Do(x =>
                    {
                        var color = swipeNavigation.color;
                        color.a = x;
                        swipeNavigation.color = color;
                    },
                    () =>
                    {
                        // On completion alpha is pinned to exactly 1, whatever the last eased
                        // frame produced.
                        var color = swipeNavigation.color;
                        color.a = 1;
                        swipeNavigation.color = color;
                    });
            // Emits a single 0f after 3.6 seconds so it matches the float type of the fades;
            // Concat subscribes to it only after fade-in completes, so the hold starts then.
            var wait = Observable.Defer(() => Observable.Timer(
                    TimeSpan.FromSeconds(3.6),
                    Scheduler.DefaultSchedulers.TimeBasedOperations)
                .Select(_ => 0f));
            var fadeOut = swipeNavigation.gameObject.UpdateAsObservable()
                .QuadEaseIn(1, -1, AnimationDuration)
                .Do(x =>
                    {
                        var color = swipeNavigation.color;
                        color.a = x;
                        swipeNavigation.color = color;
                    },
                    () =>
                    {
                        var color = swipeNavigation.color;
                        color.a = 0;
                        swipeNavigation.color = color;
                        swipeNavigation.gameObject.SetActive(false);
                    });

            // Runs the three stages in order; Finally hides the hint even if the sequence ends by
            // error.
            Observable.Concat(fadeIn, wait, fadeOut)
                .Finally(() => { swipeNavigation.gameObject.SetActive(false);})
                .Subscribe();
        }

        /// <summary>
        /// Finds the drawer lazily and finds it again when the cached one was destroyed, since
        /// Unity's overloaded null check treats destroyed objects as null.
        /// </summary>
        private static NavigationDrawer instance
        {
            get
            {
                if (_instance == null || _instance.gameObject == null)
                {
                    _instance = FindObjectOfType<NavigationDrawer>();
                }

                if (_instance == null)
                {
                    throw new InvalidOperationException("'Navigation Drawer' not found in the scene");
                }

                return _instance;
            }
        }

        // Use this for initialization
        void Awake()
        {
            // The menu button is visible only in MenuButton mode, though its click handler is
            // wired either way.
            menuButton.gameObject.SetActive(launchType == LaunchType.MenuButton);

            menuButton.OnClickAsObservable().Subscribe(_ => SlideIn());

            glassPane.GetComponent<Button>().OnClickAsObservable().Subscribe(_ => SlideOut());

            var draggable = draggableRect.GetComponent<Selectable>();

            // One subscription per drag gesture: it moves the menu with the pointer until the drag
            // ends or _stopDraggingSubject fires, then settles the menu open or closed.
            // RepeatUntilDestroy resubscribes for the next gesture while draggableRect exists.
            draggable.OnDragAsObservable()
                .Where(_ => !_isSlideAnimating)
                .TakeUntil(draggable.OnEndDragAsObservable())
                .TakeUntil(_stopDraggingSubject)
                .Do(pointer =>
                {
                    // In MenuButton mode drags are observed but move nothing.
                    if (launchType != LaunchType.Swipe)
                    {
                        return;
                    }

                    // Blocks input behind the menu as soon as it is being dragged.
                    glassPane.blocksRaycasts = true;

                    // Moves by the raw pointer delta, then clamps in anchored space below.
                    var position = menuList.position;
                    position.x += pointer.delta.x;
                    menuList.position = position;

                    var anchoredPosition = menuList.anchoredPosition;
                    // Clamps between the open and hidden positions: [-width, 0] from the left, [0,
                    // width] from the right.
                    if (IsSlideInLeftAnimation())
                    {
                        if (anchoredPosition.x > 0f)
                        {
                            anchoredPosition.x = 0f;
                        }
                        else if (anchoredPosition.x < -menuList.sizeDelta.x)
                        {
                            anchoredPosition.x = -menuList.sizeDelta.x;
                        }
                    }
                    else
                    {
                        if (anchoredPosition.x < 0f)
                        {
                            anchoredPosition.x = 0f;
                        }
                        else if (anchoredPosition.x > menuList.sizeDelta.x)
                        {
                            anchoredPosition.x = menuList.sizeDelta.x;
                        }
                    }

                    menuList.anchoredPosition = anchoredPosition;
                })
                .Select(pointer => pointer.delta.x / Time.deltaTime)
                .Buffer(5, 1)
                .LastOrDefault()
                .Do(buff =>
                {
                    if (launchType != LaunchType.Swipe)
                    {
                        return;
                    }

                    // -1 means a leftward fling, 1 a rightward one, and 0 undecided. Each sample
                    // is the pointer delta divided by Time.deltaTime, so 10 units in a 0.016 s
                    // frame gives 625, which passes the 480 threshold.
                    var velocityStatus = 0;
                    // buff is null when the gesture ended without a drag event, such as when
                    // _stopDraggingSubject fires, because LastOrDefault then yields the default.
                    if (buff != null)
                    {
                        // Buffer(5, 1) groups the velocity samples, and LastOrDefault keeps the
                        // final group, whose average decides the fling.
                        var velocity = buff.FloatAverage();
                        if (velocity < -480f)
                        {
                            velocityStatus = -1;
                        }

                        if (velocity > 480f)
                        {
                            velocityStatus = 1;
                        }
                    }

                    // Without a clear fling the menu settles toward the nearer state: with width
                    // 600 entering from the left, x at -350 is past -300, giving -1 and closing.
                    if (velocityStatus == 0)
                    {
                        if (IsSlideInLeftAnimation())
                        {
                            velocityStatus = menuList.anchoredPosition.x < -menuList.sizeDelta.x / 2f ? -1 : 1;
                        }
                        else
                        {
                            velocityStatus = menuList.anchoredPosition.x > menuList.sizeDelta.x / 2f ? 1 : -1;
                        }
                    }

                    // A negative status closes a left menu but opens a right one; a positive
                    // status does the reverse.
                    if (velocityStatus < 0)
                    {
                        if (IsSlideInLeftAnimation())
                        {
                            SlideOut();
                        }
                        else
                        {
                            SlideIn();
                        }
                    }
                    else if (velocityStatus > 0)
                    {
                        if (IsSlideInLeftAnimation())
                        {
                            SlideIn();
                        }
                        else
                        {
                            SlideOut();
                        }
                    }
                })
                .RepeatUntilDestroy(draggableRect.gameObject)
                .Subscribe();

            // ThrottleFirst drops further clicks for one second after one is handled.
            gameStoreButton.OnClickAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .Subscribe(_ =>
                {
                    _stopDraggingSubject.OnNext(Unit.Default);
                    SdkPlugin.OpenGameStore();
                });

            // Guest-gated button: First takes one click and the guest lookup runs. CatchIgnore
            // swallows a failed lookup, and RepeatUntilDestroy re-arms the button, so clicks made
            // while a lookup is pending are ignored. Guests get the upgrade dialog instead of the
            // view.
            chargePointsButton.OnClickAsObservable()
                .First()
                .SelectMany(GetGuestPlayStateAsObservable())
                .CatchIgnore()
                .RepeatUntilDestroy(this)
                .Subscribe(x =>
                {
                    _stopDraggingSubject.OnNext(Unit.Default);
                    if (x)
                    {
                        SdkPlugin.OpenUpgradeDialogForGuest();
                    }
                    else
                    {
                        SdkPlugin.OpenChargePointViewAsObservable().Subscribe();
                    }
                });

            // Same guest gating as the points button, opening the player's games.
            myGamesButton.OnClickAsObservable()
                .First()
                .SelectMany(GetGuestPlayStateAsObservable())
                .CatchIgnore()
                .RepeatUntilDestroy(this)
                .Subscribe(x =>
                {
                    _stopDraggingSubject.OnNext(Unit.Default);
                    if (x)
                    {
                        SdkPlugin.OpenUpgradeDialogForGuest();
                    }
                    else
                    {
                        SdkPlugin.OpenMyGames();
                    }
                });

            communityButton.OnClickAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .Subscribe(_ =>
                {
                    _stopDraggingSubject.OnNext(Unit.Default);
                    SdkPlugin.OpenCommunity();
                });

            // Same guest gating, opening settings.
            settingsButton.OnClickAsObservable()
                .First()
                .SelectMany(GetGuestPlayStateAsObservable())
                .CatchIgnore()
                .RepeatUntilDestroy(this)
                .Subscribe(x =>
                {
                    _stopDraggingSubject.OnNext(Unit.Default);
                    if (x)
                    {
                        SdkPlugin.OpenUpgradeDialogForGuest();
                    }
                    else
                    {
                        SdkPlugin.OpenSettingsViewAsObservable().Subscribe();
                    }
                });

            tosButton.OnClickAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .Subscribe(_ =>
                {
                    _stopDraggingSubject.OnNext(Unit.Default);
                    SdkPlugin.OpenTermsOfServiceView();
                });

            // Same guest gating, opening the inquiry view.
            inquiryButton.OnClickAsObservable()
                .First()
                .SelectMany(GetGuestPlayStateAsObservable())
                .CatchIgnore()
                .RepeatUntilDestroy(this)
                .Subscribe(x =>
                {
                    _stopDraggingSubject.OnNext(Unit.Default);
                    if (x)
                    {
                        SdkPlugin.OpenUpgradeDialogForGuest();
                    }
                    else
                    {
                        SdkPlugin.OpenInquiryViewAsObservable().Subscribe();
                    }
                });

            informationButton.OnClickAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .Subscribe(_ =>
                {
                    _stopDraggingSubject.OnNext(Unit.Default);
                    SdkPlugin.OpenInfomation();
                });

            // init state
            var community = SdkPlugin.communityInfo;
            // The community button is disabled when the community is unavailable and relabeled
            // with its title when available.
            communityButton.interactable = community.available;
            if (community.available)
            {
                updateCommunityButtonLabel(community.title);
            }
        }

        /// <summary>
        /// Sets the text of a child named "Text"; does nothing if the button or that child is
        /// missing.
        /// </summary>
        private void updateCommunityButtonLabel(string label){
            if (communityButton != null)
            {
                var textTf = communityButton.transform.Find("Text");
                if (textTf != null)
                {
                    var txt = textTf.GetComponent<Text>();
                    txt.text = label;
                }
            }
        }

        /// <summary>
        /// Runs as a coroutine so it can wait frames for layout before positioning the menu.
        /// </summary>
        IEnumerator Start()
        {
            if (!HasSwipeNavigationBeenShown())
            {
                ShowSwipeNavigation();
            }

            // Widths can still be zero in the first frames. InitLayout positions by width and the
            // slides divide by it, so this waits until both rects are wider than zero.
            while (menuList.sizeDelta.x <= float.Epsilon || draggableRect.sizeDelta.x <= float.Epsilon)
            {
                yield return null;
            }

            InitLayout();
            
            // Retry resubscribes on failure, and CatchIgnore then drops the error, leaving the
            // buttons as authored.
            SdkPlugin.nativeBridge.GetRecommendedGamesAsObservable()
                .Retry(3)
                .CatchIgnore()
                .Subscribe(games =>
                {
                    // The section header shows only when at least one game came back.
                    recommendedGamesSectionHeader.SetActive(games.Count > 0);
                    // Fills as many buttons as both lists allow, and extra games are ignored. game
                    // is declared inside the loop, so each click handler opens its own game's
                    // appId.
                    for (var i = 0; i < Math.Min(games.Count, recommendedGameButtons.Count); i++)
                    {
                        var game = games[i];
                        var button = recommendedGameButtons[i];
                        button.gameObject.SetActive(true);
                        button.GetComponentInChildren<Text>().text = game.title;
                        button.OnClickAsObservable()
                            .Subscribe(_ => { SdkPlugin.nativeBridge.OpenRecommendedGame(game.appId); });
                    }

                    // Hides the leftover buttons from index games.Count onward.
                    for (var i = games.Count; i < recommendedGameButtons.Count; i++)
                    {
                        var button = recommendedGameButtons[i];
                        button.gameObject.SetActive(false);
                    }
                });
        }

        private void OnDestroy()
        {
            // Writes PlayerPrefs to disk so the hint flag persists.
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Parks the menu fully off-screen at its edge, anchors draggableRect to the opposite side
        /// and stops the glass pane blocking input. SlideOut uses this as its end state.
        /// </summary>
        private void InitLayout()
        {
            // The menu is activated only while this object itself is active.
            if (gameObject.activeSelf)
            {
                menuList.gameObject.SetActive(true);
            }

            if (IsSlideInLeftAnimation())
            {
                menuList.anchorMin = new Vector2(0f, menuList.anchorMin.y);
                menuList.anchorMax = new Vector2(0f, menuList.anchorMax.y);
                menuList.pivot = new Vector2(0f, menuList.pivot.y);
                // Hidden position: one full width left of its left-edge anchor.
                menuList.anchoredPosition = new Vector2(-menuList.sizeDelta.x, menuList.anchoredPosition.y);
                draggableRect.anchorMin = new Vector2(1f, menuList.anchorMin.y);
                draggableRect.anchorMax = new Vector2(1f, menuList.anchorMax.y);
                draggableRect.pivot = new Vector2(1f, menuList.pivot.y);
                // draggableRect is pinned to the right side and offset by the snap distance.
                draggableRect.anchoredPosition = new Vector2(SlideAnimationPositionThreshold, menuList.anchoredPosition.y);
            }
            else
            {
                menuList.anchorMin = new Vector2(1f, menuList.anchorMin.y);
                menuList.anchorMax = new Vector2(1f, menuList.anchorMax.y);
                menuList.pivot = new Vector2(1f, menuList.pivot.y);
                // Hidden position mirrored: one full width right of its right-edge anchor.
                menuList.anchoredPosition = new Vector2(menuList.sizeDelta.x, menuList.anchoredPosition.y);
                draggableRect.anchorMin = new Vector2(0f, menuList.anchorMin.y);
                draggableRect.anchorMax = new Vector2(0f, menuList.anchorMax.y);
                draggableRect.pivot = new Vector2(0f, menuList.pivot.y);
                draggableRect.anchoredPosition = new Vector2(-SlideAnimationPositionThreshold, menuList.anchoredPosition.y);
            }

            glassPane.blocksRaycasts = false;
        }

        /// <summary>
        /// Opens the menu, animating only the remaining distance to 0.
        /// </summary>
        private void SlideIn()
        {
            // Cancelling the old slide skips its completion handler, so the flag is cleared here.
            _slideAnimation.Dispose();
            _isSlideAnimating = false;

            menuList.gameObject.SetActive(true);
            // Blocks input behind the menu from the start of the slide.
            glassPane.blocksRaycasts = true;

            float delta;
            if (IsSlideInLeftAnimation())
            {
                // Already within the snap distance of open, so it snaps rather than animates.
                if (menuList.anchoredPosition.x > -SlideAnimationPositionThreshold)
                {
                    menuList.anchoredPosition = new Vector2(0f, menuList.anchoredPosition.y);
                    return;
                }

                // Distance to the open position 0; both sides use the same formula because both
                // open at 0.
                delta = -menuList.anchoredPosition.x;
            }
            else
            {
                if (menuList.anchoredPosition.x < SlideAnimationPositionThreshold)
                {
                    menuList.anchoredPosition = new Vector2(0f, menuList.anchoredPosition.y);
                    return;
                }

                delta = -menuList.anchoredPosition.x;
            }

            // Duration scales with the fraction of width to travel: with width 600 and x at -300,
            // delta is 300 and the duration is 0.3 times 0.5, which is 0.15.
            var animationDuration = AnimationDuration * Mathf.Abs(delta / menuList.sizeDelta.x);
            _isSlideAnimating = true;
            // QuadEaseOut decelerates into the open position, and completion pins x to 0.
            _slideAnimation = menuList.gameObject.UpdateAsObservable()
                .QuadEaseOut(menuList.anchoredPosition, new Vector2(delta, 0f), animationDuration)
                .Subscribe(x =>
                    {
                        menuList.anchoredPosition = x;
                    },
                    () =>
                    {
                        menuList.anchoredPosition = new Vector2(0f, menuList.anchoredPosition.y);
                        _isSlideAnimating = false;
                    });
        }

        /// <summary>
        /// Closes the menu, animating the remaining distance to the hidden position.
        /// </summary>
        private void SlideOut()
        {
            _slideAnimation.Dispose();
            _isSlideAnimating = false;

            float delta;
            if (IsSlideInLeftAnimation())
            {
                // Already within the snap distance of hidden, so InitLayout resets the layout at
                // once.
                if (menuList.anchoredPosition.x < -menuList.sizeDelta.x + SlideAnimationPositionThreshold)
                {
                    InitLayout();
                    return;
                }

                // Distance to -width: with width 600 and the menu open at x 0, delta is -600,
                // which takes the full 0.3 duration.
                delta = -menuList.sizeDelta.x - menuList.anchoredPosition.x;
            }
            else
            {
                if (menuList.anchoredPosition.x > menuList.sizeDelta.x - SlideAnimationPositionThreshold)
                {
                    InitLayout();
                    return;
                }

                // Distance to +width when the menu enters from the right.
                delta = menuList.sizeDelta.x - menuList.anchoredPosition.x;
            }

            var animationDuration = AnimationDuration * Mathf.Abs(delta / menuList.sizeDelta.x);
            _isSlideAnimating = true;
            _slideAnimation = menuList.gameObject.UpdateAsObservable()
                .QuadEaseIn(menuList.anchoredPosition, new Vector2(delta, 0f), animationDuration)
                .Subscribe(x =>
                    {
                        menuList.anchoredPosition = x;
                    },
                    () =>
                    {
                        // Completion runs InitLayout, which hides the menu again and stops the
                        // glass pane blocking input.
                        InitLayout();
                        _isSlideAnimating = false;
                    });
        }

        private bool IsSlideInLeftAnimation()
        {
            switch (animationType)
            {
                case AnimationType.SlideInLeft:
                    return true;
                case AnimationType.SlideInRight:
                    return false;
                default:
                    throw new InvalidOperationException("invalid AnimationType");
            }
        }

        /// <summary>
        /// False while the key is missing, because it defaults to 0.
        /// </summary>
        private bool HasSwipeNavigationBeenShown()
        {
            return PlayerPrefs.GetInt(PrefKeyHasSwipeNavigationBeenShown, 0) != 0;
        }

        /// <summary>
        /// Cold observable telling whether the player is a guest; Defer reads _isGuest again on
        /// each subscription, so every gated click sees the latest cached value.
        /// </summary>
        private IObservable<bool> GetGuestPlayStateAsObservable()
        {
            return Observable.Defer(() =>
            {
                if (_isGuest == null || _isGuest.Value)
                {
                    // A profile grade of "1" counts as guest; the result returns to the main
                    // thread before it is cached and acted on.
                    return RestApiHelper.Request.GetMyProfile(null)
                        .Select(x => { return x.GetFirstEntry().grade == "1"; })
                        .ObserveOnMainThread()
                        .Do(x => _isGuest = x);
                }

                // A cached non-guest answer is returned without a request.
                return Observable.Return(false);
            });
        }
    }
}
