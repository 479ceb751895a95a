/*
 * Builds one picker item per character from the view model, and steps the picker one item backward
 * or forward, wrapping at both ends. Bind must run before any scrolling: it fills _views in the
 * same order as the character array and hooks both buttons. Each info view sits under its own
 * instance of the parts-node prefab, and the picker works with those wrapper nodes as its items.
 * To find the current view, the code goes from the selected item down to child 0; to find the
 * target item, it goes from a view up to its parent.
 */
using System.Collections.Generic;
using Picker;
using UI.Scripts.PageViewModels.Download;
using UI.Scripts.Parts.Download;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    /// <summary>
    /// ダウンロードページにおける、キャラクタ情報のビュー。
    /// </summary>
    internal class DownloadPageCharacterView : MonoBehaviour
    {
        /// <summary>
        /// Template cloned once per character; each clone is bound to its own view model.
        /// </summary>
        [SerializeField] private DownloadCharaInfoView _view;
        [SerializeField] private RectTransform _pageContent;
        /// <summary>
        /// Wrapper cloned per character; the PickerItem that ScrollTo receives is read from this
        /// clone.
        /// </summary>
        [SerializeField] private RectTransform _downloadPageCharacterPartsNodePrefab;
        [SerializeField] private GameObjectPicker _downloadPageCharacterPicker;

        /// <summary>
        /// スクロールスナップさせるビューを含む、ボタン、const群。
        /// </summary>
        [SerializeField] private Button _leftScrollButton;
        [SerializeField] private Button _rightScrollButton;

        private DownloadPageCharacterViewModel _downloadPageCharacterViewModel;

        /// <summary>
        /// Index i holds the view for character i; the wrap-around stepping relies on this order.
        /// </summary>
        private readonly List<DownloadCharaInfoView> _views = new List<DownloadCharaInfoView>();
        private const int CANNOT_FIND_VIEW = -1;

        /// <summary>
        /// Each call appends another set of nodes and adds another pair of button subscriptions.
        /// </summary>
        public void Bind(DownloadPageCharacterViewModel downloadPageCharacterViewModel)
        {
            _downloadPageCharacterViewModel = downloadPageCharacterViewModel;
            CreateCharacterNode();
            InitializeSwipe();
        }

        /// <summary>
        /// ビューの生成
        /// </summary>
        private void CreateCharacterNode()
        {
            var contractPages = _downloadPageCharacterViewModel.GetCharacters();
            // With no array, no nodes are built and _views stays empty, but the buttons are still
            // hooked below.
            if (contractPages == null)
            {
                return;
            }

            for (var i = 0; i < contractPages.Length; i++)
            {
                // ピッカーのために、ピッカーアイテムを作成する。
                _views.Add(Instantiate(_view));

                var prefab = Instantiate(_downloadPageCharacterPartsNodePrefab.gameObject);
                // The view is nested under the wrapper before the wrapper joins the content,
                // giving the picker item, then view hierarchy that GetStandingCharacterView
                // expects.
                _views[i].transform.SetParent(prefab.transform);

                prefab.transform.SetParent(_pageContent);
                var viewModel = new DownloadCharaInfoViewModel(contractPages[i]);
                _views[i].Bind(viewModel);
            }
        }

        /// <summary>
        /// スワイプを初期化する。
        /// </summary>
        private void InitializeSwipe()
        {
            // AddTo(this) disposes each subscription when this GameObject is destroyed.
            _leftScrollButton.OnClickAsObservable().Subscribe(_ => ScrollToPrevious()).AddTo(this);
            _rightScrollButton.OnClickAsObservable().Subscribe(_ => ScrollToNext()).AddTo(this);
        }

        /// <summary>
        /// スクロールしてずらす。
        /// </summary>
        public void ScrollToNext()
        {
            var item = GetNextItemCharacter();
            // The first scroll rect's layout is refreshed before scrolling; when no current view
            // is found, the item passed on is null.
            _downloadPageCharacterPicker.GetPickerScrollRect(0).UpdateLayout();
            _downloadPageCharacterPicker.GetPickerScrollRect(0).ScrollTo(item);
        }

        /// <summary>
        /// スクロールして戻す。
        /// </summary>
        public void ScrollToPrevious()
        {
            var item = GetPreviousItemCharacter();
            _downloadPageCharacterPicker.GetPickerScrollRect(0).UpdateLayout();
            _downloadPageCharacterPicker.GetPickerScrollRect(0).ScrollTo(item);
        }

        /// <summary>
        /// 次のページ要素を取得する。
        /// </summary>
        /// <returns></returns>
        private PickerItem GetNextItemCharacter()
        {
            var index = GetStandingCharacterIndex();
            if (index == CANNOT_FIND_VIEW)
            {
                return null;
            }

            // Mathf.Repeat wraps the step: with 3 views, index 2 plus 1 becomes 0. An empty list
            // never gets here, because the index search then returns -1.
            var next = (int)Mathf.Repeat(index + 1, _views.Count);
            var nodeForPrefab = _views[next].transform;

            var node = nodeForPrefab.parent;
            return node.GetComponent<PickerItem>();
        }

        /// <summary>
        /// 前のページ要素を取得する。
        /// </summary>
        /// <returns></returns>
        private PickerItem GetPreviousItemCharacter()
        {
            var index = GetStandingCharacterIndex();
            if (index == CANNOT_FIND_VIEW)
            {
                return null;
            }

            // Stepping back wraps too: Mathf.Repeat(-1, 3) gives 2, so going back from the first
            // character shows the last.
            var previous = (int)Mathf.Repeat(index - 1, _views.Count);
            var previousNode = _views[previous].transform;

            var node = previousNode.parent;
            return node.GetComponent<PickerItem>();
        }

        /// <summary>
        /// 現在のキャラビューのインデックスを返す。
        /// </summary>
        private int GetStandingCharacterIndex()
        {
            // A null selection matches no entry, so the method returns CANNOT_FIND_VIEW.
            var standingCharacterView = GetStandingCharacterView();

            for (var i = 0; i < _views.Count; i++)
            {
                if (_views[i] == standingCharacterView)
                {
                    return i;
                }
            }

            return CANNOT_FIND_VIEW;
        }

        /// <summary>
        /// 現在のキャラビューを返す。
        /// </summary>
        private DownloadCharaInfoView GetStandingCharacterView()
        {
            // The selected item is the wrapper node, not the info view itself.
            var item = _downloadPageCharacterPicker.GetSelectedItem();
            if (item == null)
            {
                return null;
            }

            // キャラビューは最初の登録のため、間に挟むPrefabがある。
            var transformForPrefabNode = item.transform.GetChild(0);
            return transformForPrefabNode
                .GetComponent<DownloadCharaInfoView>();
        }
    }
}
