/*
 * Shows a scrollable list of character thumbnails that follows a view model's character list. Bind
 * subscribes to that list. On each new value the existing thumbnails under the display node are
 * destroyed, one thumbnail is instantiated and bound per entry, and the scroll view jumps back to
 * its top. The subscription is tied to this component's lifetime, so it ends when the object is
 * destroyed.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Episode;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// 読むエピソードに合わせ、画像のキャラクターが変更されるスライドリストビュー
    /// </summary> 
    public class SlideListCharaEpisodeView : MonoBehaviour
    {
        /// <summary>
        /// スクロールできない位置固定場合の値
        /// </summary>
        const float MAX_SCROLL_RECT_NUM = 1f;
        /// <summary>
        /// キャラクター画像
        /// </summary>
        [SerializeField, Header("キャラクター画像")] private CommonUnitThumbnail _commonUnitThumbnail;
        /// <summary>
        /// 表示する場所
        /// </summary>
        [SerializeField, Header("表示する場所")] private GameObject _commonThumbnailPartsNode;
        
        /// <summary>
        /// スクロール位置を変更するために使用。
        /// </summary>
        [SerializeField, Header("ScrollRect")] 
        private ScrollRect _scrollRect;

        /// <summary>
        /// Each call adds another subscription to the list. All of them are disposed with this
        /// component.
        /// </summary>
        public void Bind(ISlideListCharaEpisodeViewModel viewModel)
        {
            viewModel.CharacterList
                .Subscribe(viewModelList => { UpdateList(viewModelList); ChangeScrollMoveTop();})
                .AddTo(this);
        }

        private void InitializeThumbnailView(ICommonCharacterThumbnailViewModel characterThumnail)
        {
            var view = Instantiate(
                _commonUnitThumbnail,
                _commonThumbnailPartsNode.transform,
                false);
            view.Bind(characterThumnail, false, true);
        }

        //リスト情報の更新
        private void UpdateList(List<ICommonCharacterThumbnailViewModel> viewModelList)
        {
            // Old children go first so that each new value replaces the thumbnails instead of
            // adding to them. An empty list leaves the node empty.
            DeleteThumbnail();
            viewModelList.ForEach(InitializeThumbnailView);
        }

        /// <summary>
        /// 撮影画像とオブジェクト等を削除する
        /// </summary>
        private void DeleteThumbnail()
        {
            _commonThumbnailPartsNode.transform.DestroyChildren();
        }

        /// <summary>
        /// スクロール位置を最上部に表示する
        /// </summary>
        public void ChangeScrollMoveTop()
        {
            // Without an assigned ScrollRect, the list still updates but the scroll position is
            // left as it was.
            if (_scrollRect == null)
            {
                return;
            }
            // A vertical normalized position of 1 is the top of the content and 0 the bottom.
            _scrollRect.verticalNormalizedPosition = MAX_SCROLL_RECT_NUM;
        }
    }
}
