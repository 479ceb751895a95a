using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// Steps through the pages of a list with previous and next buttons and shows "page/count".
    /// CurrentPageIndex starts at the first page, and is -1 while there is no page.
    /// </summary>
    public class Pager : MonoBehaviour
    {
        [SerializeField] private Button _previousButton;
        [SerializeField] private Button _nextButton;
        [SerializeField] private Text _pageText;

        private readonly ReactiveProperty<int> _currentPageIndex = new ReactiveProperty<int>(-1);
        private int _pageCount;

        public ReactiveProperty<int> CurrentPageIndex
        {
            get { return _currentPageIndex; }
        }

        public void Bind(IObservable<int> pageCount)
        {
            pageCount.Subscribe(count =>
            {
                _pageCount = count;
                // A shorter list keeps the page shown when it still exists.
                _currentPageIndex.Value = count <= 0 ? -1 : Mathf.Clamp(_currentPageIndex.Value, 0, count - 1);
                Refresh();
            }).AddTo(this);

            _previousButton.OnClickAsObservable().Subscribe(_ => MoveTo(_currentPageIndex.Value - 1)).AddTo(this);
            _nextButton.OnClickAsObservable().Subscribe(_ => MoveTo(_currentPageIndex.Value + 1)).AddTo(this);
        }

        private void MoveTo(int pageIndex)
        {
            if (pageIndex < 0 || pageIndex >= _pageCount)
            {
                return;
            }
            _currentPageIndex.Value = pageIndex;
            Refresh();
        }

        private void Refresh()
        {
            _previousButton.interactable = _currentPageIndex.Value > 0;
            _nextButton.interactable = _currentPageIndex.Value < _pageCount - 1;
            _pageText.text = _pageCount <= 0 ? string.Empty : string.Format("{0}/{1}", _currentPageIndex.Value + 1, _pageCount);
        }
    }
}
