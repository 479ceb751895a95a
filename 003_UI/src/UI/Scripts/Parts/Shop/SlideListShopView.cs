/*
 * Builds the scrolling shop list: one ShopListView is instantiated under _partsNode for each entry
 * in the view model's ShopList, and the scroll position is reset to the top one frame later.
 * UpdateList replaces the contents by disposing the current subscription, destroying every child
 * of _partsNode and binding again.
 */
using System;
using System.Linq;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Parts.Shop
{
    /// <summary>
    /// ショップのスライドエディットのView
    /// </summary>
    public class SlideListShopView : MonoBehaviour
    {
        /// <summary> Viewの最大スクロールRect数 </summary>
        private const int MAX_SCROLL_RECT_NUM = 1;

        /// <summary>配置するViewのPrefab</summary>
        [SerializeField]
        [Header("ショップ一覧View")]
        private ShopListView _shopListView;

        /// <summary>Viewを配置する場所</summary>
        [SerializeField]
        [Header("表示する場所")]
        private GameObject _partsNode;

        /// <summary> スクロールをコントロールする </summary>
        [SerializeField] [Header("ScrollRect")] ScrollRect _scrollRect;
        
        /// <summary>ViewModelの破棄時に使用</summary>
        private IDisposable _viewModelDisposable;

        /// <summary> Viewで使用するViewModel </summary>
        private readonly ReactiveProperty<ISlideListShopViewModel> _viewModel
            = new ReactiveProperty<ISlideListShopViewModel>();

        /// <summary>
        /// ViewModelの初期値リストに沿ってListを作る。
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        public void Bind(ISlideListShopViewModel viewModel)
        {
            // The value is set before subscribing, and ReactiveProperty sends its current value to
            // a new subscriber, so the list is built at once inside this call; a null view model
            // builds nothing.
            _viewModel.Value = viewModel;
            _viewModelDisposable = _viewModel.Where(x => x != null).Subscribe(x=> x.ShopList.ForEach(Initalize));
            
            if (_scrollRect == null)
            {
                return;
            }
            
            //ScrollRectのポジション初期化が正しく働かないため、
            //一フレーム過ぎたのち初期化
            Observable.NextFrame().Subscribe(_ =>
            {
                // A normalized vertical position of 1 is the top of the scroll range.
                _scrollRect.verticalNormalizedPosition = 1.0f;
            }).AddTo(this);     
        }

        /// <summary>
        /// 初期化関数追加
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        private void Initalize(IShopListViewModel viewModel)
        {
            // Each banner is a fresh copy of the prefab, parented with worldPositionStays false so
            // that the layout under _partsNode controls where it sits.
            var shopListView = Instantiate(_shopListView, _partsNode.transform, false);
            shopListView.Bind(viewModel);
        }

        /// <summary>
        /// リストの更新
        /// </summary>
        /// <param name="listViewModel">リストのビューモデル</param>
        public void UpdateList(ISlideListShopViewModel listViewModel)
        {
            if (_viewModelDisposable != null)
            {
                // Disposing first stops the old subscription from building banners again while the
                // list is rebuilt.
                _viewModelDisposable.Dispose();
            }
            // Children are removed before Bind so the new banners are not added beside the old
            // ones; Unity destroys them at the end of the frame.
            DeleteThumbnail();
            Bind(listViewModel);
        }

        /// <summary>
        /// 設置してあるサムネイルを削除
        /// </summary>
        private void DeleteThumbnail()
        {
            UtageExtensions.UtageExtensions.DestroyChildren(_partsNode.transform);
        }
    }
}
