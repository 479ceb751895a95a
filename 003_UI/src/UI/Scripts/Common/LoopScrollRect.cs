/*
 * Pages a horizontal ScrollRect one grid cell at a time and can optionally wrap around endlessly.
 * Awake measures a page from the content's GridLayoutGroup, and Initialize rotates the children so
 * the current page sits in a middle slot. MoveToIndex turns an index into a signed page offset,
 * records the index in PrevPageIndex and starts SmoothSnap, which lerps the content over several
 * frames. In loop mode the children are then rotated again and the content returned to its initial
 * position. The drag callbacks measure the finger's travel so OnEndDrag can pick the neighbouring
 * page or snap back.
 */
using System;
using System.Collections;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace UI.Scripts.Common
{
    /// <summary>
    /// ループするスクロールのRect
    /// </summary>
    public class LoopScrollRect : ScrollRect
    {
        [SerializeField]
        [Header("ループさせるかどうか")]
        private bool _canLoopContent;
                
        [SerializeField]
        [Header("ドラッグで移動させれるかどうか")]
        private bool _canDragContent;

        /// <summary>
        /// スクロールする際フレーム数
        /// </summary>
        private const int SCROLL_FLAME_COUNT = 20;
        /// <summary>
        /// ドラッグを検知する際の何ページ分を閾値にするか
        /// </summary>
        private const float DRAG_DETECITION_THRESHOLD_RATE = 0.15f;
        private const int FIRST_CHILD_INDEX = 0;
        
        /// <summary>
        /// One page step in pixels: cell width plus horizontal spacing, e.g. 300 + 20 gives 320.
        /// </summary>
        private float _pageWidth;
        private int _contentsCount;
        /// <summary>
        /// Content x at which the current page shows in loop mode, or at which page 0 shows
        /// otherwise.
        /// </summary>
        private float _initialPositon;
        private int _lastChildIndex;
        private Vector2 _initialAncherPositon;
        private Vector2 _dragAmount;
        private bool _isMoving;
        /// <summary>
        /// Publishes the clamped index from MoveToIndex, which is set before the snap animation
        /// starts.
        /// </summary>
        public IObservable<int> PageIndexAsObservable => PrevPageIndex;

        private readonly IntReactiveProperty PrevPageIndex = new IntReactiveProperty(0);

        protected override void Awake()
        {
            base.Awake();
            var gridLayout = content.GetComponent<GridLayoutGroup>();
            _pageWidth = gridLayout.cellSize.x + gridLayout.spacing.x;
            Initialize();
        }

        private void Initialize()
        {
            var count = content.transform.childCount;
            // The duplicates are added before _lastChildIndex is read, so that index counts the
            // copies too.
            InstantiateContentIfNeeded(count);
            _contentsCount = count;
            _lastChildIndex = content.childCount - 1;

            // Half the pages, rounded down, are moved to the front so earlier pages sit to the
            // left of the visible one; 5 pages become the order 3,4,0,1,2.
            var movementCount = _canLoopContent ? _contentsCount / 2 : 0;

            for (var i = 0; i < movementCount; i++)
            {
                content.GetChild(_lastChildIndex).SetAsFirstSibling();
            }
            // Shifting left by the moved count brings page 0 into view: with 5 pages and width 320
            // the content starts at -640.
            _initialPositon = -movementCount * _pageWidth;
            content.anchoredPosition = new Vector2(_initialPositon, content.anchoredPosition.y);
        }

        private void InstantiateContentIfNeeded(int count)
        {
            // With exactly two looping pages both are cloned, giving A,B,A',B', so after rotation
            // the visible page has a neighbour on each side.
            if (count != 2 || !_canLoopContent)
            {
                return;
            }
            for (var i = 0; i < count; i++)
            {
                Instantiate(content.GetChild(i).gameObject, content.transform);
            }
        }
        
        public void MoveToIndex(int pageIndex, bool force = false)
        {             
            // Indices are clamped to 0..count-1 before any wrapping, so MoveToNext on the last
            // page and MoveToPrev on page 0 give an offset of 0.
            var limitedIndex = CalculateLimitedIndex(pageIndex);
            var targetIndex = CaluculateTargetPosition(limitedIndex);
            PrevPageIndex.Value = limitedIndex;
            SnapContent(targetIndex, force);
        }
        
        
        private int CalculateLimitedIndex(int index)
        {
            return index < 0 ? 0 : Math.Min(index, _contentsCount - 1);
        }
        
        private int CaluculateTargetPosition(int pageIndex)
        {
            // A positive offset moves the content right to reveal an earlier page; going from page
            // 3 to page 1 gives 2.
            var difference = PrevPageIndex.Value - pageIndex;
            // When looping and the jump covers more than half the pages, the shorter way round is
            // taken: with 5 pages, 0 to 4 gives -4, which becomes -4 + 5 = 1.
            if (!NeedsTakeComplement(difference) || !_canLoopContent)
            {
                return difference;
            }
            return CaluculateComplement(difference);
        }
        private bool NeedsTakeComplement(int difference)
        {
            return Math.Abs(difference) > _contentsCount / 2;
        }
        private int CaluculateComplement(int num)
        {
            return num - Math.Sign(num) * _contentsCount;
        }
        
        public void MoveToPrev()
        {
            MoveToIndex(PrevPageIndex.Value-1);
        }
        
        public void MoveToNext()
        {
            MoveToIndex(PrevPageIndex.Value + 1);
        }

        private void SnapContent(int targetIndex,bool force)
        {
            StartCoroutine(SmoothSnap(targetIndex,force));
        }

        private IEnumerator SmoothSnap(int targetIndex,bool force)
        {
            // A call that finds a snap already marked as running ends without moving the content.
            if (_isMoving)
            {
                yield break;
            }
            _isMoving = true;
            // Loop mode starts from _initialPositon because each finished snap returns the content
            // there; otherwise the start is the page held before this move.
            var currentPosition = CaluculateCurrentPosition(targetIndex);    
            // The animation starts where the drag left the content, so a released swipe carries on
            // smoothly; clearing the offset keeps a later button move from reusing it.
            var dragOffsetX = _dragAmount.x;
            _dragAmount = Vector2.zero;

            // With force the single step lands on the destination without yielding, so the move
            // finishes inside StartCoroutine.
            var scrollFrameCount = SCROLL_FLAME_COUNT;
            if (force)
            {
                scrollFrameCount = 1;
            }

            for (var i = 1; i <= scrollFrameCount; i++)
            {
                // i starts at 1, so the first frame already covers 1/20 of the distance and the
                // last frame lands exactly on the target.
                var destX = Mathf.Lerp(currentPosition + dragOffsetX, currentPosition + targetIndex * _pageWidth, (float)i /scrollFrameCount);
                content.anchoredPosition = new Vector2(destX,content.anchoredPosition.y);
                _isMoving = false;
                if (scrollFrameCount == 1)
                {
                    continue;
                }
                yield return null;
            }
            
            // Runs after the last frame, so the rotation and position reset happen with the target
            // page already on screen.
            ReplaceContentIfNeeded(targetIndex);
          
            _isMoving = false;
        }

        private float CaluculateCurrentPosition(int targetIndex)
        {
            if (_canLoopContent)
            {
                return _initialPositon;
            }
            // PrevPageIndex already holds the new index and targetIndex is old minus new, so this
            // sum is the old page: from 1 to 3 it is 3 + (-2) = 1, giving a start of -320 and an
            // end of -960.
            var currentPageIndex = PrevPageIndex.Value + targetIndex;
            return _initialPositon - (currentPageIndex) * _pageWidth;
        }

        private void ReplaceContentIfNeeded(int targetIndex)
        {
            if (!_canLoopContent)
            {
                return;
            }
            ReplaceContentNextIfNeeded(targetIndex);
            ReplaceContentPrevIfNeeded(targetIndex);
        }
        
        private void ReplaceContentNextIfNeeded(int targetIndex)
        {
            if (targetIndex < 0)
            {
                return;
            }
            // The content moved right by targetIndex pages, so that many last children go to the
            // front to put the shown page back in the middle slot.
            for (var i = 0; i < targetIndex; i++)
            {
                content.GetChild(_lastChildIndex).SetAsFirstSibling();
            }
            content.anchoredPosition = new Vector2(_initialPositon,content.anchoredPosition.y);
        }

        private void ReplaceContentPrevIfNeeded(int targetIndex)
        {
            if (targetIndex > 0)
            {
                return;
            }
            // For a leftward move each first child goes to the end: the order 3,4,0,1,2 becomes
            // 4,0,1,2,3 after a move to page 1, shown again at -640.
            for (var i = 0; i > targetIndex; i--)
            {
                content.GetChild(FIRST_CHILD_INDEX).SetAsLastSibling();
            }
            content.anchoredPosition = new Vector2(_initialPositon,content.anchoredPosition.y);
        }

        #region ScrollEvent
        public override void OnBeginDrag(PointerEventData eventData)
        {
            base.OnBeginDrag(eventData);
            // m_ContentStartPosition is the content position ScrollRect records when a drag
            // begins, so it is read after base.OnBeginDrag.
            _initialAncherPositon = m_ContentStartPosition;
        }
        
        public override void OnDrag (PointerEventData eventData)
        {   
            base.OnDrag(eventData);
            // Total travel since the drag began, in content coordinates; a rightward drag gives a
            // positive x.
            _dragAmount =  content.anchoredPosition - _initialAncherPositon;
        }
        
        public override void OnEndDrag(PointerEventData eventData)
        {            
            if (!_canDragContent)
            {
                return;
            }
            base.OnEndDrag(eventData);
            // Stops inertia so that only the snap coroutine moves the content.
            StopMovement();

            // A rightward drag targets the previous page and a leftward one the next; an x of zero
            // keeps the current page.
            var targetIndex = PrevPageIndex.Value - Math.Sign(_dragAmount.x);

            // Looping wraps out-of-range targets; without looping, an out-of-range target is left
            // for MoveToIndex to clamp.
            if (CanMoreDragMove(targetIndex))
            {
                targetIndex = CaluculateLoopIndex(targetIndex);
            }
            
            // A drag that was mostly vertical or too short snaps back to the current page,
            // animated from the drag offset.
            if (!IsDragDetected())
            {
                targetIndex = PrevPageIndex.Value;
            }

            //移動の際には、連続タップを考慮して必ずforceをfalseにする
            MoveToIndex(targetIndex);
        }
        
        private int CaluculateLoopIndex(int targetIndex)
        {
            // Adding the count first keeps -1 from going negative: with 5 pages, -1 becomes 4 and
            // 5 becomes 0.
            return (targetIndex + _contentsCount) % _contentsCount;
        }

        private bool IsDragDetected()
        {
            // Horizontal travel must be at least 1.5 times the vertical travel and over 15% of a
            // page, e.g. more than 48 px for a 320 px page.
            if (Mathf.Abs(_dragAmount.x) < Mathf.Abs(_dragAmount.y) * 1.5)
            {
                return false;
            }
            return Mathf.Abs(_dragAmount.x) > _pageWidth * DRAG_DETECITION_THRESHOLD_RATE;
        }

        private bool CanMoreDragMove(int targetIndex)
        {
            if (_canLoopContent)
            {
                return true;
            }
            return targetIndex >= 0 && targetIndex <= _contentsCount - 1;
        }
        #endregion ScrollEvent
    }
}
