/*
 * Runs a looping banner carousel for a gacha screen. Bind stores the view model and the slide
 * step. Start's subscription then reacts to that view model. It adds one picker item per banner
 * and starts tracking the picker's settled selection. One frame later it binds banners to the item
 * views, wires the next/previous buttons and jumps to the view model's starting position. Button
 * clicks move the current position by the slide step, wrapping at both ends, and CurrentIndex
 * reports each settled position to outside listeners.
 */
using System;
using System.Linq;
using Picker;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.Parts.Notice;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Gacha
{
    public class GachaBannerScrollView : MonoBehaviour
    {
        int contentCount;
        /// <summary>
        /// The item treated as current. It starts as the first picker item and is then fed by the
        /// throttled selection stream. Both CurrentIndex and the next/previous index math read it.
        /// </summary>
        readonly ReactiveProperty<PickerItem> _currentPickerItem = new ReactiveProperty<PickerItem>();
        readonly ReactiveProperty<IGachaBannerScrollViewModel> _viewModel = new ReactiveProperty<IGachaBannerScrollViewModel>();

        [SerializeField]
        GameObject _bannarPrefab;

        [SerializeField]
        [Header("スライドボタン：進")]
        Button _nextButton;

        [SerializeField]
        [Header("スライドボタン：退")]
        Button _previousButton;

        [SerializeField]
        [Header("PickerObject")]
        GameObjectPicker _pickerObject;

        [SerializeField]
        [Header("PickerScrollRect")]
        PickerScrollRect _pickerScrollRect;

        int _slideAmount;
        System.Collections.Generic.List<PickerItem> _pickerItemList;

        /// <summary>
        /// Emits the position of each non-null current item within _pickerItemList, so listeners
        /// get list indices rather than PickerItem objects.
        /// </summary>
        public IObservable<int> CurrentIndex =>
            _currentPickerItem.Where(x => x != null)
                .Select(x => _pickerItemList.IndexOf(x));

        /// <summary>
        /// ReactiveProperty replays its current value to new subscribers, so a Bind made before
        /// Start still reaches Initialize.
        /// </summary>
        void Start()
        {
            _viewModel
               .Where(x => x != null)
               .Subscribe(Initialize)
               .AddTo(this);
        }

        /// <summary>
        /// The view model is set before the slide step, but the step is only read from button
        /// clicks, which are wired a frame later.
        /// </summary>
        public void Bind(IGachaBannerScrollViewModel viewModel, int slideAmount = 4)
        {
            _viewModel.Value = viewModel;
            _slideAmount = slideAmount;
        }

        void Initialize(IGachaBannerScrollViewModel viewModel)
        {
            InitializePickerScroll(viewModel.GachaBannerList.Count);
        
            //	InitializePickerScrollだとbannerをSetしてるが、直後にrectが変化している。
            //	なので、１フレーム待ってから初期化するように変更。
            Observable.NextFrame().Subscribe(_ =>
            {
                InitializeBannerView(viewModel);
                SubscribeButtons();
                // GachaID is used directly as a position in _pickerItemList.
                ScrollToTarget(viewModel.GachaID, true);
            });
        }

        void InitializePickerScroll(int itemCount)
        {
            foreach(var _ in Enumerable.Range(0, itemCount))
            {
                _pickerObject.AddItem(_bannarPrefab);
            }
            // Items are collected in hierarchy order, and every index in this class refers to this
            // order.
            _pickerItemList = _pickerScrollRect.GetComponentsInChildren<PickerItem>().ToList();
            var firstItem = _pickerItemList.FirstOrDefault();
            if (firstItem == null)
            {
                return;
            }
            _currentPickerItem.Value = firstItem;

            // The picker's selection is polled every frame. A change is passed on only after it
            // has stayed the same for 250 ms, so items swept past mid-scroll never become current.
            Observable.EveryUpdate()
                             .Select(_ => _pickerScrollRect.selectedPickerItem)
                             .Where(x => x != null)
                             .DistinctUntilChanged()
                             .Throttle(TimeSpan.FromMilliseconds(250))	//ユニット選択中間保証（スクロール途中での保証につき）
                             .Subscribe(currentItem => _currentPickerItem.Value = currentItem)
                             .AddTo(this);
        }

        void InitializeBannerView(IGachaBannerScrollViewModel viewModel)
        {
            int bannerCount = viewModel.GachaBannerList.Count;
            foreach (var componentIndex in _pickerScrollRect.GetComponentsInChildren<EventBannarView>().Select((view, index) => new
            {
                view,
                index
            }))
            {
                // Each item view takes the banner at its own position, wrapped by the banner
                // count. For example, with 5 views and 3 banners, view 4 gets banner (4 + 3) % 3 =
                // 1.
                var index = (componentIndex.index + bannerCount) % bannerCount;
                componentIndex.view.Bind(viewModel.GachaBannerList[index]);
            }
        }

        void SubscribeButtons()
        {
            _nextButton.OnClickAsObservable()
                .Subscribe(_ => ScrollToNext())
                .AddTo(this);

            _previousButton.OnClickAsObservable()
                .Subscribe(_ => ScrollToPrevious())
                .AddTo(this);
        }

        /// <summary>
        /// The bounds check runs only during initialization, when the starting position comes from
        /// outside. The next/previous paths compute indices already reduced modulo the item count.
        /// </summary>
        void ScrollToTarget(int targetIndex, bool isInitialize)
        {
            //	初期化中にガチャ一覧の件数が変わったのでスキップ
            if (isInitialize && _pickerItemList.Count <= targetIndex)
            {
                return;
            }
            var targetItem = _pickerItemList[targetIndex];
            _pickerScrollRect.ScrollTo(targetItem, false);
        }

        void ScrollToPrevious()
        {
            ScrollToTarget(CalculatePreviousIndex(), false);
        }
        
        void ScrollToNext()
        {
            ScrollToTarget(CalculateNextIndex(), false);
        }

        /// <summary>
        /// Adding itemCount to the remainder keeps the result non-negative: index 1, slide 4, 2
        /// items gives ((1 - 4) % 2 + 2) % 2 = 1.
        /// </summary>
        int CalculatePreviousIndex()
        {
            int itemCount = _pickerItemList.Count;
            var beforeIndex = _pickerItemList.IndexOf(_currentPickerItem.Value);
            return ((beforeIndex - _slideAmount) % itemCount + itemCount) % itemCount;
        }

        /// <summary>
        /// Wraps forward past the end. For example, index 3, slide 4 and 5 items gives 7 % 5 = 2.
        /// </summary>
        int CalculateNextIndex()
        {
            int itemCount = _pickerItemList.Count;
            var beforeIndex = _pickerItemList.IndexOf(_currentPickerItem.Value);
            return (beforeIndex + _slideAmount) % itemCount;
        }
    }
}
