/*
 * Builds a word list grouped by index type, and either scrolls it to a group or reports which
 * group is in view. Each word map the view model emits rebuilds the buttons under each type's node
 * and recomputes a normalized scroll value per type from cumulative word counts.
 * MoveToTargetToggles turns a type's value into a content offset and animates toward it.
 * GetNowToggle maps the current vertical normalized position back to a type. Both read the
 * position map, so Bind must have delivered a word map first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Library;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using FrameCountType = UniRx.FrameCountType;

namespace UI.Scripts.Parts.Library
{
    public class SlideListWordLibraryView : MonoBehaviour
    {
        [SerializeField, Header("用語ボタン")] 
        private WordButtonView _wordButton;

        [SerializeField, Header("トグルタイプとオブジェクトのマップ")]
        private NodeMap _toggleMap;

        [SerializeField, Header("スライドリストのScrollRect")]
        private ScrollRect _scrollRect;

        [SerializeField, Header("ScrollViewのイベントトリガー")]
        private ObservableEventTrigger _scrollViewEventTrigger;

        [SerializeField, Header("ScrollBarのイベントトリガー")]
        private ObservableEventTrigger _scrollBarEventTrigger;

        [SerializeField, Header("用語ボタン選択中「＞」トグルグループ")]
        private ToggleGroup _wordButtonSingleArrowToggleGroup;

        /// <summary>
        /// Set to a group's key as each of its buttons is created, so after a rebuild it holds the
        /// last group with any words, in enumeration order; as a ReactiveProperty it notifies only
        /// on change.
        /// </summary>
        private readonly ReactiveProperty<LibraryIndexType> _nodeWithContent = new ReactiveProperty<LibraryIndexType>();
        /// <summary>
        /// Filled by InitializeNormalizedPositionMap; values can lie outside 0 to 1 and are clamped
        /// only when moving.
        /// </summary>
        private Dictionary<LibraryIndexType, float> _normalizePositionMap;

        private const int SCROLL_FLAME_COUNT = 20;
        private const float TWEAK_NUMBER = 0.25f;
        private const int VISIBLE_COUNT = 7;
        private const float MAX_NUMBER = 1f;
        private const float MIN_NUMBER = 0f;
        private const float NUMBER_FOR_DECODING = 0.5f;

        public IObservable<LibraryIndexType> GetNodeWithContent => _nodeWithContent;

        public void Bind(ISlideListWordLibraryViewModel viewModelList)
        {
            Initialize(viewModelList);
        }

        private void Initialize(ISlideListWordLibraryViewModel viewModelList)
        {
            // Both handlers receive every map the view model emits, and both subscriptions end
            // when this component is destroyed.
            viewModelList.WordButtonListMap.Subscribe(this.UpdateList).AddTo(this);
            viewModelList.WordButtonListMap.Subscribe(this.InitializeNormalizedPositionMap).AddTo(this);
        }

        /// <summary>
        /// All eleven keys must be present, since the indexer throws otherwise. Each variable holds
        /// the number of words before the next group, so each type is paired with the index of its
        /// own first word, and max is the total. With 3 words under A and 5 under Ka, Ka is paired
        /// with 3 and Sa with 8.
        /// </summary>
        public void InitializeNormalizedPositionMap(Dictionary<LibraryIndexType, List<IWordButtonViewModel>> wordButtonListMap)
        {
            var a = 0;
            var k = wordButtonListMap[LibraryIndexType.AToggle].Count;
            var ka = wordButtonListMap[LibraryIndexType.KaToggle].Count + k;
            var s = wordButtonListMap[LibraryIndexType.SaToggle].Count + ka;
            var t = wordButtonListMap[LibraryIndexType.TaToggle].Count + s;
            var n = wordButtonListMap[LibraryIndexType.NaToggle].Count + t;
            var h = wordButtonListMap[LibraryIndexType.HaToggle].Count + n;
            var m = wordButtonListMap[LibraryIndexType.MaToggle].Count + h;
            var y = wordButtonListMap[LibraryIndexType.YaToggle].Count + m;
            var r = wordButtonListMap[LibraryIndexType.RaToggle].Count + y;
            var w = wordButtonListMap[LibraryIndexType.WaToggle].Count + r;
            var max = wordButtonListMap[LibraryIndexType.AbcToggle].Count + w;

            _normalizePositionMap = new Dictionary<LibraryIndexType, float>
            {
                {LibraryIndexType.AToggle, CalculateNormalizedButtonPosition(max, a)},
                {LibraryIndexType.KaToggle, CalculateNormalizedButtonPosition(max, k)},
                {LibraryIndexType.SaToggle, CalculateNormalizedButtonPosition(max, ka)},
                {LibraryIndexType.TaToggle, CalculateNormalizedButtonPosition(max, s)},
                {LibraryIndexType.NaToggle, CalculateNormalizedButtonPosition(max, t)},
                {LibraryIndexType.HaToggle, CalculateNormalizedButtonPosition(max, n)},
                {LibraryIndexType.MaToggle, CalculateNormalizedButtonPosition(max, h)},
                {LibraryIndexType.YaToggle, CalculateNormalizedButtonPosition(max, m)},
                {LibraryIndexType.RaToggle, CalculateNormalizedButtonPosition(max, y)},
                {LibraryIndexType.WaToggle, CalculateNormalizedButtonPosition(max, r)},
                {LibraryIndexType.AbcToggle, CalculateNormalizedButtonPosition(max, w)},
            };
        }

        /// <summary>
        /// Spreads start indexes over max minus VISIBLE_COUNT rows. With 27 words, min is 20 and
        /// dif is 0.05: index 0 gives 20.25 × 0.05 = 1.0125, and index 10 gives 10.25 × 0.05 =
        /// 0.5125. Larger indexes give smaller values.
        /// </summary>
        private float CalculateNormalizedButtonPosition(int max, float index)
        {
            var min = max - VISIBLE_COUNT;
            var dif = MAX_NUMBER / min;
            return (min - index + TWEAK_NUMBER) * dif;
        }

        private void InitializeThumbnailView(IWordButtonViewModel wordThumnail, GameObject parentNode)
        {
            // Created with worldPositionStays false so it keeps its local layout under the group
            // node; the shared ToggleGroup keeps at most one arrow toggle on across all groups.
            var wordButton = Instantiate(_wordButton, parentNode.transform, false);
            var toggle = wordButton.GetComponentInChildren<Toggle>();
            toggle.group = _wordButtonSingleArrowToggleGroup;
            wordButton.Bind(wordThumnail);
        }

        public void MoveToTargetToggles(LibraryIndexType type)
        {
            if (_scrollRect.content.childCount == 0)
            {
                return;
            }

            // Subtracting the content's height from the scroll
            // rect's height gives a negative scroll range when content overflows.
            var contentHeight = _scrollRect.content.GetComponent<RectTransform>().rect.height;
            var scrollRectHeight = _scrollRect.GetComponent<RectTransform>().rect.height;
            var scrollHeight = scrollRectHeight - contentHeight;
            // For example, a 400-high viewport over 1000-high content gives -600, and a stored
            // value of 1 becomes 0.5, so the target is -300.
            var destYPosition = scrollHeight * CalculateNormalizedPosition(type);

            StartCoroutine(SmoothSnap(destYPosition));
        }

        /// <summary>
        /// Clamps the stored value to 0..1 and subtracts 0.5, giving a factor from -0.5 to 0.5;
        /// 1.0125 becomes 0.5 and 0.5125 becomes 0.0125.
        /// </summary>
        private float CalculateNormalizedPosition(LibraryIndexType type)
        {
            var normalizePosition = _normalizePositionMap[type];
            var currentNumber = Math.Max(MIN_NUMBER, normalizePosition);
            currentNumber = Math.Min(MAX_NUMBER, currentNumber);
            return currentNumber - NUMBER_FOR_DECODING;
        }

        /// <summary>
        /// Each frame moves the content t/20 of the remaining distance from where it is now, and
        /// the fraction reaches 1 on the twentieth frame; the last assignment then sets the exact
        /// target.
        /// </summary>
        private IEnumerator SmoothSnap(float destYPosition)
        {
            for (var t = 1; t <= SCROLL_FLAME_COUNT; t++)
            {
                var destY = Mathf.Lerp(_scrollRect.content.anchoredPosition.y, destYPosition, t / (float)SCROLL_FLAME_COUNT);
                _scrollRect.content.anchoredPosition = new Vector2(_scrollRect.content.anchoredPosition.x, destY);
                yield return null;
            }

            _scrollRect.content.anchoredPosition = new Vector2(_scrollRect.content.anchoredPosition.x, destYPosition);
        }

        /// <summary>
        /// Samples the vertical normalized position when the list is dragged or scrolled, when the
        /// scrollbar is dragged, or on any frame while the ScrollRect still has velocity. The
        /// result is the last map entry, in enumeration order, whose value exceeds that position,
        /// or the enum default when none does. DistinctUntilChanged emits only when the type
        /// changes.
        /// </summary>
        public IObservable<LibraryIndexType> GetNowToggle()
        {
            return Observable.Merge(
                        _scrollViewEventTrigger.OnDragAsObservable(),
                        _scrollViewEventTrigger.OnScrollAsObservable(),
                        _scrollBarEventTrigger.OnDragAsObservable()
                    ).AsUnitObservable()
                    .Merge<Unit>(
                        Observable.EveryUpdate()
                            .Select(_ => _scrollRect.velocity)
                            .Where(x => x.magnitude > 0f)
                            .AsUnitObservable()
                    ).Select(_ => _scrollRect.verticalNormalizedPosition)
                    .Select(x => _normalizePositionMap
                                .LastOrDefault(pair => pair.Value > x).Key)
                        .DistinctUntilChanged();
        }

        /// <summary>
        /// Clears every group node first, so each new map replaces the buttons instead of adding to
        /// them; types with empty lists get no buttons and leave _nodeWithContent unchanged.
        /// </summary>
        private void UpdateList(Dictionary<LibraryIndexType, List<IWordButtonViewModel>> wordButtonListMap)
        {
            DeleteThumbnail();
            foreach (var pair in wordButtonListMap)
            {
                pair.Value.ForEach(viewModel =>
                {
                    InitializeThumbnailView(viewModel, _toggleMap.GetValue(pair.Key));
                    _nodeWithContent.Value = pair.Key;
                });
            }
            AutoSelectFirstWord(wordButtonListMap);
            this.ToTop();
        }

        private void DeleteThumbnail()
        {
            foreach (var pair in _toggleMap.TogglePairs)
            {
                pair.GameObject.transform.DestroyChildren();
            }
        }

        public void ToTop()
        {
            // Waits for the next Update frame before resetting the scroll; AddTo drops the pending
            // call if this component is destroyed first.
            Observable.NextFrame(FrameCountType.Update)
                .Subscribe(_ =>
                {
                    _scrollRect.ToTop();
                })
                .AddTo(this);
        }

        /// <summary>
        /// １回目に表示されるため適当な用語をクリックしたことにする
        /// </summary>
        /// <param name="wordButtonListMap">単語辞書</param>
        private void AutoSelectFirstWord(Dictionary<LibraryIndexType, List<IWordButtonViewModel>> wordButtonListMap)
        {
            // Takes the first group in the dictionary's enumeration order; a click happens only
            // when that group has a word.
            var firstWordList = wordButtonListMap.FirstOrDefault();
            var firstWord = firstWordList.Value.FirstOrDefault();
            if (firstWord != null)
            {
                firstWord.OnClickWordButton();
            }
        }

        [Serializable]
        private class NodeMap
        {
            public List<NodePair> TogglePairs;

            public GameObject GetValue(LibraryIndexType type)
            {
                // First throws when no pair has the type; with duplicate types, the earliest pair
                // wins.
                return TogglePairs.First(tp => tp.Type == type).GameObject;
            }

            [Serializable]
            internal class NodePair
            {
                public LibraryIndexType Type;

                public GameObject GameObject;
            }
        }

    }
}
